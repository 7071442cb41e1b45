/*
 * Lets the user view and edit application settings held in two stores: user-scoped values in
 * SchoolAccounting.Properties.Settings.Default (row counts, document sort base, proxy details,
 * exit options) and account ids kept through a DBAccess bound to "Setting". The constructor fills
 * the controls through loadData, which also fills every account SearchBox from the database.
 * Saving, from the OK button or Ctrl+S, validates the numeric fields, writes the account ids and
 * then the user settings, and calls the static LoadSetting. LoadSetting refreshes the shared vars,
 * common.Variables, Accounts and STVariables fields, and it can also be called without an instance
 * of the form.
 */
using System;
using System.Windows.Forms;

using common;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;


namespace AccountingEngin
{
    public partial class frmSetting : DockContent
    {
        public frmSetting()
        {
            // InitializeComponent must run first, because loadData writes into the controls it
            // creates.
            InitializeComponent();
            loadData();
        }

        /// <summary>
        /// Copies the stored settings into the controls; the account boxes are filled from the
        /// database by LoadAcconts.
        /// </summary>
        void loadData()
        {
            DailyBookMaxRow.Text = SchoolAccounting.Properties.Settings.Default.DailyBookMaxRow.ToString();
            GeneralBookMaxRow.Text = SchoolAccounting.Properties.Settings.Default.GeneralBookMaxRow.ToString();
            DocMaxRowsCount.Text = SchoolAccounting.Properties.Settings.Default.DocMaxRowsCount.ToString();
            // DocSortBase is stored 1-based and the combo index is 0-based, so a stored 2 selects
            // the second item (index 1); a stored 0 gives -1, which leaves nothing selected.
            cmbDocSort.SelectedIndex = SchoolAccounting.Properties.Settings.Default.DocSortBase - 1;
            LoadAcconts();
            
            // Setting Checked raises CheckedChanged when the value changes, so a stored true
            // enables the proxy fields through UseProxyServer_CheckedChanged; a stored false
            // leaves them disabled as the designer created them.
            UseProxyServer.Checked = SchoolAccounting.Properties.Settings.Default.UseProxyServer;
            ProxyPassword.Text = SchoolAccounting.Properties.Settings.Default.ProxyPassword;
            ProxyUser.Text = SchoolAccounting.Properties.Settings.Default.ProxyUser;
            ProxyServer.Text = SchoolAccounting.Properties.Settings.Default.ProxyServer;
            // The setting is an int while NumberBox.Value takes a long, hence the widening cast.
            ProxyPort.Value = (long) SchoolAccounting.Properties.Settings.Default.ProxyPort;

            this.chkCheckExitFromSystem.Checked = SchoolAccounting.Properties.Settings.Default.CheckExitFromSoftware;
            this.chkCreateBackupAfterExit.Checked = SchoolAccounting.Properties.Settings.Default.CreateBackupAfterExit;
        }
        /// <summary>
        /// Each SearchBox is filled from the database using a search setting supplied by Accounts,
        /// then preselects the stored id only when that id is positive; zero or -1 leaves the box
        /// without a chosen account. The ids come from the static Accounts fields, so the boxes
        /// show whatever LoadSetting last loaded. The insurance and payroll boxes both use
        /// GetCostSearchSetting, so they offer the same list.
        /// </summary>
        private void LoadAcconts()
        {
            #region 
            cmbAsnadDaryaftani.FillFromDb(commonFunction.getDB(), Accounts.GetAsnadDaryaftaniAccountSearchSetting());
            if (Accounts.AsnadDayaftaniAccountId > 0)
                cmbAsnadDaryaftani.SelectedValue  = Accounts.AsnadDayaftaniAccountId;
            cmbBankAccount.FillFromDb(commonFunction.getDB(), Accounts.GetBankAccountSearchSetting());
            if (Accounts.ProductSallDefaultBankAccountId > 0)
                cmbBankAccount.SelectedValue = Accounts.ProductSallDefaultBankAccountId;
            cmbBedehkaran.FillFromDb(commonFunction.getDB(), Accounts.GetBedehkaranAccountSearchSetting());
            if (Accounts.BedehkaranAccountId > 0)
                cmbBedehkaran.SelectedValue = Accounts.BedehkaranAccountId;
            cmbBestankaran.FillFromDb(commonFunction.getDB(), Accounts.GetBestankaranAccountSearchSetting());
            if (Accounts.BestankaranAccountId > 0)
                cmbBestankaran.SelectedValue = Accounts.BestankaranAccountId;
            cmbSandoogh.FillFromDb(commonFunction.getDB(), Accounts.GetSandooghAccountSearchSetting());
            if (Accounts.SandooghAccountId > 0)
                cmbSandoogh.SelectedValue = Accounts.SandooghAccountId;
            cmbShahrie.FillFromDb(commonFunction.getDB(), Accounts.GetDaramadAccountSearchSetting());
            if (Accounts.DaramadShahrieAccountId > 0)
                cmbShahrie.SelectedValue = Accounts.DaramadShahrieAccountId;
            cmbTakhfif.FillFromDb(commonFunction.getDB(), Accounts.GetTakhfifAccountSearchSetting());
            if (Accounts.TakhfifAccountId > 0)
                cmbTakhfif.SelectedValue = Accounts.TakhfifAccountId;
            cmbInsuranceAccountId.FillFromDb(commonFunction.getDB(), Accounts.GetCostSearchSetting());
            if (Accounts.InsuranceAccountId > 0)
                cmbInsuranceAccountId.SelectedValue = Accounts.InsuranceAccountId;
            cmbInsurancePardakhtaniAccountId.FillFromDb(commonFunction.getDB(), Accounts.GetInsurancePaymentedSearchSetting());
            if (Accounts.InsurancePardakhtaniAccountId > 0)
                cmbInsurancePardakhtaniAccountId.SelectedValue = Accounts.InsurancePardakhtaniAccountId;
            cmbHoghoghAccountId.FillFromDb(commonFunction.getDB(), Accounts.GetCostSearchSetting());
            if (Accounts.HoghoghAccountId > 0)
                cmbHoghoghAccountId.SelectedValue = Accounts.HoghoghAccountId;
            
            #endregion
        }

