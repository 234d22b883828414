using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NSFCalendarToICS.Tests
{
    /// <summary>
    /// Drives the real main window as a user does: on a thread of its own with a message loop,
    /// clicking buttons, answering the file dialogs through their own controls, and recording the
    /// alerts, which it answers with Answer.
    /// </summary>
    internal static class Ui
    {
        public static readonly List<string> Alerts = new List<string>();
        public static readonly List<string> Captions = new List<string>();
        public static DialogResult Answer = DialogResult.OK;

        /// <summary>
        /// All windows live on one thread: Mono's WinForms synchronization context, through which
        /// the export's worker reports back, stays bound to the thread that first made a window.
        /// </summary>
        private static readonly BlockingCollection<Action> s_uiWork = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action work in s_uiWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Opens the main window as Program does, hands it to body, then closes it.
        /// </summary>
        public static void Run(Action<FrmMain> body)
        {
            Exception failure = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            s_uiWork.Add(() =>
            {
                Alerts.Clear();
                Captions.Clear();
                Answer = DialogResult.OK;
                Util.Responder = (caption, message) => { Captions.Add(caption); Alerts.Add(message); return Answer; };
                FrmMain form = new FrmMain();
                try
                {
                    form.Show();
                    Application.DoEvents();
                    body(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Util.Responder = null;
                    form.Dispose();
                    done.Set();
                }
            });
            done.Wait();
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(FrmMain form, string button)
        {
            Find<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out; alerts: " + string.Join(" | ", Alerts));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks the button, and once its dialog is open hands the dialog's window to answer.
        /// </summary>
        public static void ClickAndAnswerDialog(FrmMain form, string button, Action<Form> answer)
        {
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            Click(form, button);
            timer.Dispose();
            if (failure != null)
            {
                throw failure;
            }
        }

        public static void PickFile(FrmMain form, string path)
        {
            ClickAndAnswerDialog(form, "btnBrowser", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                DialogButton(dialog, "Open").PerformClick();
            });
        }

        /// <summary>
        /// Opens the folders of the tree one by one down to path, selects it and presses OK.
        /// </summary>
        public static void PickFolder(FrmMain form, string path)
        {
            ClickAndAnswerDialog(form, "btnBrowseDetn", dialog =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(child => child.Text == "My Computer");
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(child => (string)child.Tag == "/");
                foreach (string part in path.Trim('/').Split('/'))
                {
                    node.Expand();
                    Application.DoEvents();
                    node = node.Nodes.Cast<TreeNode>().Single(child => child.Text == part);
                }
                tree.SelectedNode = node;
                DialogButton(dialog, "OK").PerformClick();
            });
        }

        public static Button DialogButton(Form dialog, string text)
        {
            return dialog.Controls.OfType<Button>().Single(button => button.Text == text);
        }

        /// <summary>
        /// Picks the database and a new destination folder, presses Export and waits for the end.
        /// Returns the destination folder.
        /// </summary>
        public static string Export(FrmMain form, string nsf)
        {
            string destination = NewFolder();
            StartExport(form, nsf, destination);
            PumpUntil(() => Alerts.Contains("Migration Done Successfully."));
            return destination;
        }

        public static void StartExport(FrmMain form, string nsf, string destination)
        {
            PickFile(form, nsf);
            PickFolder(form, destination);
            Click(form, "btnExport");
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nsfics-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Writes a database in the Notes stand-in's XML form.
        /// </summary>
        public static string WriteDatabase(params string[] documents)
        {
            string path = Path.Combine(NewFolder(), "calendar.nsf");
            File.WriteAllText(path, "<database>" + string.Concat(documents) + "</database>");
            return path;
        }

        /// <summary>
        /// An Appointment document with the given ApptUNID (none when null) and items.
        /// </summary>
        public static string Document(string apptUnid, params string[] items)
        {
            s_noteId++;
            return "<document noteid=\"" + s_noteId + "\" unid=\"" + (apptUnid ?? "N" + s_noteId) + "\">" + Item("Form", "text", "Appointment") +
                (apptUnid == null ? "" : Item("ApptUNID", "text", apptUnid)) + string.Concat(items) + "</document>";
        }

        private static int s_noteId;

        public static string Item(string name, string type, params string[] values)
        {
            return "<item name=\"" + name + "\">" + string.Concat(values.Select(value => "<" + type + ">" + value + "</" + type + ">")) + "</item>";
        }

        public static string ReadIcs(string folder, string name)
        {
            return File.ReadAllText(Path.Combine(folder, name + ".ics"));
        }
    }
}
