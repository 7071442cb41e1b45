/*
 * Drives the program's print path from start to finish. Each test builds a host form with a
 * GridEX, a DataGridView or a DataSet, saves or edits print options through PrintManagment or the
 * options dialog, and then prints or shows a settings dialog. Handlers for the forms that appear
 * are registered before the call that shows them, so they run while that call is still showing the
 * form. Page images land in the PrintedFiles/1 folder under InstallPath, which PageFiles lists.
 * ShadedPixels samples those images so that a totals row can be told apart from plain pages.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// Printing: lists and DataSets rendered to page images and shown in the preview, the
    /// per-form print options and the print fonts and paper, all under a temporary InstallPath.
    /// </summary>
    public class PrintingTests
    {
        /// <summary>
        /// xUnit constructs this class once for each test method, so every test gets its own
        /// temporary InstallPath and its own loaded fonts before any print runs.
        /// </summary>
        public PrintingTests()
        {
            PrintSetting.InstallPath = TestUtil.TempFolder();
            PrintFontClass.LoadFonts();
            vars.PRINTER_NAME = "";   // no printer chosen (the settings' printer another test class may have read or set)
        }

        /// <summary>
        /// Rows run from 1 to rows, and Amount is the row number times 1000. For example, 70 rows
        /// give amounts from 1000 up to 70000.
        /// </summary>
        static DataTable Payments(int rows)
        {
            DataTable t = new DataTable("Payments");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Name");
            t.Columns.Add("Amount", typeof(long));
            for (int i = 1; i <= rows; i++)
                t.Rows.Add(i, "دانش آموز " + i, i * 1000L);
            return t;
        }

        /// <summary>
        /// List options for the Payments columns. Indexes 0 to 2 map to ID, Name and Amount, with
        /// fixed widths 60 and 100 around the given Name width. Only Amount's last constructor
        /// argument varies, and the first test reads it back as HasSum.
        /// </summary>
        static PrintedOption Options(bool sum, int nameWidth)
        {
            PrintedOption po = new PrintedOption();
            po.pageTitle = "ليست پرداختها";
            po.reportFooter = "پايان گزارش";
            po.listOptions = new[] {
                new PrintedListOption(0, "شماره", 60, "ID", false),
                new PrintedListOption(1, "نام", nameWidth, "Name", false),
                new PrintedListOption(2, "مبلغ", 100, "Amount", sum) };
            return po;
        }

        static string[] PageFiles()
        {
            // Sorted by name so that First and Last are the first and last page. The tests compare
            // the count with the preview's page count after each print, so after a print the
            // folder is expected to hold only that print's pages.
            return Directory.GetFiles(Path.Combine(PrintSetting.InstallPath, "PrintedFiles", "1")).OrderBy(f => f).ToArray();
        }

        /// <summary>Prints the grid with the given options; returns the preview's page count.</summary>
        static int PrintGrid(GridEX grid, Form host, PrintedOption po)
        {
            // Stays -1 if the preview never opens, so the caller's page-count assertion fails
            // instead of passing by chance.
            int shown = -1;
            // The callback reads PageCount and closes the preview, which lets the print call below
            // return.
            TestUtil.OnForm<frmPrintDocument>(f => { shown = f.PageCount; f.Close(); });
            new PrintDataGridEX().print(grid, host, po, false);
            return shown;
        }

        /// <summary>As TestUtil.OnForm, for a dialog instance that is shown a second time.</summary>
        static void OnShownAgain<T>(Action<T> action) where T : Form
        {
            // The handler has to be declared before it is assigned so the delegate can refer to
            // itself when it unsubscribes.
            EventHandler handler = null;
            handler = delegate
            {
                // Taking the last visible T finds a form object that is being shown again. Until
                // one is visible, the handler simply waits for the next idle tick. The handler
                // unsubscribes before calling the action, so the action runs only once.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null) return;
                Application.Idle -= handler;
                action(form);
            };
            Application.Idle += handler;
        }

        /// <summary>
        /// Counts pixels of exactly (234,234,234) on a sparse grid of every 2nd row and every 8th
        /// column. For example, an 800 by 1000 image has 100 by 500, or 50,000, sample points.
        /// </summary>
        static int ShadedPixels(string file)
        {
            // Loading the bitmap from a byte copy keeps the Bitmap from holding a lock on the page
            // file.
            using (Bitmap b = new Bitmap(new MemoryStream(File.ReadAllBytes(file))))
            {
                int n = 0;
                for (int y = 0; y < b.Height; y += 2)
                    for (int x = 0; x < b.Width; x += 8)
                        if (b.GetPixel(x, y).ToArgb() == Color.FromArgb(234, 234, 234).ToArgb())
                            n++;
                return n;
            }
        }

        [Fact]
        public void GridListPrintsItsPagesWithSavedOptionsAndTheSumRowOnTheLastPage()
        {
            using (Form host = new Form { Name = "frmPayments" })
            {
                GridEX grid = new GridEX { Name = "dgvPayments" };
                // Three layout columns, one per line, matching the ID, Name and Amount columns of
                // the bound table.
                grid.DesignTimeLayout = new GridEXLayout { LayoutString = "ID|شماره|text|ID|60\nName|نام|text|Name|200\nAmount|مبلغ|text|Amount|100" };
                host.Controls.Add(grid);
                grid.SetDataBinding(Payments(70), "");

                // The option file name is derived from the host form and the control. The
                // DataGridView slot is null because a GridEX is printed. Saving and then reading
                // back makes the print use the options as they were stored.
                string file = PrintManagment.GetPrintOptionFileName(host, null, grid);
                PrintManagment.SavePrintedOptions(file, Options(false, 200));
                // The first print, without a sum, gives the baseline page count and the baseline
                // shading of the last page.
                int shown = PrintGrid(grid, host, PrintManagment.GetPrintedOptions(file));
                Assert.Equal(PageFiles().Length, shown);
                string[] plain = PageFiles();
                int plainShade = ShadedPixels(plain.Last());

                // The options are identical except for the Amount sum, so the row layout and page
                // breaks should match the baseline.
                PrintManagment.SavePrintedOptions(file, Options(true, 200));
                PrintedOption saved = PrintManagment.GetPrintedOptions(file);
                Assert.True(saved.listOptions[2].HasSum);
                shown = PrintGrid(grid, host, saved);
                Assert.Equal(PageFiles().Length, shown);

                string[] pages = PageFiles();
                Assert.True(pages.Length >= 2);
                // Equal page counts mean the totals row fits on the existing last page without
                // adding a page.
                Assert.Equal(plain.Length, pages.Length);
                // the totals row is one more shaded band on the last page, and only there
                Assert.True(ShadedPixels(pages.Last()) > plainShade);
                // With 70 rows there are at least two pages, so pages[0] is not the last page and
                // comparing its shading with the baseline is meaningful.
                Assert.Equal(ShadedPixels(plain[0]), ShadedPixels(pages[0]));
            }
        }

        [Fact]
        public void DataSetPrintsThroughTheOptionsDialog()
        {
            using (Form host = new Form { Name = "frmReportHost" })
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(Payments(5));
                int shown = -1;
                // PrintDataSet gets null options, so this dialog appears first. The handler sets a
                // page title and presses OK, and the asserts at the end read the saved options
                // back.
                TestUtil.OnForm<frmGetPrintOption>(f =>
                {
                    TestUtil.Find<TextBox>(f, "txtPageTitle").Text = "گزارش";
                    TestUtil.Find<Button>(f, "btnOK").PerformClick();
                });
                string noPrinter = null;
                // The message-box handler inside this callback is registered before btnPrint is
                // clicked, so it catches the box raised by that click.
                TestUtil.OnForm<frmPrintDocument>(f =>
                {
                    shown = f.PageCount;
                    // this machine has no printer: the print button ends in the code's message
                    TestUtil.OnForm<FarsiMSGBoxForm>(m => { noPrinter = TestUtil.Find<Label>(m, "label1").Text; m.Close(); });
                    TestUtil.Find<Button>(f, "btnPrint").PerformClick();
                    f.Close();
                });
                new PrintDataSet().print(ds, host, null);

                // Five rows fit on a single page, so there is exactly one preview page and one
                // page image.
                Assert.Equal(1, shown);
                Assert.StartsWith("هيچ چاپگري", noPrinter);
                Assert.Single(PageFiles());
                // A DataSet print is keyed by the host form alone, with both control slots null.
                PrintedOption saved = PrintManagment.GetPrintedOptions(PrintManagment.GetPrintOptionFileName(host, null, null));
                Assert.Equal("گزارش", saved.pageTitle);
                // One list option is saved for each table column, which gives three for the
                // Payments table.
                Assert.Equal(3, saved.listOptions.Length);
            }
        }

        [Fact]
        public void OptionsDialogSavesTheFormsPrtAndReloadsIt()
        {
            using (Form host = new Form { Name = "frmList" })
            {
                DataGridView dgv = new DataGridView { Name = "dgvList" };
                dgv.Columns.Add("Code", "کد");
                dgv.Columns.Add("Title", "عنوان");
                dgv.Columns.Add("Price", "مبلغ");
                host.Controls.Add(dgv);

                // The dialog is created and shown directly instead of through a print, so its
                // controls can be edited before OK is pressed.
                frmGetPrintOption f = new frmGetPrintOption(host, dgv);
                f.Show();
                // dgvColumns has one row per grid column in grid order. Cells 0 to 3 are used
                // below as the printed flag, the title, the width and the sum.
                DataGridView cols = TestUtil.Find<DataGridView>(f, "dgvColumns");
                cols.Rows[0].Cells[0].Value = false;                // Code not printed
                cols.Rows[1].Cells[1].Value = "شرح";                // Title renamed
                cols.Rows[2].Cells[2].Value = 150;                  // Price width
                cols.Rows[2].Cells[3].Value = true;                 // Price summed
                TestUtil.Find<TextBox>(f, "txtReportTitle").Text = "فهرست";
                TestUtil.Find<TextBox>(f, "txtReportFooter").Text = "امضا";
                TestUtil.Find<Button>(f, "btnOK").PerformClick();
                Assert.Equal(frmGetPrintOption.WindowsState.Accepted, f.winState);

                PrintedOption saved = PrintManagment.GetPrintedOptions(PrintManagment.GetPrintOptionFileName(host, dgv, null));
                // The unprinted Code column is left out of listOptions, so Title and Price move to
                // positions 0 and 1. colIndex still records Price's grid index 2.
                Assert.Equal(new[] { "Title", "Price" }, saved.listOptions.Select(o => o.colName));
                Assert.Equal("شرح", saved.listOptions[0].title);
                Assert.Equal(2, saved.listOptions[1].colIndex);
                Assert.Equal(150, saved.listOptions[1].width);
                Assert.True(saved.listOptions[1].HasSum);
                Assert.Equal("فهرست", saved.reprotTitle);
                Assert.Equal("امضا", saved.reportFooter);

                // A second dialog for the same form and grid loads the saved options, so its rows
                // and title box show the earlier edits.
                frmGetPrintOption again = new frmGetPrintOption(host, dgv);
                again.Show();
                DataGridView cols2 = TestUtil.Find<DataGridView>(again, "dgvColumns");
                Assert.Equal(false, cols2.Rows[0].Cells[0].Value);
                Assert.Equal("شرح", cols2.Rows[1].Cells[1].Value);
                Assert.Equal(true, cols2.Rows[2].Cells[3].Value);
                Assert.Equal("فهرست", TestUtil.Find<TextBox>(again, "txtReportTitle").Text);
                TestUtil.Find<Button>(again, "btnCancel").PerformClick();
                Assert.Equal(frmGetPrintOption.WindowsState.Canceled, again.winState);
            }
        }

        [Fact]
        public void PrintFontsDialogSavesFontsAndPaperThatThePrintCodeReadsBack()
        {
            // Fonts and paper go to one file, and GetPaperSetting reads the paper back from that
            // same file.
            string fontsFile = PrintManagment.GetPrintFontsFileName();
            frmSetPrintFonts f = new frmSetPrintFonts(fontsFile);
            f.Show();
            ComboBox listText = TestUtil.Find<ComboBox>(f, "cmbFontListText");
            // The first family the combo offers is used for every role, so the test does not
            // depend on a particular font being installed.
            string family = listText.Items.Cast<string>().First();
            foreach (string name in new[] { "MainTitle", "ListTitle", "ListText", "Date", "Price", "Signer", "AllText" })
                TestUtil.Find<ComboBox>(f, "cmbFont" + name).SelectedItem = family;
            TestUtil.Find<NumberBox>(f, "fSizeListText").Value = 9;
            TestUtil.Find<CheckBox>(f, "isBoldListText").Checked = true;

            // the paper dialog: A5 landscape confirmed, then a change cancelled
            TestUtil.OnForm<frmSetPaperSize>(p =>
            {
                // The later assertion expects index 2 to be A5.
                p.cmbPaperSize.SelectedIndex = 2;
                p.rdoLandscape.Checked = true;
                p.marginTop.Value = 30;
                TestUtil.Find<Button>(p, "button1").PerformClick();
            });
            // button3 on the fonts form opens the paper dialog, so the OnForm handler above must
            // already be in place.
            TestUtil.Find<Button>(f, "button3").PerformClick();
            // The paper form comes back as the same instance, so OnShownAgain is used. Choosing
            // index 0 and pressing button2 must leave A5 landscape as it was saved.
            OnShownAgain<frmSetPaperSize>(p =>
            {
                p.cmbPaperSize.SelectedIndex = 0;
                TestUtil.Find<Button>(p, "button2").PerformClick();
            });
            TestUtil.Find<Button>(f, "button3").PerformClick();
            // button1 saves and closes with WinStates.Next. The PrintFontClass statics are then
            // asserted without any reload.
            TestUtil.Find<Button>(f, "button1").PerformClick();
            Assert.Equal(WinStates.Next, f.winState);

            Assert.Equal(family, PrintFontClass.fontListText.FontFamily.Name);
            Assert.Equal(9f, PrintFontClass.fontListText.Size);
            Assert.True(PrintFontClass.fontListText.Bold);
            PaperTypeClass paper = PrintManagment.GetPaperSetting(fontsFile);
            Assert.Equal(PageSizes.A5, paper.size);
            Assert.True(paper.IsLandscape);
            Assert.Equal(30, paper.MarginTop);
        }

        [Fact]
        public void ColumnWidthsThatScaleToNothingEndInTheCodesMessageAndPrintNothing()
        {
            using (Form host = new Form { Name = "frmNarrow" })
            {
                GridEX grid = new GridEX { Name = "dgvNarrow" };
                host.Controls.Add(grid);
                grid.SetDataBinding(Payments(3), "");
                // The Name width is 0, and so are the ID and Amount widths below. The total width
                // to scale from is therefore 0.
                PrintedOption po = Options(false, 0);
                po.listOptions[0].width = 0;
                po.listOptions[2].width = 0;
                Form shown = null;
                string message = null;
                EventHandler handler = null;
                handler = delegate
                {
                    // Any visible form is taken because the box is not a known form type. The
                    // assertion afterwards checks that it is not the preview.
                    shown = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                    if (shown == null) return;
                    Application.Idle -= handler;
                    // Mono's message box keeps its text in this field
                    message = (string)shown.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(shown);
                    shown.Close();
                };
                Application.Idle += handler;
                new PrintDataGridEX().print(grid, host, po, false);

                Assert.IsNotType<frmPrintDocument>(shown);
                // Comparing with a fresh exception's Message keeps the test independent of the
                // runtime's message language.
                Assert.Equal(new DivideByZeroException().Message, message);
                // No page image is written when the column scaling ends in that message.
                Assert.Empty(PageFiles());
            }
        }
    }
}
