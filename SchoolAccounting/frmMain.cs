/*
 * Main window of the program. It builds the menus, hosts work forms in a DockPanel, and shows the
 * current school, fiscal year and user in the status bar. On load it calls CheckSchool, and
 * CheckFiscalYear only if the school exists. Both check the saved currentOrgId and
 * currentFiscalYearId against the database and write the titles back to settings, and
 * RestoreBackup repeats the same sequence after replacing data. Several menu handlers query rows,
 * let the user choose one through Pick, and open an edit form for the chosen row's ID. winState is
 * decided in FormClosing, so the caller learns whether to exit with a backup.
 */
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
        /// <summary>
        /// Stays Cancel unless FormClosing lets the close go ahead.
        /// </summary>
        public int winState = (int)Common.ExitStates.Cancel;

        private MenuStrip menuStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblSchool;
        private ToolStripStatusLabel lblFiscalYear;
        private ToolStripStatusLabel lblUser;
        /// <summary>
        /// Host for docked work forms; CloseAllForms closes everything in its Contents.
        /// </summary>
        private DockPanel dockPanel;

        public frmMain()
        {
            InitializeComponent();
            // The user shown in the status bar is the Windows account name, not a login inside the
            // program.
            vars.username = Environment.UserName;
            lblUser.Text = "کاربر: " + vars.username;
            this.Text = vars.systemTitle;
        }

        /// <summary>
        /// Each menu item's Name is its key, and the "OtherProperty_" items carry a table name
        /// after that prefix, which mnuOtherProperty_Click reads back. Report items route through
        /// RunReport so a failing report shows a message. dockPanel is added before the status and
        /// menu strips so, by WinForms docking order, its Fill takes the space they leave.
        /// KeyPreview lets frmMain_KeyDown see keys before the focused control does.
        /// </summary>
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
            mnuSystem.DropDownItems.Add(MenuItem("CreateBackup", "ايجاد نسخه پشتيبان", new EventHandler(mnuCreateBackup_Click)));
            mnuSystem.DropDownItems.Add(MenuItem("RestoreBackup", "بازيابي نسخه پشتيبان", new EventHandler(mnuRestoreBackup_Click)));
            mnuSystem.DropDownItems.Add(MenuItem("SetBackupPath", "تعيين مسير پيش فرض نسخه پشتيبان", new EventHandler(mnuSetBackupPath_Click)));
            mnuSystem.DropDownItems.Add(MenuItem("PrintFonts", "قلمها و کاغذ چاپ", new EventHandler(mnuPrintFonts_Click)));
            mnuSystem.DropDownItems.Add(MenuItem("PrinterSetting", "تنظيمات چاپ", new EventHandler(mnuPrinterSetting_Click)));
            mnuSystem.DropDownItems.Add(new ToolStripSeparator());
            mnuSystem.DropDownItems.Add(MenuItem("Exit", "خروج", new EventHandler(mnuExit_Click)));
            this.menuStrip1.Items.Add(mnuSystem);

            ToolStripMenuItem mnuSchool = new ToolStripMenuItem("آموزشگاه");
            mnuSchool.DropDownItems.Add(MenuItem("GetOrgCertificate", "ثبت مجوز آموزشگاه", new EventHandler(mnuGetOrgCertificate_Click)));
            mnuSchool.DropDownItems.Add(MenuItem("GetBasicTables", "دريافت جداول پايه و تنظيمات", new EventHandler(mnuGetBasicTables_Click)));
            mnuSchool.DropDownItems.Add(MenuItem("GetDocs", "دريافت اسناد حسابداري", new EventHandler(mnuGetDocs_Click)));
            mnuSchool.DropDownItems.Add(MenuItem("RecieveProperties", "دريافت ليست اموال از پايگاه", new EventHandler(mnuRecieveProperties_Click)));
            ToolStripMenuItem mnuOtherProperty = new ToolStripMenuItem("مشخصات املاک و امتيازات");
            foreach (string[] t in new string[][] { new string[] { "estates", "ملک" }, new string[] { "waterGrants", "امتياز آب" },
                new string[] { "electricityGrants", "امتياز برق" }, new string[] { "gasGrants", "امتياز گاز" },
                new string[] { "phoneGrants", "امتياز تلفن" }, new string[] { "mobileGrants", "امتياز موبايل" } })
                mnuOtherProperty.DropDownItems.Add(MenuItem("OtherProperty_" + t[0], t[1], new EventHandler(mnuOtherProperty_Click)));
            mnuSchool.DropDownItems.Add(mnuOtherProperty);
            this.menuStrip1.Items.Add(mnuSchool);

            ToolStripMenuItem mnuAccounting = new ToolStripMenuItem("حسابداري");
            mnuAccounting.DropDownItems.Add(MenuItem("AccountingSetting", "تنظيمات حسابداري", new EventHandler(mnuAccountingSetting_Click)));
            mnuAccounting.DropDownItems.Add(MenuItem("Signers", "امضاء کنندگان", new EventHandler(mnuSigners_Click)));
            mnuAccounting.DropDownItems.Add(MenuItem("AcountingDocsList", "ليست اسناد", new EventHandler(mnuAcountingDocsList_Click)));
            mnuAccounting.DropDownItems.Add(MenuItem("AcountingDocsError", "اشکالات اسناد", new EventHandler(mnuAcountingDocsError_Click)));
            this.menuStrip1.Items.Add(mnuAccounting);

            ToolStripMenuItem mnuReports = new ToolStripMenuItem("گزارشات");
            mnuReports.DropDownItems.Add(MenuItem("DesignReaport", "طراحي گزارش", new EventHandler(mnuDesignReaport_Click)));
            mnuReports.DropDownItems.Add(MenuItem("MediumReport", "دفتر معين", delegate { RunReport(accounting.report.AccountingReports.PrintMedium); }));
            mnuReports.DropDownItems.Add(MenuItem("BankRemainReport", "مانده حسابهاي بانکي", delegate { RunReport(accounting.report.AccountingReports.PrintBankRemain); }));
            mnuReports.DropDownItems.Add(MenuItem("TankhahPaymentReport", "پرداختهاي تنخواه", delegate { RunReport(accounting.report.AccountingReports.PrintTankhahPayment); }));
            mnuReports.DropDownItems.Add(MenuItem("DebtorListReport", "ليست دانش آموزان بدهکار", delegate { RunReport(accounting.report.AccountingReports.PrintDebtorList); }));
            mnuReports.DropDownItems.Add(MenuItem("ChequeCertificateReport", "مجوز صدور چک", delegate { RunReport(accounting.report.AccountingReports.PrintChequeCertificate); }));
            mnuReports.DropDownItems.Add(MenuItem("SessionsReport", "صورتجلسه شوراي مالي", delegate { RunReport(accounting.report.AccountingReports.PrintSessions); }));
            this.menuStrip1.Items.Add(mnuReports);

            ToolStripMenuItem mnuStudents = new ToolStripMenuItem("دانش آموزان");
            mnuStudents.DropDownItems.Add(MenuItem("Students", "ليست و ثبت نام دانش آموزان", new EventHandler(mnuStudentsList_Click)));
            mnuStudents.DropDownItems.Add(MenuItem("LevelShahrie", "شهريه ثابت مقطع و پايه", new EventHandler(mnuLevelShahrie_Click)));
            mnuStudents.DropDownItems.Add(MenuItem("StudentGroupSetting", "گروه بندي دانش آموزان", new EventHandler(mnuStudentGroupSetting_Click)));
            mnuStudents.DropDownItems.Add(MenuItem("DebtorStudents", "دانش آموزان بدهکار", new EventHandler(mnuDebtorStudents_Click)));
            mnuStudents.DropDownItems.Add(MenuItem("StudentsDebtorDocs", "ثبت سند شهريه و تخفيف دانش آموزان", new EventHandler(mnuStudentsDebtorDocs_Click)));
            mnuStudents.DropDownItems.Add(MenuItem("StudentChequesReturnBack", "پس دادن چک دانش آموزان", new EventHandler(mnuStudentChequesReturnBack_Click)));
            this.menuStrip1.Items.Add(mnuStudents);
            mnuStudents.DropDownItems.Add(MenuItem("SendStudentsBillToWeb", "ارسال صورتحساب دانش آموزان به وب سايت", new EventHandler(mnuSendStudentsBillToWeb_Click)));

            ToolStripMenuItem mnuStaff = new ToolStripMenuItem("کارکنان");
            mnuStaff.DropDownItems.Add(MenuItem("Employees", "ليست پرسنل", new EventHandler(mnuEmployees_Click)));
            mnuStaff.DropDownItems.Add(MenuItem("EmployeeInsurance", "ليست بيمه ماهانه", new EventHandler(mnuEmployeeInsurance_Click)));
            mnuStaff.DropDownItems.Add(MenuItem("EmployeeMaliat", "ليست ماليات ماهانه", new EventHandler(mnuEmployeeMaliat_Click)));
            mnuStaff.DropDownItems.Add(MenuItem("EmployeeSalaryPayment", "پرداخت حقوق", new EventHandler(mnuEmployeeSalaryPayment_Click)));
            mnuStaff.DropDownItems.Add(MenuItem("EmployeeSalaryPayments", "پرداختهاي حقوق ثبت شده", new EventHandler(mnuEmployeeSalaryPayments_Click)));
            this.menuStrip1.Items.Add(mnuStaff);
            mnuStaff.DropDownItems.Add(MenuItem("SendEmployeesBillToWeb", "ارسال صورتحساب پرسنل به وب سايت", new EventHandler(mnuSendEmployeesBillToWeb_Click)));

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

        /// <summary>
        /// Setting Name to key is what lets handlers identify the clicked item by its Name.
        /// </summary>
        private ToolStripMenuItem MenuItem(string key, string title, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(title);
            item.Name = key;
            item.Click += click;
            return item;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Run once so the shared size values in vars are filled before any work form opens.
            frmMain_Resize(sender, e);
            string image = Properties.Settings.Default.BackgroundImagePath;
            // An empty setting or a missing file leaves the workspace without an image.
            if (!image.Equals("") && File.Exists(image))
                this.dockPanel.BackgroundImage = new Bitmap(image);
            // The fiscal year is checked only after the school is confirmed, since CheckFiscalYear
            // creates the year's row for currentOrgId.
            if (CheckSchool())
                CheckFiscalYear();
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            vars.mainFormWidth = this.Width;
            vars.mainFormHeight = this.Height;
            // Reset to 0 on every resize; only width, height and menu height are measured here.
            vars.tableLayoutWidth = 0;
            vars.toolBarHeight = this.menuStrip1.Height;
        }

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcut handling lives in frmInterface; this form only forwards the event.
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
                db.SetCondition("ID=@orgId");
                db.AddParameter("orgId", orgId);
                // The count and the Name read use the same query before Clear, so the title saved
                // to settings belongs to this ID.
                bool exist = db.GetCount() > 0;
                if (exist)
                {
                    Properties.Settings.Default.currentOrgTitle = db.GetString("Name");
                    Properties.Settings.Default.Save();
                }
                db.Clear();
                // A missing school leaves the status label with a notice and returns false, so the
                // caller skips the fiscal year check.
                if (!exist)
                {
                    lblSchool.Text = "آموزشگاهي انتخاب نشده است";
                    FarsiMSGBox.Show("آموزشگاه جاري در سيستم ثبت نشده است\nلطفا ابتدا مجوز آموزشگاه را ثبت نمائيد");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any database error also returns false, with the status text cleared.
                lblSchool.Text = "";
                FarsiMSGBox.Show("خطا در اتصال به پايگاه داده\n" + ex.Message);
                return false;
            }
            // For a saved title X and orgId 12 the label reads "آموزشگاه: X (12)", and the window
            // title gets " - X".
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
                // A null array means no fiscal years are defined; the saved ID is then left
                // untouched.
                if (FiscalYears.fiscalYears == null)
                {
                    lblFiscalYear.Text = "";
                    FarsiMSGBox.Show("هيچ سال مالي تعريف نشده است\nلطفا جداول پايه را دريافت نمائيد");
                    return false;
                }
                int fiscalYearId = Properties.Settings.Default.currentFiscalYearId;
                // A saved ID that is not among the loaded years gets replaced.
                if (!FiscalYears.existFiscalYear(fiscalYearId))
                {
                    long today = DateTimeManager.GetNowDateLong();
                    // Starts with the last year in the array and takes any year whose range
                    // includes today, bounds inclusive. If ranges overlap, the last matching year
                    // wins. If today lies in none, the last year is kept.
                    FiscalYearClass selected = FiscalYears.fiscalYears[FiscalYears.fiscalYears.Length - 1];
                    foreach (FiscalYearClass f in FiscalYears.fiscalYears)
                        if (today >= f.startDate && today <= f.endDate)
                            selected = f;
                    fiscalYearId = (int)selected.fiscalYearId;
                    Properties.Settings.Default.currentFiscalYearId = fiscalYearId;
                }
                // The title is re-read even when the ID did not change, so the label follows any
                // renamed year.
                Properties.Settings.Default.currentFiscalYearTitle = FiscalYears.getFiscalYearTitle(fiscalYearId);
                Properties.Settings.Default.Save();
                // Runs on every successful check to make sure the current org has a row for this
                // year.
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
            // The contents are copied into a list first because closing a form removes it from
            // dockPanel.Contents while the loop is running.
            foreach (IDockContent content in new System.Collections.Generic.List<IDockContent>(dockPanel.Contents))
                content.DockHandler.Close();
        }

        /// <summary>
        /// تعيين نوع آموزشگاه جاري: آموزشگاه مستقل يا مجتمع آموزشي (Org.IsMojtama)
        /// </summary>
        public void ShowSetSchoolType()
        {
            // Only an explicit Yes sets the flag; the default button is No.
            bool mojtama = FarsiMSGBox.Show("آيا آموزشگاه جاري يک مجتمع آموزشي است؟", "نوع آموزشگاه",
                FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) == DialogResult.Yes;
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=@orgId");
            db.AddParameter("orgId", Properties.Settings.Default.currentOrgId);
            // Updates only the current org's row, selected by the ID condition.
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
            // The exit prompt appears only when CheckExitFromSoftware is on. Any answer but Yes
            // cancels the close and leaves winState as it was.
            if (Properties.Settings.Default.CheckExitFromSoftware &&
                FarsiMSGBox.Show("آيا مي خواهيد از نرم افزار خارج شويد؟", "خروج",
                    FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.YES) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            // With CreateBackupAfterExit on, the caller is told to take a backup after exit.
            winState = (int)(Properties.Settings.Default.CreateBackupAfterExit ? Common.ExitStates.OkWithBackup : Common.ExitStates.OkOnly);
        }

        private void mnuGetOrgCertificate_Click(object sender, EventArgs e)
        {
            new Setting.frmGetOrgCertificate(this).Show(dockPanel);
        }

        private void mnuGetBasicTables_Click(object sender, EventArgs e)
        {
            new Setting.frmGetBasicTables(this).Show(dockPanel);
        }

        private void mnuGetDocs_Click(object sender, EventArgs e)
        {
            new Setting.frmGetDocs().Show(dockPanel);
        }

        private void mnuRecieveProperties_Click(object sender, EventArgs e)
        {
            new evlara.forms.frmRecieveProperties().Show(dockPanel);
        }

        /// <summary>
        /// ويرايش يک رديف از جدول املاک يا امتيازات آموزشگاه جاري (يا رديف جديد) با frmOtherPropertyEdit
        /// </summary>
        private void mnuOtherProperty_Click(object sender, EventArgs e)
        {
            // Recovers the table from the item Name, e.g. "OtherProperty_waterGrants" gives
            // "waterGrants".
            string table = ((ToolStripMenuItem)sender).Name.Substring("OtherProperty_".Length);
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition("SchoolId=@orgId");
            db.AddParameter("orgId", Properties.Settings.Default.currentOrgId);
            db.SetOrderBy("ID");
            // A null result is treated as no rows, so only the new-row choice appears.
            long[] ids = db.GetLongArray("ID") ?? new long[0];
            db.Clear();
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
            // Index 0 is the new-row entry, so a pick at index i > 0 maps to ids[i-1]. With ids
            // [7, 9], index 2 opens ID 9, and index 0 passes -1.
            items.Add("رديف جديد");
            foreach (long id in ids)
                items.Add(id);
            int index = Pick(((ToolStripMenuItem)sender).Text, items);
            if (index < 0)
                return;
            new frmOtherPropertyEdit(table, index == 0 ? -1 : ids[index - 1]).ShowDialog(this);
        }

        /// <summary>
        /// فهرست انتخاب يک رديف؛ شماره رديف انتخاب شده (از صفر) يا -1 اگر انتخاب نشود
        /// </summary>
        private int Pick(string title, System.Collections.Generic.List<object> items)
        {
            using (Form pick = new Form())
            {
                ListBox list = new ListBox();
                list.Dock = DockStyle.Fill;
                list.Items.AddRange(items.ToArray());
                // Preselecting the first entry means pressing OK without choosing returns 0.
                if (items.Count > 0)
                    list.SelectedIndex = 0;
                // A double-click closes the dialog with OK, the same as the button.
                list.DoubleClick += delegate { pick.DialogResult = DialogResult.OK; };
                Button ok = new Button();
                ok.Text = "تائيد";
                ok.Dock = DockStyle.Bottom;
                ok.DialogResult = DialogResult.OK;
                pick.Controls.Add(list);
                pick.Controls.Add(ok);
                pick.AcceptButton = ok;
                pick.Text = title;
                pick.RightToLeft = RightToLeft.Yes;
                pick.StartPosition = FormStartPosition.CenterParent;
                pick.ClientSize = new Size(480, 240);
                // Closing the dialog any other way returns -1; an empty list yields SelectedIndex
                // -1 even on OK.
                return pick.ShowDialog(this) == DialogResult.OK ? list.SelectedIndex : -1;
            }
        }

        /// <summary>
        /// پس دادن چک دانش آموز: چکهاي دريافتي سال مالي جاري (چک پس داده شده با تاريخ پس دادن) در فهرست انتخاب و فرم پس دادن براي چک انتخاب شده
        /// </summary>
        private void mnuStudentChequesReturnBack_Click(object sender, EventArgs e)
        {
            DBAccess db = commonFunction.getDB();
            // Takes cheques whose TakeDate lies within the current fiscal year, bounds inclusive.
            // The list order matches the row order, so a picked index is also a row index.
            db.SelectSql = "SELECT StudentCheques.ID, Student.FirstName, Student.LastName, StudentCheques.SerialNo, StudentCheques.Amount, StudentCheques.TakeDate, StudentCheques.ReturnBackDate"
                + " FROM Student INNER JOIN StudentCheques ON Student.ID = StudentCheques.StudentId"
                + " WHERE (StudentCheques.TakeDate>=@startDate)AND(StudentCheques.TakeDate<=@endDate)"
                + " ORDER BY StudentCheques.TakeDate, StudentCheques.ID";
            db.AddParameter("startDate", FiscalYears.getFiscalYearStartDate(Properties.Settings.Default.currentFiscalYearId));
            db.AddParameter("endDate", FiscalYears.getFiscalYearEndDate(Properties.Settings.Default.currentFiscalYearId));
            System.Data.DataTable cheques = db.GetDataSet().Tables[0];
            db.Clear();
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
            foreach (System.Data.DataRow r in cheques.Rows)
                items.Add(r["FirstName"] + " " + r["LastName"] + " - " + r["SerialNo"] + " - " + commonFunction.changeToCurencyText(r["Amount"].ToString()) + " ريال - " + DateTimeManager.ChangeDate(Convert.ToInt64(r["TakeDate"]))
                    + (r["ReturnBackDate"].ToString().Equals("") ? "" : " - پس داده شده " + DateTimeManager.ChangeDate(Convert.ToInt64(r["ReturnBackDate"]))));
            int index = Pick(((ToolStripMenuItem)sender).Text, items);
            if (index < 0)
                return;
            // No header entry is added, so the index maps straight to cheques.Rows.
            new StudentTeacherManagment.frmStudentChequesReturnBack(Convert.ToInt64(cheques.Rows[index]["ID"])).Show(dockPanel);
        }

        private void mnuAccountingSetting_Click(object sender, EventArgs e)
        {
            new frmSetting().Show(this.dockPanel);
        }

        private void mnuSigners_Click(object sender, EventArgs e)
        {
            new frmSigners(Properties.Settings.Default.currentOrgId).Show(this.dockPanel);
        }

        private void mnuAcountingDocsList_Click(object sender, EventArgs e)
        {
            // Accounts are loaded on first use only; an already loaded list is reused.
            if (Accounts.accounts == null)
                Accounts.loadAccounts(Properties.Settings.Default.currentOrgId);
            new evlara.forms.frmSearchDoc().Show(this.dockPanel);
        }

        private void mnuAcountingDocsError_Click(object sender, EventArgs e)
        {
            errorDetail[] errors = new CheckErrors().getErrors();
            // A null result means no errors, and a message is shown instead of the list.
            if (errors == null)
                FarsiMSGBox.Show("در اسناد سال مالي جاري اشکالي يافت نشد");
            else
                new evlara.forms.frmCheckErrors(errors).ShowDialog();
        }

        private void mnuCreateBackup_Click(object sender, EventArgs e)
        {
            try
            {
                string backupFile = new frmInterface().CreateFullBackup();
                // An empty path from CreateFullBackup skips the success message.
                if (!backupFile.Equals(""))
                    FarsiMSGBox.Show("نسخه پشتيبان با موفقيت ايجاد گرديد\n" + backupFile);
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show(ex.Message);
            }
        }

        private void mnuRestoreBackup_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.zip|*.zip";
            // The dialog opens in the folder saved by mnuSetBackupPath_Click.
            dlg.InitialDirectory = Properties.Settings.Default.BackupPath;
            if (dlg.ShowDialog() == DialogResult.OK)
                RestoreBackup(dlg.FileName);
        }

        /// <summary>
        /// بازيابي يک فايل پشتيبان کامل: فايل بررسي مي شود، پس از تاييد کاربر اطلاعات آن جايگزين مي شود
        /// و فرمهاي باز بسته و تنظيمات، سرفصلها و آموزشگاه دوباره خوانده مي شوند
        /// </summary>
        public void RestoreBackup(string fileName)
        {
            BackupManager backupManager = new BackupManager();
            // The file is checked before the user is asked, so an invalid file never closes any
            // forms.
            if (!backupManager.CheckFullBackupFile(fileName))
            {
                FarsiMSGBox.Show(backupManager.errorTitle);
                return;
            }
            if (FarsiMSGBox.Show("اطلاعات سال مالي فايل پشتيبان جايگزين اطلاعات موجود مي شود\nآيا مطمئن هستيد؟", "بازيابي نسخه پشتيبان",
                FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes)
                return;
            // Open forms are closed before the data is replaced so none keeps showing data the
            // restore overwrites.
            CloseAllForms();
            try
            {
                if (!backupManager.RestorFullBackup(fileName))
                {
                    FarsiMSGBox.Show(backupManager.errorTitle);
                    return;
                }
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show("خطا در بازيابي نسخه پشتيبان\n" + ex.Message);
                return;
            }
            // After a restore, settings are saved, accounts and accounting settings are reloaded,
            // and the school and fiscal year checks run again as on startup.
            Properties.Settings.Default.Save();
            Accounts.loadAccounts(Properties.Settings.Default.currentOrgId);
            frmSetting.LoadSetting();
            if (CheckSchool())
                CheckFiscalYear();
            FarsiMSGBox.Show("نسخه پشتيبان با موفقيت بازيابي گرديد");
        }

        private void mnuSetBackupPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            // The dialog opens at the current BackupPath, and the new path is saved only on OK.
            dlg.SelectedPath = Properties.Settings.Default.BackupPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.BackupPath = dlg.SelectedPath;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// اجراي يک گزارش حسابداري از منوي گزارشات؛ خطاي آن با پيام نمايش داده مي شود
        /// </summary>
        private void RunReport(Action report)
        {
            try
            {
                // Any exception from a report is caught here and shown as a message, so the menu
                // keeps working.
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

        private void mnuDesignReaport_Click(object sender, EventArgs e)
        {
            new ReaportGenerator.frmDesignReaport().ShowDialog();
        }

        private void mnuStudentsList_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmStudents().Show(dockPanel);
        }

        private void mnuLevelShahrie_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmLevelShahrie().Show(dockPanel);
        }

        private void mnuStudentGroupSetting_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmStudentGroupSetting().Show(dockPanel);
        }

        private void mnuDebtorStudents_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmDebtorStudents().Show(dockPanel);
        }

        /// <summary>
        /// سند شهريه و تخفيف دانش آموزان تا امروز (فقط تفاوت با اسناد قبلي ثبت مي شود)
        /// </summary>
        private void mnuStudentsDebtorDocs_Click(object sender, EventArgs e)
        {
            // The result is the number of documents created up to today; 0 selects the "nothing
            // unregistered" message.
            int count = ((StudentTeacherManagment.SchoolDocWorker)StudentTeacherManagment.STVariables.docWorker).CreateStudentsDebtorDocs(DateTimeManager.GetNowDateLong());
            FarsiMSGBox.Show(count > 0 ? count + " سند ثبت گرديد" : "شهريه و تخفيف ثبت نشده اي وجود ندارد");
        }

        private void mnuSendStudentsBillToWeb_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmSendStudentsBillToWeb().Show(dockPanel);
        }

        private void mnuSendEmployeesBillToWeb_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmSendEmployeesBillToWeb().Show(dockPanel);
        }

        private void mnuEmployees_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmEmployees().Show(dockPanel);
        }

        private void mnuEmployeeInsurance_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmEmployeeInsurance().Show(dockPanel);
        }

        private void mnuEmployeeMaliat_Click(object sender, EventArgs e)
        {
            new StudentTeacherManagment.frmEmployeeMaliat().Show(dockPanel);
        }

        private void mnuEmployeeSalaryPayment_Click(object sender, EventArgs e)
        {
            // -1 is passed as the ID, the same value mnuOtherProperty_Click uses for a new row.
            new StudentTeacherManagment.frmEmployeeSalaryPaymentEdit(-1).Show(dockPanel);
        }

        /// <summary>
        /// پرداختهاي حقوق ثبت شده سال مالي جاري در فهرست انتخاب و فرم پرداخت حقوق براي پرداخت انتخاب شده
        /// </summary>
        private void mnuEmployeeSalaryPayments_Click(object sender, EventArgs e)
        {
            DBAccess db = commonFunction.getDB();
            // Total sums the payment's employee amounts in a subquery; a payment with no employee
            // rows gets NULL.
            db.SelectSql = "SELECT ID, PayDate, MonthNo, (SELECT SUM(Amount) FROM EmployeeSalaryEmployees WHERE EmployeeSalaryPaymentedId=EmployeeSalaryPaymented.ID) AS Total"
                + " FROM EmployeeSalaryPaymented WHERE FiscalYearId=@fiscalYearId ORDER BY PayDate, ID";
            db.AddParameter("fiscalYearId", Properties.Settings.Default.currentFiscalYearId);
            System.Data.DataTable payments = db.GetDataSet().Tables[0];
            db.Clear();
            System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
            foreach (System.Data.DataRow r in payments.Rows)
                items.Add(DateTimeManager.ChangeDate(Convert.ToInt64(r["PayDate"])) + " - ماه " + r["MonthNo"] + " - " + commonFunction.changeToCurencyText(r["Total"].ToString()) + " ريال");
            int index = Pick(((ToolStripMenuItem)sender).Text, items);
            if (index < 0)
                return;
            // Items were added in row order, so the picked index selects the same payment row.
            new StudentTeacherManagment.frmEmployeeSalaryPaymentEdit(Convert.ToInt64(payments.Rows[index]["ID"])).Show(dockPanel);
        }

        private void mnuPrinterSetting_Click(object sender, EventArgs e)
        {
            new frmPrinterSetting().ShowDialog();
        }
    }
}
