/*
 * Previews a folder of page images one at a time and prints them all. The constructor lists the
 * files in ordinal name order, selects the paper from the given type and shows the first page.
 * Next and Previous move pageIndex through ShowPage. Print prepares a PrintDocument for the
 * configured printer and the chosen paper, and pd_PrintPage draws one file per printed page,
 * counting with printIndex.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// پيش نمايش صفحات چاپي (فايلهاي تصوير پوشه pagesFolder، به ترتيب نام) يکي يکي، و چاپ آنها
    /// روي چاپگر انتخاب شده در تنظيمات (PrintSetting.PrinterName) با کاغذ cmbPaper
    /// </summary>
    public class frmPrintDocument : Form
    {
        public ComboBox cmbPaper;
        private Button btnPrint;
        private Button btnPrevious;
        private Button btnNext;
        private Label lblPage;
        private Panel pnlPage;
        private PictureBox picPage;
        private string[] pages;
        private int pageIndex;
        private int printIndex;
        private PaperTypeClass paper;

        public frmPrintDocument(string pagesFolder, PaperTypeClass paper)
        {
            InitializeComponent();
            this.paper = paper;
            pages = Directory.GetFiles(pagesFolder);
            // Ordinal order compares character codes, so "page10" sorts before "page2"; pages keep
            // numeric order only with zero-padded names.
            Array.Sort(pages, StringComparer.Ordinal);
            // The paper enum value minus one picks the combo item, so a value of 2 selects index
            // 1, "A4"; btnPrint adds the one back.
            cmbPaper.SelectedIndex = (int)paper.size - 1;
            ShowPage(0);
        }

        public int PageCount
        {
            get { return pages.Length; }
        }

        /// <summary>خواندن تصوير از راه حافظه، تا فايل باز نماند</summary>
        private static Image LoadPage(string file)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
        }

        private void ShowPage(int index)
        {
            // With an empty folder, all buttons are disabled, so navigation and printing never
            // index into the empty array.
            if (pages.Length == 0)
            {
                lblPage.Text = "صفحه اي براي نمايش وجود ندارد";
                btnNext.Enabled = btnPrevious.Enabled = btnPrint.Enabled = false;
                return;
            }
            pageIndex = index;
            // The old image is disposed only after the new one is assigned, so the box never holds
            // a disposed image.
            Image old = picPage.Image;
            picPage.Image = LoadPage(pages[index]);
            if (old != null)
                old.Dispose();
            lblPage.Text = "صفحه " + PrintManagment.GetFarsiText((index + 1).ToString()) + " از " + PrintManagment.GetFarsiText(pages.Length.ToString());
            btnPrevious.Enabled = index > 0;
            btnNext.Enabled = index < pages.Length - 1;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowPage(pageIndex + 1);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            ShowPage(pageIndex - 1);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    FarsiMSGBox.Show("هيچ چاپگري انتخاب نشده است(يا نصب نشده است)");
                    return;
                }
                PrintDocument pd = new PrintDocument();
                // An empty configured name leaves the system's default printer in place.
                if (!PrintSetting.PrinterName.Equals(""))
                    pd.PrinterSettings.PrinterName = PrintSetting.PrinterName;
                if (!pd.PrinterSettings.IsValid)
                {
                    FarsiMSGBox.Show("هيچ چاپگري انتخاب نشده است(يا نصب نشده است)");
                    return;
                }
                // Only the size kind comes from the combo. Width, height and orientation are kept
                // from the constructor's paper, and the margins are zero.
                PaperTypeClass size = new PaperTypeClass((PageSizes)(cmbPaper.SelectedIndex + 1), paper.Width, paper.Height,
                    paper.IsLandscape, 0, 0, 0, 0);
                PrintManagment.SetDocumntSize(pd, size);
                printIndex = 0;
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show(ex.Message);
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Image img = LoadPage(pages[printIndex]))
                e.Graphics.DrawImage(img, e.PageBounds);
            printIndex++;
            // PrintPage fires once per page. For example, three files give three calls with
            // printIndex at 1, 2 and 3, and HasMorePages is false on the last.
            e.HasMorePages = printIndex < pages.Length;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (picPage.Image != null)
                picPage.Image.Dispose();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            Panel pnlTools = new Panel();
            this.cmbPaper = new ComboBox();
            this.btnPrint = new Button();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.lblPage = new Label();
            this.pnlPage = new Panel();
            this.picPage = new PictureBox();

            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "چاپ";
            this.btnPrint.Image = PrintingManager.Properties.Resources.printer1;
            this.btnPrint.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPrint.SetBounds(8, 6, 80, 28);
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.cmbPaper.Name = "cmbPaper";
            this.cmbPaper.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaper.Items.AddRange(new object[] { "A3", "A4", "A5", "سفارشي" });
            this.cmbPaper.SetBounds(96, 9, 90, 24);
            this.btnNext.Name = "btnNext";
            this.btnNext.Image = PrintingManager.Properties.Resources.forward;
            this.btnNext.Text = "بعدي";
            this.btnNext.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNext.SetBounds(200, 6, 80, 28);
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Image = PrintingManager.Properties.Resources.back2;
            this.btnPrevious.Text = "قبلي";
            this.btnPrevious.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPrevious.SetBounds(288, 6, 80, 28);
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.lblPage.Name = "lblPage";
            this.lblPage.SetBounds(376, 11, 200, 20);
            pnlTools.Dock = DockStyle.Top;
            pnlTools.Height = 40;
            pnlTools.Controls.AddRange(new Control[] { btnPrint, cmbPaper, btnNext, btnPrevious, lblPage });

            this.picPage.Name = "picPage";
            this.picPage.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPage.Dock = DockStyle.Fill;
            this.pnlPage.Dock = DockStyle.Fill;
            this.pnlPage.BackColor = Color.Gray;
            this.pnlPage.Controls.Add(this.picPage);

            this.Controls.Add(this.pnlPage);
            this.Controls.Add(pnlTools);
            this.ClientSize = new Size(900, 700);
            this.Name = "frmPrintDocument";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "پيش نمايش چاپ";
            this.WindowState = FormWindowState.Maximized;
        }
    }
}
