/*
 * Opens the main form with a printer name set in both the settings and vars, clicks the
 * printer-setting menu item on a machine without printers, and expects the no-printer message with
 * both names left unchanged; the names are put back afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class PrinterChoiceTests
    {
        [Fact]
        public void WithNoPrinterInstalledThePrintSettingsSayItAndSaveNothing()
        {
            Database.School();
            Settings.Default.CheckExitFromSoftware = false;
            Settings.Default.CreateBackupAfterExit = false;
            string savedBefore = Settings.Default.printerName, nameBefore = vars.PRINTER_NAME;
            Settings.Default.printerName = "HP-LaserJet";
            vars.PRINTER_NAME = "HP-LaserJet";
            using (frmMain main = new frmMain())
            {
                main.Show();
                string told = null;
                // Nested: once the printer dialog shows, the handler for its message box is
                // queued, and the box's single TextBox text is kept before it closes.
                TestUtil.OnForm<frmPrinterSetting>(f =>
                    TestUtil.OnForm<FarsiMSGBoxForm>(m => { told = m.Controls.OfType<TextBox>().Single().Text; m.Close(); }));
                main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(i => i.Name == "PrinterSetting").PerformClick();
                Assert.StartsWith("هيچ چاپگري نصب نشده است", told);
                Assert.Equal("HP-LaserJet", Settings.Default.printerName);
                Assert.Equal("HP-LaserJet", vars.PRINTER_NAME);
            }
            Settings.Default.printerName = savedBefore;
            vars.PRINTER_NAME = nameBefore;
        }
    }
}
