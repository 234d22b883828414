using System.Linq;
using System.Windows.Forms;
using NSFCalendarToICS.Controls;
using Xunit;

namespace NSFCalendarToICS.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowShowsTheExportPanelWithExportDisabledAndItsMenus()
        {
            Ui.Run(form =>
            {
                MigrationOptionControls panel = form.Controls.OfType<MigrationOptionControls>().Single();
                Assert.True(panel.Visible);
                Assert.Equal(DockStyle.Fill, panel.Dock);
                Assert.False(Ui.Find<Button>(form, "btnExport").Enabled);
                Assert.Equal(new[] { "Menu_Home", "menu_Open", "Menu_Exit" }, form.filToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(item => item.Name));
                Assert.Equal(new[] { "Menu_Help", "helpContentsToolStripMenuItem", "Menu_ContactSupport", "buyOnline" },
                    form.helpToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(item => item.Name));
                Assert.Equal(form.Text, System.Configuration.ConfigurationManager.AppSettings["AppTitle"]);
            });
        }
    }
}
