/*
 * Exercises the schedule entry dialog directly through its controls, and the archive service's
 * handling of a changed entry. The dialog tests build the dialog through its non-public
 * constructor, type into controls found by name and, after each change, read back the entry the
 * dialog builds. The last test seeds the archive databases, starts the service process, logs in as
 * admin, writes an entry under an existing ID and reads the schedule back. The class is in the
 * archive service's test collection, so xUnit does not run it in parallel with other classes in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZALVERO.ArchiveCommandClient;
using ZALVERO.ArchiveCommandClient.TELLERAArchiveService;

namespace ProductTests
{
    /// <summary>
    /// The rules a schedule entry rests on: how the entry dialog (018) turns what is typed into an
    /// entry, and how the service (006) stores a changed entry.
    /// </summary>
    [Collection(ArchiveServiceProcess.Collection)]
    public class ArchiveScheduleRulesTests
    {
        /// <summary>
        /// Picks the one-argument constructor for a new entry or the two-argument one to edit an
        /// existing entry; the dialog is shown so that its controls are live while the test drives
        /// them.
        /// </summary>
        private static Form EntryDialog(CArchiveCommandClient client, CScheduleEntry entry = null)
        {
            var args = entry == null ? new object[] { client } : new object[] { client, entry };
            var dialog = (Form)Activator.CreateInstance(typeof(CDialogArchiveEntry), BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Searches the whole control tree by name; Single throws unless exactly one control has
        /// that name, and the cast throws if that control is of another type.
        /// </summary>
        private static T Control<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The tests read this after each edit and expect it to follow the controls as they stand
        /// at that moment.
        /// </summary>
        private static CScheduleEntry Entry(Form dialog)
        {
            return ((CDialogArchiveEntry)dialog).ScheduleEntry;
        }

        [Fact]
        public void EntryDialogRequiresANameAndEncodesIntervalsFrom1900()
        {
            using (var client = new CArchiveCommandClient(true))
            using (var dialog = EntryDialog(client))
            {
                // No name: warned, and the dialog stays open.
                var shown = MessageBoxes.WhileClosing(() => Control<Button>(dialog, "buttonAccept").PerformClick());
                Assert.Equal(new[] { "Job name is required" }, shown);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

                Control<TextBox>(dialog, "textBoxName").Text = "Job";
                Control<CheckBox>(dialog, "checkBoxInteval").Checked = true;
                // Each unit counts from 1900-01-01: weeks as seven days, months as calendar months.
                Control<MaskedTextBox>(dialog, "maskedTextBoxIntWeeks").Text = "02";
                // 02 weeks is 14 days past the base day, so day 15 of the base month; each unit is
                // set back to 00 before the next, so only one of them is non-zero at a time.
                Assert.Equal(new DateTime(1900, 1, 15), Entry(dialog).ScheduleInterval);
                Control<MaskedTextBox>(dialog, "maskedTextBoxIntWeeks").Text = "00";

                Control<MaskedTextBox>(dialog, "maskedTextBoxIntMonths").Text = "03";
                // 03 months moves three calendar months, to the first day of the fourth month.
                Assert.Equal(new DateTime(1900, 4, 1), Entry(dialog).ScheduleInterval);

                Control<MaskedTextBox>(dialog, "maskedTextBoxIntMonths").Text = "00";

                Control<MaskedTextBox>(dialog, "maskedTextBoxIntDays").Text = "09";
                // 09 days moves nine days, to day 10.
                Assert.Equal(new DateTime(1900, 1, 10), Entry(dialog).ScheduleInterval);

                // An all-zero interval unticks its box on accept, leaving the interval unset.
                Control<MaskedTextBox>(dialog, "maskedTextBoxIntDays").Text = "00";
                // With every unit at 00, accept clears the interval tick, so the entry's interval
                // is DateTime.MinValue; a new entry keeps ID -1.
                Control<Button>(dialog, "buttonAccept").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(DateTime.MinValue, Entry(dialog).ScheduleInterval);
                Assert.Equal(-1, Entry(dialog).ID);
            }
        }

        /// <summary>
        /// Typing days after months zeroes the months box, so the interval is 5 days past the base,
        /// day 6.
        /// </summary>
        [Fact]
        public void TypingInOneUnitReplacesTheValueOfAnother()
        {
            using (var client = new CArchiveCommandClient(true))
            using (var dialog = EntryDialog(client))
            {
                Control<CheckBox>(dialog, "checkBoxInteval").Checked = true;
                Control<MaskedTextBox>(dialog, "maskedTextBoxIntMonths").Text = "03";
                Control<MaskedTextBox>(dialog, "maskedTextBoxIntDays").Text = "05";

                Assert.Equal("05", Control<MaskedTextBox>(dialog, "maskedTextBoxIntDays").Text);
                Assert.Equal("00", Control<MaskedTextBox>(dialog, "maskedTextBoxIntMonths").Text);
                Assert.Equal(new DateTime(1900, 1, 6), Entry(dialog).ScheduleInterval);
            }
        }

        /// <summary>
        /// The edited entry's overlap is 70 days past the base (31 days to February, 28 to March,
        /// since the base year is not a leap year, then 11 more), which the weeks box shows as 10.
        /// While archiving is on, the overwrite box is disabled.
        /// </summary>
        [Fact]
        public void OverlapGoesWithArchivingAndOverwriteWithBackups()
        {
            using (var client = new CArchiveCommandClient(true))
            using (var dialog = EntryDialog(client, new CScheduleEntry { ID = 7, ScheduleName = "Old", Archive = true, ArchiveOverlap = new DateTime(1900, 3, 12), NextScheduledRun = new DateTime(2030, 1, 2, 3, 4, 0) }))
            {
                Assert.Equal("10", Control<MaskedTextBox>(dialog, "maskedTextBoxOverlapWeeks").Text);
                var archived = Entry(dialog);
                Assert.Equal(7, archived.ID);
                Assert.Equal(new DateTime(1900, 3, 12), archived.ArchiveOverlap);
                Assert.False(Control<CheckBox>(dialog, "checkBoxOverwriteFile").Enabled);

                // A backup has no overlap; overwrite is offered again.
                Control<CheckBox>(dialog, "checkBoxArchive").Checked = false;
                // Overwrite can be ticked only once archiving is off; the entry then drops its
                // overlap to DateTime.MinValue.
                Control<CheckBox>(dialog, "checkBoxOverwriteFile").Checked = true;
                var backup = Entry(dialog);
                Assert.False(backup.Archive);
                Assert.Equal(DateTime.MinValue, backup.ArchiveOverlap);
                Assert.True(backup.OverwriteFile);

                // Archiving again turns overwrite off.
                Control<CheckBox>(dialog, "checkBoxArchive").Checked = true;
                Assert.False(Entry(dialog).OverwriteFile);
            }
        }

        /// <summary>
        /// The seeded schedule archives, with a one-month interval and a six-month overlap. Writing
        /// it back under its ID as a backup must change that row, not add another.
        /// </summary>
        [Fact]
        public void WritingAnExistingEntryUpdatesItAndClearsWhatItNoLongerHas()
        {
            var db = new ArchiveDatabases();
            db.AddUser(ArchiveServiceTests.Admin, ArchiveServiceTests.AdminPassword, "Y");
            int id = db.AddSchedule("Monthly", true, new DateTime(2030, 1, 1), new DateTime(1900, 2, 1));
            // The overlap is set straight in the table, to six months past the base.
            db.Execute(db.Archive, "UPDATE dbo.archiveSchedule SET archiveOverlap = @o", new System.Data.SqlClient.SqlParameter("@o", new DateTime(1900, 7, 1)));
            using (var service = new ArchiveServiceProcess(db))
            using (var client = service.Client())
            {
                Assert.True(client.AdminLogin(ArchiveServiceTests.Admin, ArchiveServiceTests.AdminPassword));

                // A backup keeps no overlap even when one is sent, and an unset interval is stored as none.
                client.WriteScheduleEntry(new CScheduleEntry { ID = id, ScheduleName = "Renamed", Archive = false, ArchiveOverlap = new DateTime(1900, 3, 1), NextScheduledRun = new DateTime(2030, 2, 3, 4, 5, 0), OverwriteFile = true });

                // Assert.Single also shows the write changed the existing row and did not add a
                // second one.
                var entry = Assert.Single(ArchiveServiceProcess.Call<List<CScheduleEntry>>(client, "GetSchedule"));
                Assert.Equal(id, entry.ID);
                Assert.Equal("Renamed", entry.ScheduleName);
                Assert.Equal(DateTime.MinValue, entry.ArchiveOverlap);
                Assert.Equal(DateTime.MinValue, entry.ScheduleInterval);
                Assert.True(entry.OverwriteFile);
                // Both cleared values are stored as NULL in the table, and they read back through
                // the service as DateTime.MinValue.
                Assert.Equal(1, db.Scalar<int>(db.Archive, "SELECT COUNT(*) FROM dbo.archiveSchedule WHERE archiveOverlap IS NULL AND scheduleInterval IS NULL"));
            }
        }
    }
}
