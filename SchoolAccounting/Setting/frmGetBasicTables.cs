/*
 * Lets the user get a basic-tables archive from a local file or by download, check it, and save it
 * for the current school. The search button first brings the fiscal-year data into line, then
 * validates the inputs and takes either the file-dialog path or the download path. Both paths end
 * in CheckBasicTables, which records the accepted file and enables OK. OK saves that file through
 * BasicTablesManager, stores the school code in settings, sets winState to NEXT_STATE and closes
 * the main form's open forms and this one. The two radio buttons switch the password inputs on or
 * off.
 */
using System;
using System.Windows.Forms;
using common;

namespace SchoolAccounting.Setting
{

    public partial class frmGetBasicTables : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Path of the last file that passed CheckBasicTables. It is empty until then and is
        /// cleared again at the start of every search, so OK can only save a file checked in the
        /// current attempt.
        /// </summary>
        private string BasicTableFileName = "";
        /// <summary>
        /// Stays CANCEL_STATE unless btnOk_Click runs, so closing through the cancel button or the
        /// window leaves it at cancel for whoever reads it afterwards.
        /// </summary>
        public int winState = vars.CANCEL_STATE;

        private frmMain callerForm = null;
        /// <summary>
        /// Fixed archive name, used three ways: as the only file-dialog filter, as the dialog's
        /// default file name, and as the target name for the first download attempt.
        /// </summary>
        private string BasicTablesFileName = "SchoolAccountingBasicTables.zip";
        public frmGetBasicTables(frmMain callerForm)
        {
            InitializeComponent();
            this.callerForm = callerForm;
            // The school code box is read-only, so this setting is its only source; when the
            // stored id is zero or negative the box stays empty and IsValidDataEntry rejects every
            // search.
            if (Properties.Settings.Default.currentOrgId > 0)
            {
                this.txtOrgCode.Text = Properties.Settings.Default.currentOrgId.ToString();
                this.lblOrgName.Text = Properties.Settings.Default.currentOrgTitle;
            }
        }
        private void frmGetOrgCertificate_Load(object sender, EventArgs e)
        {} 

        /// <summary>
        /// Checks run in order and stop at the first failure, which focuses the field and shows a
        /// message: the code must be non-blank, it must parse as Int64 (for example "12a" fails), a
        /// retrieval method must be chosen, and a password is required only for the internet route.
        /// </summary>
        private bool IsValidDataEntry()
        {
            if (txtOrgCode.Text.Trim().Equals(""))
            {
                txtOrgCode.Focus();
                FarsiMSGBox.Show(@"کد آموزشگاه را وارد کنيد");
                return false;
            }
            try
            {
                // The parsed value is discarded; the call only serves to make the catch block
                // reject non-numeric text. btnOk_Click later parses the same text and relies on
                // this check.
                Convert.ToInt64(txtOrgCode.Text.Trim());
            }
            catch
            {
                txtOrgCode.Focus();
                FarsiMSGBox.Show(@"کد آموزشگاه را بصورت عددي وارد کنيد");
                return false;
            }

            if (!rdoFile.Checked && !rdoInternet.Checked)
            {
                FarsiMSGBox.Show(@"نحوه جستجوي جداول پايه را انتخاب کنيد");
                return false;
            }
            if (rdoInternet.Checked)
            {
                if (txtInternetPassword.Text.Trim().Equals(""))
                {
                    txtInternetPassword.Focus();
                    FarsiMSGBox.Show(@"کلمه عبور مربوط به اتصال به پايگاه اينترنتي را وارد کنيد");
                    return false;
                }
            }
            return true;
        }

