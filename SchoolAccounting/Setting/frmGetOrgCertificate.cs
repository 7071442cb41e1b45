/*
 * A docked form registers a school from a certificate file and a basic-tables zip that come from
 * one of three sources: the chosen install drive, a file the user picks, or a download through
 * SendAndRecieveManager. btnSelectCertificate_Click clears the last result, runs IsValidDataEntry,
 * then calls SearchInInstallCD, SearchInSelectedFile or SearchInInternet. Each of these runs
 * CheckCertificateFile and then CheckBasicTables, which record the two paths and enable btnOk.
 * btnOk_Click restores the basic tables around SaveOrg and stores the school id in settings. On
 * Access it also switches to a per-school database file. winState becomes NEXT_STATE only on that
 * path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Compression;

namespace SchoolAccounting.Setting
{
    /// <summary>
    /// فرم ثبت مجوز مدرسه و جداول پایه از فایل پشتیبان
    /// </summary>
    public class frmGetOrgCertificate : WeifenLuo.WinFormsUI.Docking.DockContent 
    {
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private Label label2;
        private Label label1;
        private TextBox txtManagerCode;
        private TextBox txtOrgCode;
        private Label label3;
        /// <summary>
        /// Items are added in GetDrives order, one per drive, so a selected index is used directly
        /// as an index into a fresh GetDrives() array elsewhere.
        /// </summary>
        private ComboBox cmbDrives;
        private Button btnSelectCertificate;
        private TextBox txtInternetPassword;
        private Label label5;
        private RadioButton rdoCd;
        private RadioButton rdoFile;
        private RadioButton rdoInternet;
        private Label lblOrgName;
        private Label label6;
        private Button btnOk;
        private Button btnCancel;
        private Label label7;
        private PictureBox picOk;

        /// <summary>
        /// نام یرونده مجوز
        /// </summary>
        string CertificateFileName = "";
        /// <summary>
        /// نام فایل جداول پایه
        /// </summary>
        string BasicTableFileName = "";
        /// <summary>
        /// وضعیت حاصله از اجرای فرم
        /// </summary>
        public int winState = common.vars.CANCEL_STATE;
        /// <summary>
        /// Fixed zip name. It is looked for beside a picked certificate and under BasicTables on
        /// the drive, and it is passed as the target name for the download; BasicTableFileName, by
        /// contrast, holds the full validated path.
        /// </summary>
        string BasicTablesFileName = "SchoolAccountingBasicTables.zip";
        /// <summary>
        /// May be null; btnOk_Click then skips refreshing and resetting the main form.
        /// </summary>
        frmMain callerForm = null;

        ImageList imageList1;
        System.ComponentModel.IContainer components;
        ProgressBar progressBar1;

        /// <summary>
        /// سازنده فرم
        /// </summary>
        /// <param name="callerForm">فرم فراخوان</param>
        public frmGetOrgCertificate(frmMain callerForm)
        {
            // Must run first, because LoadDrives fills cmbDrives, which InitializeComponent
            // creates.
            InitializeComponent();
            this.callerForm = callerForm;
            LoadDrives();
        }
        /// <summary>
        /// بارگذاری نام درایوهای دستگاه
        /// </summary>
        private void LoadDrives()
        {
            cmbDrives.Items.Clear();

            System.IO.DriveInfo[] dr = System.IO.DriveInfo.GetDrives();
            if (dr == null)
                return;

            // Unready drives are still listed, with a marker text, so the combo index stays
            // aligned with GetDrives; IsValidDataEntry rejects them if chosen.
            foreach (System.IO.DriveInfo drive in dr)
            {
                if (drive.IsReady)
                {
                    cmbDrives.Items.Add(drive.Name + " " + drive.VolumeLabel);
                }
                else
                {
                    cmbDrives.Items.Add(drive.Name + " [آماده نمي باشد]");
                }
            }
        }
        /// <summary>
        /// بارگذاری فرم
        /// </summary>
        private void frmGetOrgCertificate_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// بررسی صحت اطلاعات ورود شده
        /// </summary>
        private bool IsValidDataEntry()
        {
            if (txtOrgCode.Text.Trim().Equals(""))
            {
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را وارد کنيد");
                return false;
            }
            try
            {
                // Parsing only checks the text is numeric; the value is thrown away. With
                // MaxLength 10 every digit string fits in Int64, while "12a" throws and shows the
                // numeric message.
                Convert.ToInt64(txtOrgCode.Text.Trim());
            }
            catch
            {
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را بصورت عددي وارد کنيد");
                return false;
            }
            
            if (txtManagerCode.Text.Trim().Equals(""))
            {
                txtManagerCode.Focus();
                common.FarsiMSGBox.Show("کد پرسنلي مدير آموزشگاه را وارد کنيد");
                return false;
            }
            try
            {
                Convert.ToInt64(txtManagerCode.Text.Trim());
            }
            catch
            {
                txtManagerCode.Focus();
                common.FarsiMSGBox.Show("کد پرسنلي مدير آموزشگاه را بصورت عددي وارد کنيد");
                return false;
            }

            // The designer sets no radio button as checked, so nothing is selected until the user
            // picks a source.
            if (!rdoCd.Checked && !rdoFile.Checked&&!rdoInternet.Checked)
            {
                common.FarsiMSGBox.Show("نحوه جستجوي مجوز آموزشگاه جديد را انتخاب کنيد");
                return false;
            }
            if (rdoCd.Checked)
            {
                if (cmbDrives.SelectedIndex == -1)
                {
                    cmbDrives.Focus();
                    common.FarsiMSGBox.Show("درايو مربوط به سی دي نصب نرم افزار را انتخاب کنيد");
                    return false;
                }
                // Drives are enumerated again here, and the combo index taken when the form loaded
                // is applied to this new array.
                System.IO.DriveInfo[] dr = System.IO.DriveInfo.GetDrives();
                if (dr == null)
                    return false;
                if (!dr[cmbDrives.SelectedIndex].IsReady)
                {
                    cmbDrives.Focus();
                    common.FarsiMSGBox.Show("درايو انتخاب شده غير فعال و يا سي دي نصب نرم افزار در آن موجود نمي باشد");
                    return false;
                }
            }
            else if (!rdoFile.Checked)
            {
                if (txtInternetPassword.Text.Trim().Equals(""))
                {
                    txtInternetPassword.Focus();
                    common.FarsiMSGBox.Show("کلمه عبور مربوط به اتصال به پايگاه اينترنتي را وارد کنيد");
                    return false;
                }
            }


            return true;
        }
        /// <summary>
        /// تغییر وضعیت دکمه های نحوه جستجوی مجوز
        /// </summary>
        private void rdoCd_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three handlers acts only when its own button becomes checked, so the
            // event raised by the button being unchecked changes nothing. The three bodies are
            // identical: the drive combo and label3 follow rdoCd, and the password box with labels
            // 5 and 7 follow rdoInternet.
            if (rdoCd.Checked)
            {
                cmbDrives.Enabled = rdoCd.Checked;
                label3.Enabled = rdoCd.Checked;
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
            }
        }
        /// <summary>
        /// تغییر وضعیت دکمه های نحوه جستجوی مجوز
        /// </summary>
        private void rdoFile_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoFile.Checked)
            {
                cmbDrives.Enabled = rdoCd.Checked;
                label3.Enabled = rdoCd.Checked;
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
            }

        }
        /// <summary>
        /// تغییر وضعیت دکمه های نحوه جستجوی مجوز
        /// </summary>
        private void rdoInternet_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoInternet.Checked)
            {
                cmbDrives.Enabled = rdoCd.Checked;
                label3.Enabled = rdoCd.Checked;
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
            }
        }
        /// <summary>
        /// جستجوی محتوی یک فولدر برای فایل مجوز
        /// </summary>
        /// <param name="path">مسیر فولدر جستجو</param>
        /// <returns>مسیر فایل</returns>
        private string SearchInPath(string path)
        {
            // ابتدا مسیر فعلی را جستجو می کنیم
            string[] paths1 = System.IO.Directory.GetFiles(path, txtOrgCode.Text.Trim() + ".crt");
            if (paths1 != null)
            {
                if (paths1.Length > 0)
                {
                    return path;
                }
            }

            // زیر فولدرهای موجود را جستجو می کنیم
            string[] paths = System.IO.Directory.GetDirectories(path);
            if (paths != null)
            {
                // Depth-first search: the current folder is checked before any subfolder, and the
                // first folder holding the file wins. Its folder path, not the file path, is
                // returned, and "" means not found at any depth.
                foreach (string p in paths)
                {
                    string fn = SearchInPath(p);
                    if (!fn.Equals(""))
                        return fn;
                }
            }

            return "";
        }
        /// <summary>
        /// جستجوی فایل مجوز درون سی دی نصب
        /// </summary>
        private void SearchInInstallCD()
        {
            // Path.Combine: "D:\" becomes "D:\certificats", a mount point "/media/cd" "/media/cd/certificats".
            // The index alignment with GetDrives is the same as in IsValidDataEntry.
            string searchDirectory = System.IO.Path.Combine(System.IO.DriveInfo.GetDrives()[cmbDrives.SelectedIndex].Name,
                "certificats");
            // Certificates must sit under a certificats folder at the drive root; without it the
            // search never starts.
            if (!System.IO.Directory.Exists(searchDirectory))
            {
                common.FarsiMSGBox.Show("درايو انتخاب شده حاوی مجوزهاي مدارس نمي باشد");
                return;
            }
            // نمایش پیشرفت
            common.Progress p = common.Progress.Display("در حال جستجوي فايل مجوز...");
            string certificatePath = SearchInPath(searchDirectory);
            p.Close();
            if (certificatePath.Equals(""))
            {
                common.FarsiMSGBox.Show("هيچ مجوزي براي مدرسه اي با کد زير يافت نشد\n"+
                    txtOrgCode.Text);
                return;
            }
            // بازیابی مجوز و کپی آن به پوشه موقت
            if (!CheckCertificateFile(certificatePath + "\\" + txtOrgCode.Text.Trim() + ".crt"))
                return;
            // For drive "D:\" this gives "D:\BasicTables\SchoolAccountingBasicTables.zip",
            // independent of where the certificate was found.
            string basicTableFile = System.IO.Path.Combine(System.IO.DriveInfo.GetDrives()[cmbDrives.SelectedIndex].Name, "BasicTables\\" +
                 BasicTablesFileName);
            if (!System.IO.File.Exists(basicTableFile))
            {
                common.FarsiMSGBox.Show("فايل جداول پايه (تنظيمات) یافت نشد\n"+BasicTablesFileName);
                return;
            }
            if (!CheckBasicTables(basicTableFile))
                return;

        }
        /// <summary>
        /// جستجوی فایل مجوز در درایو سیستم
        /// </summary>
        private void SearchInSelectedFile()
        {
            OpenFileDialog op = new OpenFileDialog();
            // Filter and default name both equal "<code>.crt", so the dialog offers only the
            // certificate of the school just typed.
            op.Filter = txtOrgCode.Text.Trim() + ".crt|" + txtOrgCode.Text.Trim() + ".crt";
            op.FileName = txtOrgCode.Text.Trim() + ".crt";
            // If the dialog is cancelled nothing happens and btnOk stays disabled.
            if (op.ShowDialog() == DialogResult.OK)
            {

                if (!CheckCertificateFile(op.FileName))
                    return;
                // خواندن محتوی فایل جداول پایه
                string basicTablesFile = op.FileName.Substring(0, op.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1) + BasicTablesFileName;
                if (!System.IO.File.Exists(basicTablesFile))
                {
                    common.FarsiMSGBox.Show("فايل جداول پايه (تنظيمات) یافت نشد\n" + BasicTablesFileName);
                    return;
                }
                if (!CheckBasicTables(basicTablesFile))
                    return;

            }
        }
        /// <summary>
        /// جستجوی فایل مجوز در اینترنت
        /// </summary>
        private void SearchInInternet()
        {
            // temp3 is emptied or created on every run, so the File.Copy calls below, which do not
            // overwrite, find no earlier copy with the same name.
            string certificatePath = common.commonFunction.getInstallPath() + "\\temp3";
            if (System.IO.Directory.Exists(certificatePath))
            {
                System.IO.Directory.Delete(certificatePath, true);
                System.IO.Directory.CreateDirectory(certificatePath);
            }
            else
                System.IO.Directory.CreateDirectory(certificatePath);
            AccountingEngin.SendAndRecieveManager man = new AccountingEngin.SendAndRecieveManager();
            // استخراج آدرس و نام فایل حاوی مجوز
            string Address = man.GeOrgCertificateFileName(txtOrgCode.Text.Trim(), txtInternetPassword.Text);
            if (Address == null)
            {
                common.FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + man.errorTitle);
                return;
            }
            // دانلود فایل حاوی مجوز
            progressBar1.Visible = true;
            btnSelectCertificate.Enabled = false;
            // The named overload is tried first; only when it returns null is the progress-bar
            // overload used. Either way Address then holds a local file path, or null on failure.
            string outPut = man.DownloadFile(Address,txtOrgCode.Text.Trim()+".crt");
            if (outPut == null)
            {
                Address = man.DownloadFile(Address,progressBar1);
            }
            else
            {
                Address = outPut;
            }
            progressBar1.Visible = false ;
            btnSelectCertificate.Enabled = true;
            if (Address == null)
            {
                common.FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + man.errorTitle);
                return;
            }
            // The file name after the last backslash is used to place a copy in temp3; certifiFile
            // is that copy, not the downloaded original.
            string fileTittle = Address.Substring(Address.LastIndexOf("\\") + 1);
            System.IO.File.Copy(Address, certificatePath + "\\" + fileTittle);
            string certifiFile = certificatePath + "\\" + fileTittle;
            // استخراج آدرس و نام فایل حاوی جداول پایه
            Address = man.GetBasicTableFileName(txtOrgCode.Text.Trim(), txtInternetPassword.Text);
            if (Address == null)
            {
                common.FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + man.errorTitle);
                return;
            }
            // دانلود فایل حاوی جداول پایه
            progressBar1.Visible = true;
            btnSelectCertificate.Enabled = false;
            outPut = man.DownloadFile(Address,BasicTablesFileName);
            if (outPut == null)
            {
                Address = man.DownloadFile(Address,progressBar1);
            }
            else
            {
                Address = outPut;
            }
            progressBar1.Visible = false;
            btnSelectCertificate.Enabled = true;
            if (Address == null)
            {
                common.FarsiMSGBox.Show("خطا در دريافت اطلاعات از پايگاه\n" + man.errorTitle);
                return;
            }
            fileTittle = Address.Substring(Address.LastIndexOf("\\") + 1);
            System.IO.File.Copy(Address, certificatePath + "\\" + fileTittle);
            string BasicTableFile = certificatePath + "\\" + fileTittle;

            // Both files are validated only after both downloads succeed; a failed download
            // returns before any check runs.
            if (!CheckCertificateFile(certifiFile))
                return;
            if (!CheckBasicTables(BasicTableFile))
                return;
        }
        /// <summary>
        /// استخراج اطلاعات درون فایل مجوز و نمایش مشخصات مدرسه جدید 
        /// و بررسی معتبر بودن آن
        /// </summary>
        /// <param name="fileName">نام فایل مجوز</param>
        /// <returns>اگر معتبر باشد صحیح</returns>
        private bool CheckCertificateFile(string fileName)
        {
            DataSet ds = null;
            try
            {
                // Reading and unpacking share one catch, so a missing file and a corrupt package
                // both end here. The message is cut to at most 300 characters.
                byte[] bufferBackup = System.IO.File.ReadAllBytes(fileName);
                ds = common.DataPacker.UnpackData (bufferBackup);
            }
            catch (Exception ee)
            {
                common.FarsiMSGBox.Show("خطا در خواندن بسته فايل پشتيبان\n" + ee.Message.Substring(0, Math.Min(300, ee.Message.Length)));
                return false;
            }
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                common.FarsiMSGBox.Show("مجوز انتخاب شده نامعتبر است\nرکوردي در آن وجود ندارد");
                return false;
            }
            // Only the first row of the org table is used, and it must have exactly 9 columns,
            // which the 9 field names read below fill.
            DataRow dr = ds.Tables["org"].Rows[0];
            if (dr.ItemArray.Length != 9)
            {
                common.FarsiMSGBox.Show("مجوز انتخاب شده نامعتبر است\nتعداد مقادير موجود در فايل بايد 9 مورد باشد");
                return false;
            }
            // Compared as strings after trimming only the text box, so "01234" in the box does not
            // match an ID of 1234.
            if (!dr["ID"].ToString().Equals(txtOrgCode.Text.Trim()))
            {
                common.FarsiMSGBox.Show("کد مدرسه در درون فايل مجوز نامعتبر است");
                return false;
            }
            if (!dr["ManagerId"].ToString().Equals(txtManagerCode.Text.Trim()))
            {
                common.FarsiMSGBox.Show("کد مدير آموزشگاه در درون فايل مجوز نامعتبر است");
                return false;
            }

            // Fields joined with fixed separators are sent to the server with the school code and
            // the password box text. This happens for every source, CD and file included, and the
            // reply must equal the SecurityCode column.
            string encryptStr = "s" + dr["ID"].ToString() + dr["Name"].ToString() +
                "p" + dr["RegionID"].ToString() + dr["Gender"].ToString() +
                "z" + dr["LevelID"].ToString() + dr["SchoolTypeID"].ToString() +
                "co" + dr["ManagerId"].ToString() + dr["ManagerName"].ToString() +
                "jiro";

            AccountingEngin.SendAndRecieveManager man = new AccountingEngin.SendAndRecieveManager();
            string securityCode = man.GetSchoolCertificateFromServer(encryptStr, txtOrgCode.Text.Trim(),
                txtInternetPassword.Text);
            if (!securityCode.Equals(dr["SecurityCode"].ToString()))
            {
                common.FarsiMSGBox.Show("مجوز انتخاب شده نامعتبر است\nفايل مجوز دستکاري شده است");
                return false;
            }

            // CertificateFileName is set even if CheckBasicTables later fails; btnOk still stays
            // disabled in that case.
            lblOrgName.Text = dr["Name"].ToString();
            CertificateFileName = fileName;

            return true;
        }

        /// <summary>
        /// استخراج اطلاعات درون فایل جداول پایه مجوز و نمایش مشخصات مدرسه جدید 
        /// و بررسی معتبر بودن آن
        /// </summary>
        /// <param name="fileName">نام فایل جداول پایه مجوز</param>
        /// <returns>اگر معتبر باشد صحیح</returns>
        private bool CheckBasicTables(string fileName)
        {
            BasicTablesManager BTMan = new BasicTablesManager();
            // Validation itself is done by BasicTablesManager, which leaves its reason in
            // errorTitle.
            if (!BTMan.CheckBasicTableFile(fileName))
            {
                common.FarsiMSGBox.Show(BTMan.errorTitle);
                return false;
            }
            // This is the only place that enables btnOk, so saving requires both files to have
            // passed their checks.
            BasicTableFileName = fileName;
            picOk.Visible = true;
            btnOk.Enabled = true;
            return true;
        }
        /// <summary>
        /// جستجوی فایل مجوز
        /// </summary>
        private void btnSelectCertificate_Click(object sender, EventArgs e)
        {
            // The previous result is cleared before validation, so a failed or cancelled search
            // never leaves an earlier selection savable.
            CertificateFileName = "";
            BasicTableFileName = "";
            lblOrgName.Text = "هيچ مجوزی انتخاب نشده است";
            picOk.Visible = false;
            btnOk.Enabled = false;
            // بررسی صحت ورود اطلاعات
            if (!IsValidDataEntry())
                return;
            if (rdoCd.Checked)
                SearchInInstallCD();
            else if (rdoFile.Checked)
                SearchInSelectedFile();
            else
                SearchInInternet();

        }
        /// <summary>
        /// ثبت مشخصات مدرسه
        /// </summary>
        private void SaveOrg()
        {
            DataSet ds = null;
            // The certificate is read again from CertificateFileName, which for the internet
            // source is the copy in temp3.
            byte[] bufferBackup = System.IO.File.ReadAllBytes (CertificateFileName);
            ds = common.DataPacker.UnpackData (bufferBackup);
            
            DataRow dr = ds.Tables["org"].Rows[0];

            common.DBAccess db = common.commonFunction.getDB("org");

            // Runs on every save on Access (text(100) is Access's type). It sets Name to text(100) NOT NULL before the row is written.
            if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.Access)
                db.ExecuteSQL("ALTER TABLE org ALTER COLUMN [Name] text(100) NOT NULL");
            // The existence check uses the first column of the row. When no row matches, the
            // condition is removed so Insert writes a new row, and an update sets the condition
            // again.
            db.SetCondition("ID=" + dr[0].ToString());
            bool isInsert = false;
            if (db.GetCount() == 0)
            {
                isInsert = true;
                db.RemoveCondition();
            }
            db.AddLong("ID", Convert.ToInt64(dr["ID"].ToString()));
            db.AddInteger("RegionID", Convert.ToInt32(dr["RegionID"].ToString()));
            db.AddString("Name", dr["Name"].ToString());
            db.AddInteger("Gender", Convert.ToInt32(dr["Gender"].ToString()));
            db.AddInteger("LevelID", Convert.ToInt32(dr["LevelID"].ToString()));
            db.AddInteger("SchoolTypeID", Convert.ToInt32(dr["SchoolTypeID"].ToString()));
            db.AddString("Manager", dr["ManagerName"].ToString());
            db.AddLong("ManagerId", Convert.ToInt64(dr["ManagerId"].ToString()));
            // SecurityCode is written as 0 here and replaced below with a value computed from the
            // stored row.
            db.AddLong("SecurityCode", 0);
            if (isInsert)
            {
                db.Insert();
                common.EventsLogManager.SaveEvent(new common.EventsLogClass("آموزشگاه ها",
                    dr["Name"].ToString(), Convert.ToInt64(dr["ID"].ToString()), Convert.ToInt64(dr["ID"].ToString()),
                    common.EventLogOperation.Register));
            }
            else
            {
                db.SetCondition("ID=" + Convert.ToInt64(dr["ID"].ToString()));
                db.Update();
                common.EventsLogManager.SaveEvent(new common.EventsLogClass("آموزشگاه ها",
                    "ثبت مجدد مشخصات : "+dr["Name"].ToString(),
                    Convert.ToInt64(dr["ID"].ToString()), Convert.ToInt64(dr["ID"].ToString()),
                    common.EventLogOperation.Register));
            }

            db.Clear();

            // به روز رسانی کد امنیتی
            db.ResetFieldCount();
            db.SetCondition("ID="+dr["ID"].ToString());

            string encryptStr = "spz" + db.GetLong("ID").ToString() + db.GetInt("RegionID") +
                db.GetString("Name") +
                "co" + db.GetInt("Gender").ToString() + db.GetInt("LevelID").ToString() +
                db.GetInt("SchoolTypeID").ToString() + db.GetString("Manager") +
                "jiro";

            db.AddLong("SecurityCode", encryptStr.GetHashCode ());
            db.Update();
            db.Clear();
        }

        /// <summary>
        /// ثبت اطلاعات
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Returns when called while the button is disabled, so only a validated selection is
            // saved.
            if (!btnOk.Enabled)
                return;
            common.DBAccess db = common.commonFunction.getDB("org");
            // پاک کردن جدول های پایه
            BasicTablesManager BTMan = new BasicTablesManager();
            // The org row is written and the current org id saved between
            // SaveBasicTableFileBeForSaveOrg and SaveBasicTableFile.
            BTMan.SaveBasicTableFileBeForSaveOrg (BasicTableFileName);
            SaveOrg();
            // The text box is used here; CheckCertificateFile has already matched it to the
            // certificate's ID.
            SchoolAccounting.Properties.Settings.Default.currentOrgId = Convert.ToInt64 (txtOrgCode.Text.Trim());
            SchoolAccounting.Properties.Settings.Default.Save();
            // بازیابی جداول پایه
            BTMan.SaveBasicTableFile(BasicTableFileName);

            winState = common.vars.NEXT_STATE;
            // نمایش فرم تنظیمات سال مالی
            if (callerForm != null)
            {
                // Settings are reloaded before the main form re-checks the school and fiscal year,
                // so those checks see the new school.
                AccountingEngin.frmSetting.LoadSetting();
                callerForm.CheckSchool();
                callerForm.CheckFiscalYear();
            }
            db.Clear();
            // One Access file per school; a SQL Server database holds every school already.
            if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.Access)
            {
            common.DatabaseFileManager DFMan = new common.DatabaseFileManager();
            // The data is split first; AccessFileName is then pointed at Data\<code>.mdb under the
            // install path and saved, so later connections open that file.
            DFMan.SplitDatabasePerSchools(-1);
            common.ConnectionManager ConMan = new common.ConnectionManager(Common.Functions.filename);
            common.ConnectionSetting.AccessFileName = common.commonFunction.getInstallPath() + "\\Data\\" +
                txtOrgCode.Text.Trim() + ".mdb";
            ConMan.SaveSetting ();
            }
            common.FarsiMSGBox.Show("مجوز آموزشگاه و تنظيمات با موفقيت ثبت گرديدند");
            // The form closes before the main form closes its other forms and shows the
            // school-type step.
            this.Close();
            if (callerForm != null)
            {
                callerForm.CloseAllForms();
                callerForm.ShowSetSchoolType();
            }
        }

        /// <summary>
        /// بستن فرم
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// All keys reach this handler because KeyPreview is on; they are passed to the shared
        /// handler.
        /// </summary>
        private void frmGetOrgCertificate_KeyDown(object sender, KeyEventArgs e)
        {
            common.frmInterface.HandleKeyDown(this, sender,e);
        }

        #region Dispose

        /// <summary>
        /// components owns imageList1, so releasing it also frees the button images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// The initial state is set here: the drive, password and hint controls start disabled,
        /// picOk is hidden and btnOk is disabled until CheckBasicTables succeeds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetOrgCertificate));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSelectCertificate = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtInternetPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDrives = new System.Windows.Forms.ComboBox();
            this.rdoInternet = new System.Windows.Forms.RadioButton();
            this.rdoFile = new System.Windows.Forms.RadioButton();
            this.rdoCd = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.picOk = new System.Windows.Forms.PictureBox();
            this.lblOrgName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtManagerCode = new System.Windows.Forms.TextBox();
            this.txtOrgCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOk)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnSelectCertificate);
            this.groupBox1.Controls.Add(this.txtInternetPassword);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbDrives);
            this.groupBox1.Controls.Add(this.rdoInternet);
            this.groupBox1.Controls.Add(this.rdoFile);
            this.groupBox1.Controls.Add(this.rdoCd);
            this.groupBox1.Location = new System.Drawing.Point(10, 130);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(485, 324);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "نحوه دريافت فايل مجوز را انتخاب کنيد";
            // 
            // label7
            // 
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(29, 205);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(440, 32);
            this.label7.TabIndex = 6;
            this.label7.Text = "در صورتي که رمز اينترنتي را تغيير نداد ايد، رمز اينترنت شما کد پرسنلي مدير آموزشگ" +
                "اه است";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSelectCertificate
            // 
            this.btnSelectCertificate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectCertificate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectCertificate.ImageIndex = 2;
            this.btnSelectCertificate.ImageList = this.imageList1;
            this.btnSelectCertificate.Location = new System.Drawing.Point(7, 287);
            this.btnSelectCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectCertificate.Name = "btnSelectCertificate";
            this.btnSelectCertificate.Size = new System.Drawing.Size(170, 30);
            this.btnSelectCertificate.TabIndex = 5;
            this.btnSelectCertificate.Text = "جستجوي مجوز";
            this.btnSelectCertificate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectCertificate.UseVisualStyleBackColor = true;
            this.btnSelectCertificate.Click += new System.EventHandler(this.btnSelectCertificate_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "OK.png");
            this.imageList1.Images.SetKeyName(2, "cert.png");
            // 
            // txtInternetPassword
            // 
            this.txtInternetPassword.Enabled = false;
            this.txtInternetPassword.Location = new System.Drawing.Point(166, 178);
            this.txtInternetPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtInternetPassword.MaxLength = 20;
            this.txtInternetPassword.Name = "txtInternetPassword";
            this.txtInternetPassword.PasswordChar = '*';
            this.txtInternetPassword.Size = new System.Drawing.Size(142, 22);
            this.txtInternetPassword.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(315, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(159, 18);
            this.label5.TabIndex = 4;
            this.label5.Text = "رمز ورود به پايگاه اينترنتی :";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(219, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "درايو مربوط به سی دی نصب را انتخاب کنيد :";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDrives
            // 
            this.cmbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrives.Enabled = false;
            this.cmbDrives.FormattingEnabled = true;
            this.cmbDrives.Location = new System.Drawing.Point(7, 60);
            this.cmbDrives.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDrives.Name = "cmbDrives";
            this.cmbDrives.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbDrives.Size = new System.Drawing.Size(205, 22);
            this.cmbDrives.TabIndex = 1;
            // 
            // rdoInternet
            // 
            this.rdoInternet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoInternet.Location = new System.Drawing.Point(189, 148);
            this.rdoInternet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoInternet.Name = "rdoInternet";
            this.rdoInternet.Size = new System.Drawing.Size(288, 24);
            this.rdoInternet.TabIndex = 3;
            this.rdoInternet.TabStop = true;
            this.rdoInternet.Text = "دريافت مجوز و تنظيمات از اينترنت";
            this.rdoInternet.UseVisualStyleBackColor = true;
            this.rdoInternet.CheckedChanged += new System.EventHandler(this.rdoInternet_CheckedChanged);
            // 
            // rdoFile
            // 
            this.rdoFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoFile.Location = new System.Drawing.Point(133, 103);
            this.rdoFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoFile.Name = "rdoFile";
            this.rdoFile.Size = new System.Drawing.Size(344, 22);
            this.rdoFile.TabIndex = 2;
            this.rdoFile.TabStop = true;
            this.rdoFile.Text = "دريافت مجوز و تنظيمات از فايل مجوز(دريافت از  اداره)";
            this.rdoFile.UseVisualStyleBackColor = true;
            this.rdoFile.CheckedChanged += new System.EventHandler(this.rdoFile_CheckedChanged);
            // 
            // rdoCd
            // 
            this.rdoCd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoCd.Location = new System.Drawing.Point(169, 22);
            this.rdoCd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoCd.Name = "rdoCd";
            this.rdoCd.Size = new System.Drawing.Size(309, 23);
            this.rdoCd.TabIndex = 0;
            this.rdoCd.TabStop = true;
            this.rdoCd.Text = "دريافت مجوز و تنظيمات از محل سی دی نصب";
            this.rdoCd.UseVisualStyleBackColor = true;
            this.rdoCd.CheckedChanged += new System.EventHandler(this.rdoCd_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.picOk);
            this.groupBox4.Controls.Add(this.lblOrgName);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtManagerCode);
            this.groupBox4.Controls.Add(this.txtOrgCode);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(488, 114);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "مشخصات آموزشگاه";
            // 
            // picOk
            // 
            this.picOk.Image = ((System.Drawing.Image)(resources.GetObject("picOk.Image")));
            this.picOk.Location = new System.Drawing.Point(44, 26);
            this.picOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picOk.Name = "picOk";
            this.picOk.Size = new System.Drawing.Size(52, 48);
            this.picOk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picOk.TabIndex = 7;
            this.picOk.TabStop = false;
            this.picOk.Visible = false;
            // 
            // lblOrgName
            // 
            this.lblOrgName.Location = new System.Drawing.Point(7, 88);
            this.lblOrgName.Name = "lblOrgName";
            this.lblOrgName.Size = new System.Drawing.Size(304, 18);
            this.lblOrgName.TabIndex = 5;
            this.lblOrgName.Text = "هيچ مجوزي انتخاب نشده است";
            this.lblOrgName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(318, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(162, 18);
            this.label6.TabIndex = 4;
            this.label6.Text = "نام آموزشگاه :";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtManagerCode
            // 
            this.txtManagerCode.Location = new System.Drawing.Point(169, 57);
            this.txtManagerCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtManagerCode.MaxLength = 10;
            this.txtManagerCode.Name = "txtManagerCode";
            this.txtManagerCode.Size = new System.Drawing.Size(142, 22);
            this.txtManagerCode.TabIndex = 1;
            // 
            // txtOrgCode
            // 
            this.txtOrgCode.Location = new System.Drawing.Point(169, 26);
            this.txtOrgCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtOrgCode.MaxLength = 10;
            this.txtOrgCode.Name = "txtOrgCode";
            this.txtOrgCode.Size = new System.Drawing.Size(142, 22);
            this.txtOrgCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(318, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(162, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "کد پرسنلي مدير آموزشگاه :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(318, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "کد شناسائي آموزشگاه :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Enabled = false;
            this.btnOk.ImageIndex = 1;
            this.btnOk.ImageList = this.imageList1;
            this.btnOk.Location = new System.Drawing.Point(414, 461);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "تائيد";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ImageIndex = 0;
            this.btnCancel.ImageList = this.imageList1;
            this.btnCancel.Location = new System.Drawing.Point(325, 462);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "بستن";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(7, 268);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(170, 13);
            this.progressBar1.TabIndex = 8;
            this.progressBar1.Visible = false;
            // 
            // frmGetOrgCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(510, 501);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(526, 539);
            this.Name = "frmGetOrgCertificate";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ثبت مجوز آموزشگاه";
            this.Load += new System.EventHandler(this.frmGetOrgCertificate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGetOrgCertificate_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOk)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
