/*
 * Runs the program's own entry point from start to exit. It seeds the school database and sets the
 * user settings so start-up opens org 4001 with no fiscal year chosen. Queued handlers close the
 * main form and answer the exit message boxes. The asserts then check the org title and fiscal
 * year loaded at start and the backup file written on exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheSchoolAndFiscalYearAndBacksUpOnExit()
        {
            Database.School();
            Settings.Default.currentOrgId = 4001;
            // -1 leaves no year chosen, so start-up has to pick one; the asserts expect it to
            // settle on 30.
            Settings.Default.currentFiscalYearId = -1;
            Settings.Default.CheckExitFromSoftware = false;
            Settings.Default.CreateBackupAfterExit = true;
            Settings.Default.BackupPath = TestUtil.TempFolder();
            Settings.Default.dbConnectionDefined = true;

            string done = null;
            TestUtil.OnForm<frmMain>(main => main.Close());
            // The first box is answered with the button labelled بله. That leads to a second box,
            // whose text is kept so it can be matched against the backup file's name.
            TestUtil.OnForm<FarsiMSGBoxForm>(ask =>
            {
                ask.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick();
                TestUtil.OnForm<FarsiMSGBoxForm>(told => { done = told.Controls.OfType<TextBox>().Single().Text; told.Close(); });
            });
            // Everything asserted below depends on this call returning only after the queued
            // handlers have closed the main form and answered both boxes.
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);   // the program's Main, on this run's connection file

            Assert.Equal("دبيرستان نمونه", Settings.Default.currentOrgTitle);
            Assert.Equal(30, Settings.Default.currentFiscalYearId);
            Assert.True(FiscalYears.existFiscalYear(4001, 30));
            // The backup folder is a fresh temp folder, so exactly one file is expected in it.
            string backup = Directory.GetFiles(Settings.Default.BackupPath).Single();
            Assert.Contains(Path.GetFileName(backup), done);
            Assert.True(new BackupManager().CheckFullBackupFile(backup));
            // The backup unpacks into a DataSet whose Org table still carries the school's name.
            Assert.Equal("دبيرستان نمونه", DataPacker.UnpackData(File.ReadAllBytes(backup)).Tables["Org"].Rows[0]["Name"]);
        }
    }
}
