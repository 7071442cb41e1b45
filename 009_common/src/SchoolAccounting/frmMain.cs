using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AccountingEngin;
using common;
using WeifenLuo.WinFormsUI.Docking;

namespace SchoolAccounting
{
    /// <summary>
    /// فرم اصلي برنامه: منوي کارها، محل نمايش فرمهاي کاري (DockPanel) و نوار وضعيت آموزشگاه و سال مالي.
    /// winState پس از بسته شدن، نحوه خروج (Common.ExitStates) را نگه مي دارد.
    /// </summary>
    public class frmMain : Form
    {
        public int winState = (int)Common.ExitStates.Cancel;

        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblSchool;
        private ToolStripStatusLabel lblFiscalYear;
        private ToolStripStatusLabel lblUser;
        private DockPanel dockPanel;

        public frmMain()
        {
            InitializeComponent();
            vars.username = Environment.UserName;
            lblUser.Text = "کاربر: " + vars.username;
            this.Text = vars.systemTitle;
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.statusStrip1 = new StatusStrip();
            this.lblSchool = new ToolStripStatusLabel();
            this.lblFiscalYear = new ToolStripStatusLabel();
            this.lblUser = new ToolStripStatusLabel();
            this.dockPanel = new DockPanel();

            ToolStripMenuItem mnuSystem = new ToolStripMenuItem("سيستم");
            mnuSystem.DropDownItems.Add(MenuItem("ViewEvents", "مشاهده وقايع صورت گرفته", new EventHandler(mnuViewEvents_Click)));
            mnuSystem.DropDownItems.Add(MenuItem("PrintFonts", "قلمها و کاغذ چاپ", new EventHandler(mnuPrintFonts_Click)));
            mnuSystem.DropDownItems.Add(new ToolStripSeparator());
            mnuSystem.DropDownItems.Add(MenuItem("Exit", "خروج", new EventHandler(mnuExit_Click)));
            this.menuStrip1.Items.Add(mnuSystem);

            ToolStripMenuItem mnuSchool = new ToolStripMenuItem("آموزشگاه");
            this.menuStrip1.Items.Add(mnuSchool);

            ToolStripMenuItem mnuAccounting = new ToolStripMenuItem("حسابداري");
            this.menuStrip1.Items.Add(mnuAccounting);

            ToolStripMenuItem mnuReports = new ToolStripMenuItem("گزارشات");
            mnuReports.DropDownItems.Add(MenuItem("MediumReport", "دفتر معين", delegate { RunReport(accounting.report.AccountingReports.PrintMedium); }));
            mnuReports.DropDownItems.Add(MenuItem("BankRemainReport", "مانده حسابهاي بانکي", delegate { RunReport(accounting.report.AccountingReports.PrintBankRemain); }));
            mnuReports.DropDownItems.Add(MenuItem("TankhahPaymentReport", "پرداختهاي تنخواه", delegate { RunReport(accounting.report.AccountingReports.PrintTankhahPayment); }));
            mnuReports.DropDownItems.Add(MenuItem("DebtorListReport", "ليست دانش آموزان بدهکار", delegate { RunReport(accounting.report.AccountingReports.PrintDebtorList); }));
            mnuReports.DropDownItems.Add(MenuItem("ChequeCertificateReport", "مجوز صدور چک", delegate { RunReport(accounting.report.AccountingReports.PrintChequeCertificate); }));
            mnuReports.DropDownItems.Add(MenuItem("SessionsReport", "صورتجلسه شوراي مالي", delegate { RunReport(accounting.report.AccountingReports.PrintSessions); }));
            this.menuStrip1.Items.Add(mnuReports);

            ToolStripMenuItem mnuStudents = new ToolStripMenuItem("دانش آموزان");
            this.menuStrip1.Items.Add(mnuStudents);

            ToolStripMenuItem mnuStaff = new ToolStripMenuItem("کارکنان");
            this.menuStrip1.Items.Add(mnuStaff);

            this.lblSchool.Spring = true;
            this.lblSchool.TextAlign = ContentAlignment.MiddleRight;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lblSchool, this.lblFiscalYear, this.lblUser });

            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            this.dockPanel.Theme = new VS2005Theme();
            this.dockPanel.BackColor = SystemColors.AppWorkspace;

            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(1000, 700);
            this.WindowState = FormWindowState.Maximized;
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.Load += new EventHandler(frmMain_Load);
            this.Resize += new EventHandler(frmMain_Resize);
            this.FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
            this.KeyDown += new KeyEventHandler(frmMain_KeyDown);
        }

        private ToolStripMenuItem MenuItem(string key, string title, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(title);
            item.Name = key;
            item.Click += click;
            return item;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            frmMain_Resize(sender, e);
            string image = Properties.Settings.Default.BackgroundImagePath;
            if (!image.Equals("") && File.Exists(image))
                this.dockPanel.BackgroundImage = new Bitmap(image);
            if (CheckSchool())
                CheckFiscalYear();
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            vars.mainFormWidth = this.Width;
            vars.mainFormHeight = this.Height;
            vars.tableLayoutWidth = 0;
            vars.toolBarHeight = this.menuStrip1.Height;
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            frmInterface.HandleKeyDown(this, sender, e);
        }

        /// <summary>
        /// آموزشگاه جاري (currentOrgId) بايد در جدول Org ثبت شده باشد؛ نام آن در تنظيمات و نوار وضعيت مي نشيند
        /// </summary>
        public bool CheckSchool()
        {
            long orgId = Properties.Settings.Default.currentOrgId;
            try
            {
                DBAccess db = commonFunction.getDB("Org");
                db.SetCondition("ID=" + orgId);
                bool exist = db.GetCount() > 0;
                if (exist)
                {
                    Properties.Settings.Default.currentOrgTitle = db.GetString("Name");
                    Properties.Settings.Default.Save();
                }
                db.Clear();
                if (!exist)
                {
                    lblSchool.Text = "آموزشگاهي انتخاب نشده است";
                    FarsiMSGBox.Show("آموزشگاه جاري در سيستم ثبت نشده است\nلطفا ابتدا مجوز آموزشگاه را ثبت نمائيد");
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblSchool.Text = "";
                FarsiMSGBox.Show("خطا در اتصال به پايگاه داده\n" + ex.Message);
                return false;
            }
            lblSchool.Text = "آموزشگاه: " + Properties.Settings.Default.currentOrgTitle + " (" + orgId + ")";
            this.Text = vars.systemTitle + " - " + Properties.Settings.Default.currentOrgTitle;
            return true;
        }

        /// <summary>
        /// سال مالي جاري بايد تعريف شده باشد؛ اگر نباشد سال مالي شامل تاريخ امروز (يا آخرين سال) انتخاب مي شود
        /// و رديف آن براي آموزشگاه جاري ساخته مي شود
        /// </summary>
        public bool CheckFiscalYear()
        {
            try
            {
                FiscalYears.loadFiscalYears();
                if (FiscalYears.fiscalYears == null)
                {
                    lblFiscalYear.Text = "";
                    FarsiMSGBox.Show("هيچ سال مالي تعريف نشده است\nلطفا جداول پايه را دريافت نمائيد");
                    return false;
                }
                int fiscalYearId = Properties.Settings.Default.currentFiscalYearId;
                if (!FiscalYears.existFiscalYear(fiscalYearId))
                {
                    long today = DateTimeManager.GetNowDateLong();
                    FiscalYearClass selected = FiscalYears.fiscalYears[FiscalYears.fiscalYears.Length - 1];
                    foreach (FiscalYearClass f in FiscalYears.fiscalYears)
                        if (today >= f.startDate && today <= f.endDate)
                            selected = f;
                    fiscalYearId = (int)selected.fiscalYearId;
                    Properties.Settings.Default.currentFiscalYearId = fiscalYearId;
                }
                Properties.Settings.Default.currentFiscalYearTitle = FiscalYears.getFiscalYearTitle(fiscalYearId);
                Properties.Settings.Default.Save();
                FiscalYears.createFiscalYearForOrg(Properties.Settings.Default.currentOrgId, fiscalYearId);
                lblFiscalYear.Text = "سال مالي: " + Properties.Settings.Default.currentFiscalYearTitle;
                return true;
            }
            catch (Exception ex)
            {
                lblFiscalYear.Text = "";
                FarsiMSGBox.Show("خطا در خواندن سال مالي\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// بستن همه فرمهاي باز در محل نمايش فرمها
        /// </summary>
        public void CloseAllForms()
        {
            foreach (IDockContent content in new System.Collections.Generic.List<IDockContent>(dockPanel.Contents))
                content.DockHandler.Close();
        }

        /// <summary>
        /// تعيين نوع آموزشگاه جاري: آموزشگاه مستقل يا مجتمع آموزشي (Org.IsMojtama)
        /// </summary>
        public void ShowSetSchoolType()
        {
            bool mojtama = FarsiMSGBox.Show("آيا آموزشگاه جاري يک مجتمع آموزشي است؟", "نوع آموزشگاه",
                FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) == DialogResult.Yes;
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=" + Properties.Settings.Default.currentOrgId);
            db.AddBoolean("IsMojtama", mojtama);
            db.Update();
            db.Clear();
        }

        private void mnuViewEvents_Click(object sender, EventArgs e)
        {
            EventsLogManager.ShowEventsLog();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Properties.Settings.Default.CheckExitFromSoftware &&
                FarsiMSGBox.Show("آيا مي خواهيد از نرم افزار خارج شويد؟", "خروج",
                    FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.YES) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            winState = (int)(Properties.Settings.Default.CreateBackupAfterExit ? Common.ExitStates.OkWithBackup : Common.ExitStates.OkOnly);
        }

        /// <summary>
        /// اجراي يک گزارش حسابداري از منوي گزارشات؛ خطاي آن با پيام نمايش داده مي شود
        /// </summary>
        private void RunReport(Action report)
        {
            try
            {
                report();
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show("خطا در تهيه گزارش\n" + ex.Message);
            }
        }

        private void mnuPrintFonts_Click(object sender, EventArgs e)
        {
            new frmSetPrintFonts(PrintManagment.GetPrintFontsFileName()).ShowDialog();
        }
    }
}
