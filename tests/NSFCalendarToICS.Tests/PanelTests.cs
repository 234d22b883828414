using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NSFCalendarToICS.Controls;
using Xunit;
using static NSFCalendarToICS.Tests.Ui;

namespace NSFCalendarToICS.Tests
{
    public class PanelTests
    {
        [Fact]
        public void PickingTheLotusFileShowsItsPathAndEnablesExport()
        {
            string nsf = WriteDatabase();
            Run(form =>
            {
                string[] filters = null;
                ClickAndAnswerDialog(form, "btnBrowser", dialog =>
                {
                    filters = dialog.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDownList).Items.Cast<object>().Select(item => item.ToString()).ToArray();
                    dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = nsf;
                    DialogButton(dialog, "Open").PerformClick();
                });

                Assert.Equal(new[] { "NSF Files (*.nsf)" }, filters);
                Assert.Equal(nsf, Find<TextBox>(form, "txtFilePath").Text);
                Assert.True(Find<Button>(form, "btnExport").Enabled);
            });
        }

        [Fact]
        public void PickingTheDestinationShowsItsFolderAndEnablesExport()
        {
            string folder = NewFolder();
            Run(form =>
            {
                PickFolder(form, folder);

                Assert.Equal(folder, Find<TextBox>(form, "txtDestinationPath").Text);
                Assert.True(Find<Button>(form, "btnExport").Enabled);
            });
        }

        [Fact]
        public void ExportRefusesWithoutTheFileOrTheFolder()
        {
            string nsf = WriteDatabase();
            Run(form =>
            {
                ClickAndAnswerDialog(form, "btnBrowser", dialog => DialogButton(dialog, "Cancel").PerformClick());
                Assert.Equal("", Find<TextBox>(form, "txtFilePath").Text);
                Click(form, "btnExport");
                Assert.Equal(new[] { "Please Select the NSF File and Continue." }, Alerts);

                PickFile(form, nsf);
                Click(form, "btnExport");
                Assert.Equal("Please Select the Proper Destination Folder", Alerts.Last());
                Assert.Equal(2, Alerts.Count);
                Assert.False(form.Controls.OfType<MigrationOptionControls>().Single().backgroundWorker.IsBusy);
                Assert.True(form.Menu_Home.Enabled && form.filToolStripMenuItem.Enabled && form.helpToolStripMenuItem.Enabled && form.buyOnline.Enabled);
            });
        }

        [Fact]
        public void CancelAsksAndClosesTheProgramOnlyOnYes()
        {
            Run(form =>
            {
                Answer = DialogResult.No;
                Click(form, "btnCancel");
                Assert.Equal(ConfigurationManager.AppSettings["AppTitle"], Captions.Single());
                Assert.Equal(ConfigurationManager.AppSettings["CANCEL_PREV"], Alerts.Single());
                Assert.False(form.IsDisposed);

                Answer = DialogResult.Yes;
                Click(form, "btnCancel");
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void ButtonsShowTheirHintsInTheStatusBar()
        {
            string folder = NewFolder();
            Run(form =>
            {
                PickFolder(form, folder);
                foreach (string[] hint in new[]
                {
                    new[] { "btnBrowser", "Click to select the Lotus file" },
                    new[] { "btnBrowseDetn", "Click to select the destination folder" },
                    new[] { "btnExport", "Click to export Lotus calendar to ICS" },
                    new[] { "btnCancel", "Click to exit" },
                })
                {
                    Button button = Find<Button>(form, hint[0]);
                    form.toolStripStatusLabel.Text = "";
                    Cursor.Position = button.PointToScreen(new Point(button.Width / 2, button.Height / 2));
                    PumpUntil(() => form.toolStripStatusLabel.Text == hint[1]);
                    form.toolStripStatusLabel.Text = "";
                    Cursor.Position = form.PointToScreen(new Point(5, form.ClientSize.Height / 2));
                    PumpUntil(() => form.toolStripStatusLabel.Text == hint[1]);
                }
            });
        }
    }
}
