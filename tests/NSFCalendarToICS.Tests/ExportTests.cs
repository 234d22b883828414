using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NSFCalendarToICS.Tests.Ui;

namespace NSFCalendarToICS.Tests
{
    public class ExportTests
    {
        private static string Stamp(DateTime local)
        {
            return local.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss") + "Z";
        }

        [Fact]
        public void ExportWritesOneIcsPerEntryFromItsItems()
        {
            string nsf = WriteDatabase(
                Document("A1", Item("Subject", "text", "Holiday"), Item("AppointmentType", "text", "2"),
                    Item("StartDate", "datetime", "2026-04-03T00:00:00"), Item("EndDate", "datetime", "2026-04-04T00:00:00")),
                Document("B2", Item("Subject", "text", "Planning"), Item("AppointmentType", "text", "3"),
                    Item("STARTDATETIME", "datetime", "2026-03-09T10:00:00"), Item("EndDateTime", "datetime", "2026-03-09T11:30:00"),
                    Item("AltRequiredNames", "text", "bob@x.example", "carol@x.example"), Item("AltOptionalNames", "text", "dave@x.example"),
                    Item("Categories", "text", "Work", "", "Plans"), Item("OrgConfidential", "text", "1"), Item("Location", "text", "Room 4"),
                    Item("AltChair", "text", "CN=Ann Lee/O=Acme"), Item("$AlarmOffset", "number", "-15"),
                    Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "W"), Item("RepeatInterval", "text", "1"), Item("RepeatAdjust", "text", "1", "3"),
                    Item("RepeatInstanceDates", "datetime", "2026-03-09T10:00:00", "2026-03-11T10:00:00"),
                    "<item name=\"$FILE\"><file name=\"agenda.txt\">QWdlbmRhCg==</file></item>"),
                Document("B2", Item("Subject", "text", "Planning, &quot;moved&quot;")),
                Document(null, Item("Subject", "text", "Call")));
            Run(form =>
            {
                string destination = Export(form, nsf);

                Assert.Equal(new[] { "Call.ics", "Holiday.ics", "Migration.csv", "Planning.ics" }, Directory.GetFiles(destination).Select(Path.GetFileName).OrderBy(name => name));
                string holiday = ReadIcs(destination, "Holiday");
                Assert.Contains("\r\nSUMMARY;LANGUAGE=en-us:Holiday\r\n", holiday);
                Assert.Contains("\r\nDTSTART;VALUE=DATE:20260403\r\n", holiday);
                Assert.Contains("\r\nDTEND;VALUE=DATE:20260404\r\n", holiday);
                Assert.Contains("\r\nUID:A1\r\n", holiday);
                Assert.DoesNotContain("CATEGORIES", holiday);
                Assert.Contains("\r\nCLASS:PUBLIC\r\n", holiday);
                string planning = ReadIcs(destination, "Planning");
                Assert.Contains("\r\nDTSTART;TZID=:" + Stamp(new DateTime(2026, 3, 9, 10, 0, 0)) + "\r\n", planning);
                Assert.Contains("\r\nDTEND;TZID=:" + Stamp(new DateTime(2026, 3, 9, 11, 30, 0)) + "\r\n", planning);
                Assert.Contains("\r\nATTENDEE;CN=bob@x.example;RSVP=TRUE:mailto:bob@x.example\r\nATTENDEE;CN=carol@x.example;RSVP=TRUE:mailto:carol@x.example\r\n", planning);
                Assert.Contains("\r\nATTENDEE;CN=dave@x.example;ROLE=OPT-PARTICIPANT;RSVP=TRUE:mailto:dave@x.example\r\n", planning);
                Assert.Contains("\r\nCATEGORIES:Work,Plans\r\n", planning);
                Assert.Contains("\r\nCLASS:PRIVATE\r\n", planning);
                Assert.Contains("\r\nLOCATION:Room 4\r\n", planning);
                Assert.Contains("\r\nORGANIZER;CN=Ann Lee/Acme:mailto:Ann Lee/Acme\r\n", planning);
                Assert.Contains("\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=2;BYDAY=MO,WE;WKST=SU\r\n", planning);
                Assert.Contains("\r\nBEGIN:VALARM\r\nTRIGGER:-PT15M\r\n", planning);
                Assert.Contains("\r\nUID:B2\r\n", planning);
                Assert.Contains("\r\nATTACH;ENCODING=BASE64;VALUE=BINARY;X-FILENAME=\"agenda.txt\":QWdlbmRhCg==\r\n", planning);
                Assert.Contains("\r\nUID:\r\n", ReadIcs(destination, "Call"));
                Assert.Equal(new[] { "Duplicate Calendar Entries", "Appunid,Subject", "B2,\"Planning, \"\"moved\"\"\"" }, File.ReadAllLines(Path.Combine(destination, "Migration.csv")));

                Assert.Equal("Call.ics", Find<Label>(form, "lblDisplayFileName").Text);
                Assert.Equal("3", Find<Label>(form, "lblDisplayICScnt").Text);
                Assert.Equal("1", Find<Label>(form, "lblDisplayDuplicate").Text);
                Assert.Equal("Migration Done Successfully.", Alerts.Last());
                Assert.True(form.Menu_Home.Enabled && form.helpToolStripMenuItem.Enabled && form.buyOnline.Enabled);
                Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, "calendar")));
            });
        }

        [Fact]
        public void RepeatRuleAndBusyStatusFollowTheirItems()
        {
            string nsf = WriteDatabase(
                Document("D2", Item("Subject", "text", "D2"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "D"), Item("RepeatInterval", "text", "2"),
                    Item("RepeatInstanceDates", "datetime", "2026-03-09T10:00:00", "2026-03-11T10:00:00", "2026-03-13T10:00:00"), Item("$BusyPriority", "text", "1")),
                Document("D", Item("Subject", "text", "D"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "D"), Item("RepeatFor", "number", "5"),
                    Item("$BusyPriority", "text", "2")),
                Document("MPn", Item("Subject", "text", "MPn"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "MP"), Item("RepeatInterval", "text", "1"),
                    Item("RepeatAdjust", "text", "2.3")),
                Document("MPd", Item("Subject", "text", "MPd"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "MP"), Item("RepeatInterval", "text", "1"),
                    Item("RepeatAdjust", "text", "15")),
                Document("YD", Item("Subject", "text", "YD"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "YD"), Item("RepeatInterval", "text", "1")),
                Document("W", Item("Subject", "text", "W"), Item("Repeats", "text", "1"), Item("RepeatUnit", "text", "W"), Item("RepeatInterval", "text", "1")),
                Document("None", Item("Subject", "text", "None"), Item("RepeatUnit", "text", "D")));
            Run(form =>
            {
                string destination = Export(form, nsf);

                Assert.Contains("\r\nRRULE:FREQ=DAILY;INTERVAL=2;COUNT=3\r\n", ReadIcs(destination, "D2"));
                Assert.Contains("\r\nX-MICROSOFT-CDO-BUSYSTATUS:BUSY\r\n", ReadIcs(destination, "D2"));
                Assert.Contains("\r\nRRULE:FREQ=DAILY;INTERVAL=1;COUNT=5\r\n", ReadIcs(destination, "D"));
                Assert.Contains("\r\nX-MICROSOFT-CDO-BUSYSTATUS:FREE\r\n", ReadIcs(destination, "D"));
                Assert.Contains("\r\nRRULE:FREQ=MONTHLY;INTERVAL=1;COUNT=1;BYDAY=WE;BYSETPOS=2\r\n", ReadIcs(destination, "MPn"));
                Assert.Contains("\r\nRRULE:FREQ=MONTHLY;INTERVAL=1;COUNT=1;BYMONTHDAY=15\r\n", ReadIcs(destination, "MPd"));
                Assert.Contains("\r\nRRULE:FREQ=YEARLY;COUNT=1;INTERVAL=1\r\n", ReadIcs(destination, "YD"));
                Assert.Contains("\r\nRRULE:FREQ=WEEKLY;INTERVAL=1;COUNT=1\r\nSUMMARY", ReadIcs(destination, "W"));
                Assert.DoesNotContain("RRULE", ReadIcs(destination, "None"));
                Assert.DoesNotContain("BUSYSTATUS", ReadIcs(destination, "None"));
            });
        }

        [Fact]
        public void RepeatedSubjectsAndAttachmentNamesAreKeptApart()
        {
            string nsf = WriteDatabase(
                Document("S1", Item("Subject", "text", "Standup")),
                Document("S2", Item("Subject", "text", "Standup"),
                    "<item name=\"$FILE\"><file name=\"a,report.txt\">Zmlyc3Q=</file><file name=\"b,report.txt\">c2Vjb25k</file></item>"));
            Run(form =>
            {
                string destination = Export(form, nsf);

                Assert.Contains("\r\nUID:S1\r\n", ReadIcs(destination, "Standup"));
                string second = ReadIcs(destination, "Standup1");
                Assert.Contains("\r\nUID:S2\r\n", second);
                Assert.Contains("X-FILENAME=\"report.txt\":Zmlyc3Q=\r\nATTACH;ENCODING=BASE64;VALUE=BINARY;X-FILENAME=\"report.txt\":c2Vjb25k\r\n", second);
            });
        }

        [Fact]
        public void DemoVersionExportsAtMostFifteenEntries()
        {
            string nsf = WriteDatabase(Enumerable.Range(1, 16).Select(index => Document("E" + index, Item("Subject", "text", "Entry " + index))).ToArray());
            Run(form =>
            {
                string destination = Export(form, nsf);

                Assert.Equal("In Demo Version only 15 Calendars Entries will get migrated.", Alerts.First());
                Assert.Equal(15, Directory.GetFiles(destination, "*.ics").Length);
                Assert.False(File.Exists(Path.Combine(destination, "Entry 16.ics")));
            });
        }

        [Fact]
        public void UnreadableDatabaseIsReportedAndWritesNothing()
        {
            string nsf = Path.Combine(NewFolder(), "broken.nsf");
            File.WriteAllText(nsf, "not a Notes database");
            string destination = NewFolder();
            Run(form =>
            {
                StartExport(form, nsf, destination);

                Assert.Equal("Nsf File is Corrupted or Encrypted.", Alerts.Last());
                Assert.Empty(Directory.GetFileSystemEntries(destination));
                Assert.True(form.Menu_Home.Enabled && form.menu_Open.Enabled && form.filToolStripMenuItem.Enabled && form.Menu_Exit.Enabled);
                Assert.True(form.helpToolStripMenuItem.Enabled && form.Menu_Help.Enabled && form.Menu_ContactSupport.Enabled && form.buyOnline.Enabled);
            });
        }

        [Fact]
        public void AttachmentFolderThatCannotBeMadeIsReportedAndWritesNothing()
        {
            string nsf = WriteDatabase(Document("A1", Item("Subject", "text", "Holiday")));
            string blocker = Path.Combine(Application.StartupPath, "calendar");
            string destination = NewFolder();
            File.WriteAllText(blocker, "");
            try
            {
                Run(form =>
                {
                    StartExport(form, nsf, destination);

                    Assert.Contains(blocker, Alerts.Last());
                    Assert.Empty(Directory.GetFileSystemEntries(destination));
                    Assert.True(form.Menu_Home.Enabled && form.helpToolStripMenuItem.Enabled && Find<Button>(form, "btnBrowser").Enabled && Find<Button>(form, "btnBrowseDetn").Enabled);
                });
            }
            finally
            {
                File.Delete(blocker);
            }
        }

        [Fact]
        public void MissingInteropIsReportedAndWritesNothing()
        {
            string interop = Path.Combine(Application.StartupPath, "Assembly", "Default", "Interop.Domino.dll");
            string nsf = WriteDatabase(Document("A1", Item("Subject", "text", "Holiday")));
            string destination = NewFolder();
            File.Move(interop, interop + ".moved");
            try
            {
                Run(form =>
                {
                    StartExport(form, nsf, destination);

                    Assert.Equal("Lotus Notes is not properly Configured/Installed.", Alerts.Last());
                    Assert.Empty(Directory.GetFileSystemEntries(destination));
                });
            }
            finally
            {
                File.Move(interop + ".moved", interop);
            }
        }
    }
}