        /// <summary>
        /// Validation passes only if CheckSpecifics passes.
        /// </summary>
        bool isDataEntryValid()
        {
            if (!CheckSpecifics())
                return false;

            return true;
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure, focusing that control
        /// and showing its message before returning false.
        /// </summary>
        bool CheckSpecifics()
        {
            // Whitespace-only input counts as empty because the text is trimmed first.
            if (DailyBookMaxRow.Text.Trim().Equals(""))
            {
                DailyBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر روزنامه را وارد كنيد");
                return false;
            }
            try
            {
                // The parsed value is discarded; the call only tests the text. Convert.ToInt16
                // accepts -32768 to 32767, so "abc" (FormatException) and "40000"
                // (OverflowException) both fall into the catch.
                Convert.ToInt16(DailyBookMaxRow.Text.Trim());
            }
            catch (Exception)
            {
                DailyBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر روزنامه را بصورت عددي صحيح وارد كنيد");
                return false;
            }
            // Parses again to require a positive count: "0" and "-5" are rejected here, while "30"
            // passes.
            if (Convert.ToInt16(DailyBookMaxRow.Text.Trim()) <= 0)
            {
                DailyBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر روزنامه را بصورت عددي بزرگتر از 0 وارد كنيد");
                return false;
            }
            if (GeneralBookMaxRow.Text.Trim().Equals(""))
            {
                GeneralBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر کل و معين را وارد كنيد");
                return false;
            }
            try
            {
                Convert.ToInt16(GeneralBookMaxRow.Text.Trim());
            }
            catch (Exception)
            {
                GeneralBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر کل و معين را بصورت عددي صحيح وارد كنيد");
                return false;
            }
            if (Convert.ToInt16(GeneralBookMaxRow.Text.Trim()) <= 0)
            {
                GeneralBookMaxRow.Focus();
                FarsiMSGBox.Show("تعداد رديف ها در دفتر کل و معين را بصورت عددي بزرگتر از 0 وارد كنيد");
                return false;
            }

            int docMaxRowsCount;
            // This field uses int.TryParse instead, so empty text and non-numeric text both end up
            // in this branch with one message.
            if (!int.TryParse(DocMaxRowsCount.Text.Trim(), out docMaxRowsCount))
            {
                DocMaxRowsCount.Focus();
                FarsiMSGBox.Show("تعداد رديف هاي سند را بصورت عددي صحيح وارد كنيد");
                return false;
            }

            // SelectedIndex is -1 when no sort base is chosen, for example after a stored
            // DocSortBase of 0.
            if (cmbDocSort.SelectedIndex == -1)
            {
                cmbDocSort.Focus();
                FarsiMSGBox.Show("مبناي مرتب سازي اسناد را انتخاب نمائيد");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns silently on invalid input, since the failing check has already shown its
        /// message. Account ids are written to the database first, then the user settings, then
        /// everything is reloaded into the static fields.
        /// </summary>
        void SaveSetting()
        {
            if (!isDataEntryValid()) return;
            
            // Each AddLong pairs a column name with the ID of the account chosen in a box, and
            // db.Update() applies them together.
            common.DBAccess db = commonFunction.getDB("Setting");
            db.AddLong("SandooghAccountId", cmbSandoogh.SelectedItem.ID);
            db.AddLong("TakhfifAccountId", cmbTakhfif.SelectedItem.ID);
            db.AddLong("AsnadDayaftaniAccountId", cmbAsnadDaryaftani.SelectedItem.ID);
            // The column is named DebtorsParentAccountId but holds the cmbBedehkaran choice;
            // LoadSetting reads the same column back into Accounts.BedehkaranAccountId, so both
            // names must stay matched.
            db.AddLong("DebtorsParentAccountId", cmbBedehkaran.SelectedItem.ID);
            db.AddLong("BestankaranAccountId", cmbBestankaran.SelectedItem.ID);
            db.AddLong("ProductSallDefaultBankAccountId", cmbBankAccount.SelectedItem.ID);
            db.AddLong("DaramadShahrieAccountId", cmbShahrie.SelectedItem.ID);
            db.AddLong("InsuranceAccountId", cmbInsuranceAccountId.SelectedItem.ID);
            db.AddLong("InsurancePardakhtaniAccountId", cmbInsurancePardakhtaniAccountId.SelectedItem.ID);
            db.AddLong("HoghoghAccountId", cmbHoghoghAccountId.SelectedItem.ID);
            db.Update();

            // The text has already passed CheckSpecifics, so these conversions run on validated
            // input.
            SchoolAccounting.Properties.Settings.Default.DailyBookMaxRow = Convert.ToInt32(DailyBookMaxRow.Text.Trim());
            SchoolAccounting.Properties.Settings.Default.GeneralBookMaxRow = Convert.ToInt32(GeneralBookMaxRow.Text.Trim());
            SchoolAccounting.Properties.Settings.Default.DocMaxRowsCount = Convert.ToInt32(DocMaxRowsCount.Text.Trim());
            // Reverses the mapping from loadData: index 0 is stored as 1, index 1 as 2.
            SchoolAccounting.Properties.Settings.Default.DocSortBase = cmbDocSort.SelectedIndex + 1;
            SchoolAccounting.Properties.Settings.Default.UseProxyServer = UseProxyServer.Checked  ;
            SchoolAccounting.Properties.Settings.Default.ProxyPassword = ProxyPassword.Text;
            SchoolAccounting.Properties.Settings.Default.ProxyUser = ProxyUser.Text;
            SchoolAccounting.Properties.Settings.Default.ProxyServer = ProxyServer.Text;
            SchoolAccounting.Properties.Settings.Default.ProxyPort = (int) ProxyPort.Value;
            SchoolAccounting.Properties.Settings.Default.CheckExitFromSoftware = this.chkCheckExitFromSystem.Checked;
            SchoolAccounting.Properties.Settings.Default.CreateBackupAfterExit = this.chkCreateBackupAfterExit.Checked;

            // Save writes the user settings to disk; without it the new values would last only for
            // the current session.
            SchoolAccounting.Properties.Settings.Default.Save();
           
            // Reloading updates the static fields used by the rest of the application, and the
            // account ids a later loadData preselects.
            LoadSetting();
            EventsLogManager.SaveEvent(new EventsLogClass("تنظيمات", "ثبت تنظيمات جديد", 0, 0, EventLogOperation.Insert));
            FarsiMSGBox.Show("با موفقيت انجام شد");
        }

        /// <summary>
        /// Copies font, printer and color settings into vars and sets the document sort order from
        /// DocSortBase. When the "Setting" table has rows, it then reads the amount limits and
        /// account ids into common.Variables and Accounts and mirrors part of them into
        /// STVariables.
        /// </summary>
        public static void LoadSetting()
        {
            vars.FONT_NAME = SchoolAccounting.Properties.Settings.Default.fontName;
            vars.FONT_SIZE_0 = SchoolAccounting.Properties.Settings.Default.fontSize0;
            vars.FONT_SIZE_1 = SchoolAccounting.Properties.Settings.Default.fontSize1;
            vars.FONT_SIZE_2 = SchoolAccounting.Properties.Settings.Default.fontSize2;
            vars.FONT_SIZE_3 = SchoolAccounting.Properties.Settings.Default.fontSize3;
            vars.FONT_SIZE_4 = SchoolAccounting.Properties.Settings.Default.fontSize4;
            vars.FONT_SIZE_5 = SchoolAccounting.Properties.Settings.Default.fontSize5;
            vars.FONT_SIZE_6 = SchoolAccounting.Properties.Settings.Default.fontSize6;
            vars.PRINTER_NAME = SchoolAccounting.Properties.Settings.Default.printerName;
            vars.SHOW_PRINT_PREVIEW = SchoolAccounting.Properties.Settings.Default.show_print_preview;
            vars.IS_LANDSCAPE = SchoolAccounting.Properties.Settings.Default.isLandscape;
            vars.FORM_BACK_COLOR = Color.FromName(SchoolAccounting.Properties.Settings.Default.formBackColor);
            vars.GRID_BACK_COLOR = Color.FromName(SchoolAccounting.Properties.Settings.Default.gridBackColor);
            vars.REQUIRE_BACK_COLOR = Color.FromName(SchoolAccounting.Properties.Settings.Default.requairBackColor);
            // Only a stored 1 selects sorting by date; 2, or any other value, selects sorting by
            // document number.
            if (SchoolAccounting.Properties.Settings.Default.DocSortBase == 1)
                common.Variables.DocSortBase = DocSortType.Date;
            else
                common.Variables.DocSortBase = DocSortType.DocNo;

            common.DBAccess db = commonFunction.getDB("Setting");
            // With no rows, the limit and account fields keep the values they already held.
            if (db.GetCount() > 0)
            {

                // This limit is a constant here, not read from the table.
                common.Variables.MaxChequeWithoutCertificateCount= 500;
                common.Variables.TANKHAH_AMOUNT_MAX = db.GetDecimal("MaxTankhahAmount");
                common.Variables.CHEQUE_AMOUNT_MAX = db.GetDecimal("MaxChequeAmount");
                common.Variables.CalculateSubsid = db.GetBool("CalculateSubsid");
                common.Variables.MaxDaysToSendData = db.GetInt("MaxDaysToSendData");
                common.Variables.MaxMaliatAmount = db.GetLong("MaxMaliatAmount");



                Accounts.TankhahAccountId = db.GetLong("TankhahAccountId");
                Accounts.MasrafiAccountId = db.GetLong("MasrafiAccountId");
                Accounts.GhayreMasrafiAccountId = db.GetLong("GhayreMasrafiAccountId");
                Accounts.Pre_year_remainAccountId = db.GetLong("Pre_year_remainAccountId");
                Accounts.DaramadForooshAccountId = db.GetLong("DaramadForooshAccountId");
                Accounts.DaramadServiceAccountId = db.GetLong("DaramadServiceAccountId");
                Accounts.MaliatAccountId = db.GetLong("MaliatAccountId");
                Accounts.MaliatPardakhtaniAccountId = db.GetLong("MaliatPardakhtaniAccountId");
                Accounts.BankTamarkozDaramadAccountId = db.GetLong("BankTamarkozDaramadAccountId");
                Accounts.KhazaneTamarkozDaramadAccountId = db.GetLong("KhazaneTamarkozDaramadAccountId");
                Accounts.RepositoryExistanceAccountId = db.GetLong("RepositoryExistanceAccountId");
                Accounts.ProductsAccountId = db.GetLong("ProductsAccountId");
                Accounts.AsnadDayaftaniAccountId = db.GetLong("AsnadDayaftaniAccountId");
                Accounts.HesabhayeDaryaftaniAccountId = db.GetLong("HesabhayeDaryaftaniAccountId");
                Accounts.ProductSallDefaultBankAccountId = db.GetLong("ProductSallDefaultBankAccountId");
                Accounts.BedehkaranAccountId = db.GetLong("DebtorsParentAccountId");
                Accounts.BestankaranAccountId = db.GetLong("BestankaranAccountId");
                Accounts.DaramadShahrieAccountId = db.GetLong("DaramadShahrieAccountId");
                Accounts.TakhfifAccountId = db.GetLong("TakhfifAccountId");
                Accounts.SandooghAccountId = db.GetLong("SandooghAccountId");
                // AsnadDayaftaniAccountId is read from the same column as a few lines above, so
                // the value does not change.
                Accounts.AsnadDayaftaniAccountId = db.GetLong("AsnadDayaftaniAccountId");
                Accounts.InsuranceAccountId = db.GetLong("InsuranceAccountId");
                Accounts.InsurancePardakhtaniAccountId = db.GetLong("InsurancePardakhtaniAccountId");
                Accounts.HoghoghAccountId = db.GetLong("HoghoghAccountId");

                // These copies must follow the Accounts assignments above, since they take the
                // values just read from the table.
                StudentTeacherManagment.STVariables.BedehkaranAccountId = Accounts.BedehkaranAccountId;
                StudentTeacherManagment.STVariables.DaramadShahrieAccountId = Accounts.DaramadShahrieAccountId;
                StudentTeacherManagment.STVariables.SandooghAccountId = Accounts.SandooghAccountId;
                StudentTeacherManagment.STVariables.TakhfifAccountId = Accounts.TakhfifAccountId;
                StudentTeacherManagment.STVariables.AsnadDayaftaniAccountId = Accounts.AsnadDayaftaniAccountId;
                StudentTeacherManagment.STVariables.TankhahAccountId = Accounts.TankhahAccountId;
                StudentTeacherManagment.STVariables.HoghoghAccountId = Accounts.HoghoghAccountId;
                StudentTeacherManagment.STVariables.InsuranceAccountId = Accounts.InsuranceAccountId;
                StudentTeacherManagment.STVariables.InsurancePardakhtaniAccountId = Accounts.InsurancePardakhtaniAccountId;
                StudentTeacherManagment.STVariables.MaliatAccountId = Accounts.MaliatAccountId;
                StudentTeacherManagment.STVariables.MaliatPardakhtaniAccountId = Accounts.MaliatPardakhtaniAccountId;

                // The default bank account is kept only if it exists for the current organization
                // and has no child accounts; otherwise it becomes -1. Because LoadAcconts
                // preselects only positive ids, cmbBankAccount then shows no selection.
                AccountClass account = Accounts.getAccountById(SchoolAccounting.Properties.Settings.Default.currentOrgId, Accounts.ProductSallDefaultBankAccountId);
                if (account == null)
                    Accounts.ProductSallDefaultBankAccountId = -1;
                else
                    if (account.hasChild)
                        Accounts.ProductSallDefaultBankAccountId = -1;
            }
            // Clear runs whether or not the table had rows.
            db.Clear();
        }

        /// <summary>
        /// Closes the form without saving.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            SaveSetting();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees keys before the focused control
        /// does. The shared handler in frmInterface runs first, then Ctrl+S saves in the same way
        /// the OK button does.
        /// </summary>
        private void frmSetting_KeyDown(object sender, KeyEventArgs e)
        {
            String ss = e.KeyCode.ToString();
            frmInterface.HandleKeyDown(this, sender, e);
            if (e.Control)
            {
                // For the S key, KeyCode.ToString() gives "S"; ToUpper keeps the comparison
                // independent of case.
                if (ss.ToUpper().Equals("S"))
                {
                    // Ctrl+S saves only while button1 is enabled.
                    if (button1.Enabled)
                    {
                        button1_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .jpg file and applies it at once as the background of the DockPanel
        /// hosting this form.
        /// </summary>
        private void btnSelectBackgroundImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.jpg|*.jpg";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is written to disk only when Settings.Default.Save next runs, as
                // it does in SaveSetting.
                SchoolAccounting.Properties.Settings.Default.BackgroundImagePath = ofd.FileName;
                this.DockPanel.BackgroundImage = new Bitmap(SchoolAccounting.Properties.Settings.Default.BackgroundImagePath);
            }

        }

        /// <summary>
        /// Enables the four proxy labels and four proxy inputs together when the checkbox is
        /// ticked, and disables them when it is cleared.
        /// </summary>
        private void UseProxyServer_CheckedChanged(object sender, EventArgs e)
        {
            this.lblProxy1.Enabled = this.UseProxyServer.Checked;
            this.lblProxy2.Enabled = this.UseProxyServer.Checked;
            this.lblProxy3.Enabled = this.UseProxyServer.Checked;
            this.lblProxy4.Enabled = this.UseProxyServer.Checked;
            this.ProxyPassword.Enabled = this.UseProxyServer.Checked;
            this.ProxyPort.Enabled= this.UseProxyServer.Checked;
            this.ProxyServer.Enabled = this.UseProxyServer.Checked;
            this.ProxyUser.Enabled = this.UseProxyServer.Checked ;
        }
    }
}
