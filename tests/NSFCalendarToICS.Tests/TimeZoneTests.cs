/*
 * Tests time zone handling in the export: the offsets written to the ICS time zone block, reading
 * offsets from GMT display names, and the zone lookup and time-merging helpers on the
 * MigrationOptionControls panel. Building the database, running the form and exporting come from
 * the statically imported Ui helpers.
 */
using System;
using System.Linq;
using NSFCalendarToICS.Controls;
using Xunit;
using static NSFCalendarToICS.Tests.Ui;

namespace NSFCalendarToICS.Tests
{
    public class TimeZoneTests
    {
        [Fact]
        public void ExportWritesTheOffsetsOfTheStartAndEndZones()
        {
            // The two documents differ only in the start zone name, short versus full, so the
            // export must give the same offsets either way.
            string nsf = WriteDatabase(
                Document("T1", Item("Subject", "text", "Short"), Item("StartTimeZone", "text", "Z=-5.5$DO=0$ZX=11$ZN=India"),
                    Item("EndTimeZone", "text", "Z=5$DO=1$ZX=11$ZN=Eastern")),
                Document("T2", Item("Subject", "text", "Full"), Item("StartTimeZone", "text", "Z=-5.5$DO=0$ZX=11$ZN=India Standard Time"),
                    Item("EndTimeZone", "text", "Z=5$DO=1$ZX=11$ZN=Eastern")));
            Run(form =>
            {
                string destination = Export(form, nsf);

                // The short-named event must carry the whole STANDARD block after its TZID line;
                // for the full name only the offset pair is checked.
                Assert.Contains("\r\nTZID:India\r\nBEGIN:STANDARD\r\nDTSTART:16010101T000000\r\nTZOFFSETFROM:-0500\r\nTZOFFSETTO:+0530\r\n", ReadIcs(destination, "Short"));
                Assert.Contains("\r\nTZOFFSETFROM:-0500\r\nTZOFFSETTO:+0530\r\n", ReadIcs(destination, "Full"));
            });
        }

        /// <summary>
        /// Hours are expected without a sign: Eastern still gives 5, and the sign lives only in the
        /// offset name, while plain GMT gives 0000.
        /// </summary>
        [Theory]
        [InlineData("(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", "+0530", 5, 30)]
        [InlineData("(GMT-05:00) Eastern Time (US & Canada)", "-0500", 5, 0)]
        [InlineData("(GMT) Greenwich Mean Time : Dublin, Edinburgh, Lisbon, London", "0000", 0, 0)]
        public void OffsetIsReadFromTheDisplayName(string display, string name, int hours, int minutes)
        {
            MigrationOptionControls.StructTimeZone zone = new MigrationOptionControls.StructTimeZone { f_strdisplayname = display };
            // getoffset reads f_strdisplayname, so the display name must be set before it is
            // called.
            zone.getoffset();

            Assert.Equal(name, zone.f_strofsetname);
            Assert.Equal(hours, zone.f_inthroffset);
            Assert.Equal(minutes, zone.f_intminoffset);
        }

        [Fact]
        public void ZonesAreFoundByKeyNameAndTimesKeepTheirClock()
        {
            Run(form =>
            {
                MigrationOptionControls panel = form.Controls.OfType<MigrationOptionControls>().Single();
                // The zone list is loaded first, so that timezoneConversion has zones to search.
                panel.getAllTimeZones();

                Assert.Equal("-0500", panel.timezoneConversion("Eastern Standard Time").f_strofsetname);
                // An unknown key returns a zone whose offset name is null, not an exception.
                Assert.Null(panel.timezoneConversion("Atlantis Standard Time").f_strofsetname);
                // The date comes from the first argument and the clock time from the second; the
                // 250 milliseconds are dropped, so the result ends at 37 seconds.
                Assert.Equal(new DateTime(2026, 3, 9, 14, 25, 37), panel.getTime(new DateTime(2026, 3, 9), new DateTime(2001, 1, 1, 14, 25, 37, 250)));
            });
        }
    }
}