        private void rdoFile_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoFile.Checked)
            {
                // Both radio buttons sit in groupBox1, so checking one unchecks the other; here
                // rdoInternet.Checked is therefore false, and the password label, box and hint are
                // disabled.
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
            }
        }
        private void rdoInternet_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoInternet.Checked)
            {
                // With the internet option chosen these evaluate to true, enabling the password
                // inputs that IsValidDataEntry then requires to be filled.
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
            }
        }

        private void SearchInSelectedFile()
        {
            OpenFileDialog frmOpenFile = new OpenFileDialog();
            frmOpenFile.Filter = BasicTablesFileName + "|" + BasicTablesFileName;
            frmOpenFile.FileName = BasicTablesFileName;

            
            // A cancelled dialog does nothing, and OK stays disabled because the button handler
            // already cleared it.
            if (frmOpenFile.ShowDialog() == DialogResult.OK)
            {
                if (!CheckBasicTables(frmOpenFile.FileName)) return;
            }
        }

        private void SearchInInternet()
        {
            AccountingEngin.SendAndRecieveManager engin = new AccountingEngin.SendAndRecieveManager();
            // A null result means the lookup failed and engin.errorTitle holds the reason; any
            // other value is used as the download address.
            string retValue = engin.GetBasicTableFileName(txtOrgCode.Text.Trim(), txtInternetPassword.Text);
            if (retValue == null)
            {
                FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + engin.errorTitle);
            }
            else
            {
                // The progress bar is shown and the search button disabled only for the download,
                // so it cannot be started a second time while a transfer runs.
                progressBar1.Visible = true;
                btnSelectCertificate.Enabled = false;
                string downloadAddress = retValue;
                // The download is first tried with the fixed file name; only if that returns null
                // is the progress-bar overload tried. The non-null result is treated as the local
                // path of the downloaded file.
                retValue = engin.DownloadFile(downloadAddress, BasicTablesFileName);
                if (retValue == null)
                {
                    retValue = engin.DownloadFile(downloadAddress, progressBar1);
                }
                progressBar1.Visible = false;
                btnSelectCertificate.Enabled = true;

                if (retValue == null)
                {
                    FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + engin.errorTitle);
                }
                else
                {
                    if (!CheckBasicTables(retValue)) return;
                }
            }
        }

        /// <summary>
        /// Returns false with the manager's error message when the file fails its check. On success
        /// it stores the path and enables OK before asking whether to save now, and a yes answer
        /// calls btnOk_Click directly.
        /// </summary>
        private bool CheckBasicTables(string fileName)
        {
            BasicTablesManager basicTableManager = new BasicTablesManager();
            if (!basicTableManager.CheckBasicTableFile(fileName))
            {
                FarsiMSGBox.Show(basicTableManager.errorTitle);
                return false;
            }
            BasicTableFileName = fileName;
            // This must precede the btnOk_Click call below, since that handler returns at once
            // while the button is disabled.
            btnOk.Enabled = true;
            if (FarsiMSGBox.Show("جداول پايه و تنظيمات با موفقيت بررسي گرديدند\nآيا مي خواهيد که هم اکنون آنها را ثبت نمائيد؟",
                "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.YES) == DialogResult.Yes)
            {
                btnOk_Click(null, null);
            }
            return true;

        }
        private void btnSelectCertificate_Click(object sender, EventArgs e)
        {
            // Resets any earlier result first, so a failed or cancelled search never leaves an
            // older file ready to be saved.
            BasicTableFileName = "";
            btnOk.Enabled = false;
            // This runs before validation, so the fiscal-year changes are written to the database
            // even when the inputs are then rejected.
            ModifyDocAndFiscalYear();
            if (!IsValidDataEntry()) return;
            if (rdoFile.Checked) SearchInSelectedFile();
            else SearchInInternet();
        }
        /// <summary>
        /// Ensures FiscalYear rows with IDs 5 to 11 exist, tags Docs and Sessions rows with the
        /// matching fiscal-year ID by date range, then deletes unreferenced fiscal years above 11.
        /// A year row is inserted only when its ID is missing, and a row that already exists keeps
        /// its stored title and bounds.
        /// </summary>
        private void ModifyDocAndFiscalYear()
        {
            System.Data.DataSet ds;
            int startDate, endDate;
            int id;

            // Each year follows the same steps: filter on the ID, query, and if nothing is found,
            // drop the filter, add the column values and insert. Clear is called before the next
            // year's access object is fetched.
            DBAccess db = commonFunction.getDB("FiscalYear");
            id = 5;
            startDate = 13900701;
            endDate = 13910631;
            db.SetCondition("ID = " + id);

            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1390/1391");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();

            id = 6;
            startDate = 13910701;
            endDate = 13920631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1391/1392");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();

            id = 7;
            startDate = 13920701;
            endDate = 13930631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1392/1393");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();

            id = 8;
            startDate = 13930701;
            endDate = 13940631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1393/1394");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();

            id = 9;
            startDate = 13940701;
            endDate = 13950631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1394/1395");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();


            id = 10;
            startDate = 13950701;
            endDate = 13960631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1395/1396");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();

            id = 11;
            startDate = 13960701;
            endDate = 13970631;
            db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID = " + id);
            ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.RemoveCondition();
                db.AddInteger("ID", id);
                db.AddString("Title", "سال مالي 1396/1397");
                db.AddInteger("StartDate", startDate);
                db.AddInteger("EndDate", endDate);
                db.Insert();
            }
            db.Clear();


            // Each range is inclusive at both ends and uses the same bounds as the fiscal year
            // inserted above, so a document falling in one of the seven ranges gets exactly one
            // ID, for example ID 5 for the first range. Documents outside every range keep their
            // current value.
            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13900701 and IssueDate<=13910631");
            db.AddInteger("FiscalYearID", 5);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13910701 and IssueDate<=13920631");
            db.AddInteger("FiscalYearID", 6);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13920701 and IssueDate<=13930631");
            db.AddInteger("FiscalYearID", 7);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13930701 and IssueDate<=13940631");
            db.AddInteger("FiscalYearID", 8);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13940701 and IssueDate<=13950631");
            db.AddInteger("FiscalYearID", 9);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13950701 and IssueDate<=13960631");
            ds = db.GetDataSet();
            // For ID 10 alone the update runs only when the range query returns at least one
            // document; every other range is updated without first being queried.
            if (!commonFunction.isDataSetEmpty(ds))
            {
                db.AddInteger("FiscalYearID", 10);
                db.Update();
            }
            db.Clear();

            db = commonFunction.getDB("Docs");
            db.SetCondition("IssueDate>=13960701 and IssueDate<=13970631");
            db.AddInteger("FiscalYearID", 11);
            db.Update();
            db.Clear();


            // Sessions get the same seven ranges and IDs as Docs, but here the date and
            // fiscal-year columns have lower-case names.
            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13900701 and sessionDate<=13910631");
            db.AddInteger("fiscalYearId", 5);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13910701 and sessionDate<=13920631");
            db.AddInteger("fiscalYearId", 6);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13920701 and sessionDate<=13930631");
            db.AddInteger("fiscalYearId", 7);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13930701 and sessionDate<=13940631");
            db.AddInteger("fiscalYearId", 8);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13940701 and sessionDate<=13950631");
            db.AddInteger("fiscalYearId", 9);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13950701 and sessionDate<=13960631");
            db.AddInteger("fiscalYearId", 10);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("Sessions");
            db.SetCondition("sessionDate>=13960701 and sessionDate<=13970631");
            db.AddInteger("fiscalYearId", 11);
            db.Update();
            db.Clear();

            db = commonFunction.getDB("FiscalYear");
            // A fiscal year with an ID above 11 is deleted on every run unless a school has it.
            db.SetCondition("ID>11 AND ID NOT IN(SELECT fiscalYearId FROM OrgFiscalYear)");
            db.Delete();
            db.Clear();
        }
      
        

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Makes a direct call, such as the one from CheckBasicTables, do nothing until a file
            // has passed the check.
            if (!btnOk.Enabled) return;
            BasicTablesManager basicTableManager = new BasicTablesManager();
            basicTableManager.SaveBasicTableFile(BasicTableFileName);

            // The code was already shown to parse as Int64 by IsValidDataEntry before any file
            // could be accepted.
            Properties.Settings.Default.currentOrgId = Convert.ToInt64(txtOrgCode.Text.Trim());
            Properties.Settings.Default.Save();

            // Set before the forms are closed, so the caller sees the success state once this form
            // is gone.
            winState = vars.NEXT_STATE;
            FarsiMSGBox.Show("جداول پايه و تنظيمات با موفقيت ثبت گرديدند");
            callerForm.InitializeLifetimeService();
            callerForm.CloseAllForms();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmGetBasicTables_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form receives key presses before its controls and hands
            // them all to the shared handler.
            frmInterface.HandleKeyDown(this, sender, e);
        }

    }
}
