/*
 * Downloads the current school's asset list from the internet server and replaces that school's
 * local asset, transmitter, estate and utility-connection rows with it. The constructor fills the
 * form with the organization id from settings and two counts: all of the school's rows in
 * "propertys", and those whose SendState differs from SendAndDeliverd. The confirm button runs a
 * chain. IsDataEntryValid comes first. RecieveViaInternet then gets a file URL from
 * SendAndRecieveManager, and DownLoadAndCheckFile fetches it into the temp3 folder. CheckFile
 * unpacks and vets the file, and SaveProperties writes it inside one transaction. Any step that
 * fails shows a message and returns false, which stops the rest of the chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using AccountingEngin;

namespace evlara.forms
{
    public class frmRecieveProperties : DockContent
    {
        /// <summary>
        /// Close button. It is also the form's CancelButton, so Escape closes the form too.
        /// </summary>
        Button button8;
        private ImageList imageList1;
        GroupBox groupBox1;
        TextBox txtOrgCode;
        /// <summary>
        /// Masked password field, limited to 20 characters. Its untrimmed text is sent to
        /// GetPropertiesFileName.
        /// </summary>
        TextBox txtInternetPassword;
        Label lblPass;
        Label lblOrg;
        Button button2;
        private System.ComponentModel.IContainer components = null;
        Label label1;
        /// <summary>
        /// Shows how many of the school's assets have not been delivered. IsDataEntryValid blocks
        /// receiving unless this text is exactly "0".
        /// </summary>
        Label lblNotSent;
        Label label3;
        /// <summary>
        /// Shows the total number of the school's assets. It is display only and nothing reads it
        /// back.
        /// </summary>
        Label lblAll;

        /// <summary>
        /// Standard dispose; components owns the image list, so disposing it releases the button
        /// images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It hooks both button Click events, Load and KeyDown. KeyPreview is set
        /// so the form sees key presses before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecieveProperties));
            this.button8 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNotSent = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOrgCode = new System.Windows.Forms.TextBox();
            this.lblAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInternetPassword = new System.Windows.Forms.TextBox();
            this.lblOrg = new System.Windows.Forms.Label();
            this.lblPass = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageIndex = 0;
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(316, 287);
            this.button8.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(79, 30);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن ";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseCompatibleTextRendering = true;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "Search.png");
            this.imageList1.Images.SetKeyName(2, "OK.png");
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblNotSent);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtOrgCode);
            this.groupBox1.Controls.Add(this.lblAll);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtInternetPassword);
            this.groupBox1.Controls.Add(this.lblOrg);
            this.groupBox1.Controls.Add(this.lblPass);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(497, 258);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "دريافت ليست اموال از پايگاه";
            // 
            // lblNotSent
            // 
            this.lblNotSent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotSent.Enabled = false;
            this.lblNotSent.Location = new System.Drawing.Point(152, 74);
            this.lblNotSent.Name = "lblNotSent";
            this.lblNotSent.Size = new System.Drawing.Size(117, 21);
            this.lblNotSent.TabIndex = 16;
            this.lblNotSent.Tag = "ارسال ليست اموال به پايگاه";
            this.lblNotSent.Text = "0";
            this.lblNotSent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(275, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 21);
            this.label3.TabIndex = 15;
            this.label3.Tag = "ارسال ليست اموال به پايگاه";
            this.label3.Text = "تعداد اموال ارسال نشده موجود : ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrgCode
            // 
            this.txtOrgCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrgCode.Location = new System.Drawing.Point(168, 184);
            this.txtOrgCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtOrgCode.MaxLength = 10;
            this.txtOrgCode.Name = "txtOrgCode";
            this.txtOrgCode.ReadOnly = true;
            this.txtOrgCode.Size = new System.Drawing.Size(142, 22);
            this.txtOrgCode.TabIndex = 1;
            // 
            // lblAll
            // 
            this.lblAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAll.Enabled = false;
            this.lblAll.Location = new System.Drawing.Point(152, 31);
            this.lblAll.Name = "lblAll";
            this.lblAll.Size = new System.Drawing.Size(117, 21);
            this.lblAll.TabIndex = 14;
            this.lblAll.Tag = "ارسال ليست اموال به پايگاه";
            this.lblAll.Text = "0";
            this.lblAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(275, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 21);
            this.label1.TabIndex = 12;
            this.label1.Tag = "ارسال ليست اموال به پايگاه";
            this.label1.Text = "تعداد کل اموال موجود : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtInternetPassword
            // 
            this.txtInternetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInternetPassword.Location = new System.Drawing.Point(168, 211);
            this.txtInternetPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtInternetPassword.MaxLength = 20;
            this.txtInternetPassword.Name = "txtInternetPassword";
            this.txtInternetPassword.PasswordChar = '*';
            this.txtInternetPassword.Size = new System.Drawing.Size(142, 22);
            this.txtInternetPassword.TabIndex = 2;
            // 
            // lblOrg
            // 
            this.lblOrg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrg.Location = new System.Drawing.Point(319, 185);
            this.lblOrg.Name = "lblOrg";
            this.lblOrg.Size = new System.Drawing.Size(162, 18);
            this.lblOrg.TabIndex = 7;
            this.lblOrg.Text = "کد شناسائي آموزشگاه : ";
            this.lblOrg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPass
            // 
            this.lblPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPass.Location = new System.Drawing.Point(319, 210);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(159, 18);
            this.lblPass.TabIndex = 9;
            this.lblPass.Text = "رمز ورود به پايگاه اينترنتی : ";
            this.lblPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.ImageIndex = 2;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(399, 287);
            this.button2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 30);
            this.button2.TabIndex = 1;
            this.button2.Text = "تائيد";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseCompatibleTextRendering = true;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frmRecieveProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(516, 330);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(532, 368);
            this.Name = "frmRecieveProperties";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "دريافت ليست اموال از پايگاه";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocs_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public frmRecieveProperties()
            : base()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into the text box and labels
            // that method creates.
            loadData();
        }

        /// <summary>
        /// Re-run after every successful receive to refresh the counts. It uses one DBAccess on
        /// "propertys", swapping the condition between the two counts, then clears it.
        /// </summary>
        private void loadData()
        {
            // The box is read-only, so the org code sent to the server always equals this settings
            // value, which CheckFile and SaveProperties also read directly.
            txtOrgCode.Text = SchoolAccounting.Properties.Settings.Default.currentOrgId.ToString();

            common.DBAccess db = common.commonFunction.getDB("propertys");

            string condition = "(SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId + ")";
            db.SetCondition(condition);

            // Counts with the first condition, so this is every asset row of the school.
            lblAll.Text = db.GetCount().ToString();

            // The same filter narrowed to rows not marked SendAndDeliverd. These are local changes
            // the server has not received.
            condition = "(SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId + ")" +
                "AND(SendState<>" + SendStates.SendAndDeliverd + ")";

            db.SetCondition(condition);
            lblNotSent.Text = db.GetCount().ToString();
            // Releases the DBAccess once both counts are read.
            db.Clear();
        }
        private void frmDocs_Load(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Every key is first handed to the shared HandleKeyDown helper. The F4 and Control
        /// branches below run no code.
        /// </summary>
        private void frmDocs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The key name upper-cased, for example "F4" for the F4 key.
            string str = e.KeyCode.ToString().ToUpper();
            common.frmInterface.HandleKeyDown(this, sender, e);
            if (str.Equals("F4"))
            {
              
            }
            if (e.Control)
            {
                
            }
        }

        private void button8_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure focuses the field, shows a message
        /// and returns false. Undelivered assets come first, because SaveProperties deletes all of
        /// the school's rows and would drop them.
        /// </summary>
        bool IsDataEntryValid()
        {
            if (!lblNotSent.Text.Equals("0"))
            {
                string str = "اموالي در سيستم وجود دارد که به پايگاه ارسال نشده اند";
                str += "\nاموال ارسال نشده را به پايگاه ارسال نمائيد";
                str += "\nو يا اينکه آنها را از ليست حذف کنيد";

                common.FarsiMSGBox.Show(str);
                return false;
            }

            if (txtOrgCode.Text.Trim().Equals(""))
            {
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را وارد کنيد");
                return false;
            }

            try
            {
                // Only used to test the text. For example, "12a" throws FormatException and a
                // number beyond the long range throws OverflowException, and both land in the
                // catch below.
                Convert.ToInt64(txtOrgCode.Text.Trim());
            }
            catch
            {
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را بصورت عددي وارد کنيد");
                return false;
            }


            // Only a blank or whitespace-only password is rejected; any other text passes.
            if (txtInternetPassword.Text.Trim().Equals(""))
            {
                txtInternetPassword.Focus();
                common.FarsiMSGBox.Show("کلمه عبور مربوط به اتصال به پايگاه اينترنتي را وارد کنيد");
                return false;
            }

            return true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (IsDataEntryValid() == false)
                return;

            string statusTitle = "";

            // Returns true only when the download, the file checks and the save all succeeded.
            if (!RecieveViaInternet()) return;

            statusTitle = "ليست اموال با موفقيت دريافت گرديد";

            // Logs the receive. SaveProperties has already logged its own event, so a successful
            // receive writes two log entries.
            common.EventsLogManager.SaveEvent(
                    new common.EventsLogClass("اموال",
                        "ارسال ليست اموال به پايگاه از طريق اينترنت",
                        0, 0, common.EventLogOperation.آماده_سازی_فایل_پشتیبان_گیری));

            // After a save, every school row carries SendAndDeliverd, so lblNotSent comes back as
            // "0" and lblAll shows the received asset count.
            loadData();
        }

        /// <summary>
        /// Asks the server for the name of the school's asset file and hands a non-null answer to
        /// DownLoadAndCheckFile.
        /// </summary>
        bool RecieveViaInternet()
        {
            string tempPath = common.commonFunction.getInstallPath() + @"\temp3";
            // Deleting recursively and recreating leaves temp3 empty, so no file from an earlier
            // run can be picked up.
            if (Directory.Exists(tempPath))
            {
                Directory.Delete(tempPath, true);
                Directory.CreateDirectory(tempPath);
            }
            else
            {
                Directory.CreateDirectory(tempPath);
            }

            SendAndRecieveManager SARManager = new SendAndRecieveManager();
            // Null means no file was obtained. errorTitle tells the cases apart: empty means the
            // server has no file, otherwise it holds the error text to show.
            string fileName = SARManager.GetPropertiesFileName(txtOrgCode.Text, txtInternetPassword.Text);

            if (fileName == null)
            {
                if (SARManager.errorTitle.Equals(""))
                {
                    common.FarsiMSGBox.Show("هيچ فايلي جهت دريافت در پايگاه اينترنتي وجود ندارد");
                    return false;
                }
                else
                {
                    common.FarsiMSGBox.Show(SARManager.errorTitle);
                    return false;
                }
            }
            else
                return DownLoadAndCheckFile(fileName);



        }

        /// <summary>
        /// Tries two downloader forms in turn and passes the saved file to CheckFile only if one of
        /// them reports success.
        /// </summary>
        bool DownLoadAndCheckFile(string fileName)
        {
            string tempPath = common.commonFunction.getInstallPath() + @"\temp3";
            if (Directory.Exists(tempPath))
            {
                Directory.Delete(tempPath, true);
                Directory.CreateDirectory(tempPath);
            }
            else
            {
                Directory.CreateDirectory(tempPath);
            }


            //------------------------------------------------

            string sourceUrl = fileName;
            // Splits the URL at its last "/". For example, "x/y/z.bin" gives the name "z.bin" and
            // the path "x/y". Precondition: the URL needs a "/", since with none LastIndexOf
            // returns -1 and the Substring on the next line throws.
            string sourceFileName = sourceUrl.Substring(sourceUrl.LastIndexOf("/") + 1);
            string sourcePath = sourceUrl.Substring(0, sourceUrl.LastIndexOf("/"));

            // One progress window with a maximum of 100 is shared by both download attempts
            // through its progressBar1.
            common.frmProgress fp = common.frmProgress.ShowProgress("در حال دريافت فايل اموال از پايگاه ...", 100);
            bool hasDownLoaded = false;

            try
            {
                common.frmDownLoadSingleFile frmDown =
                    new common.frmDownLoadSingleFile(
                        sourcePath,
                        sourceFileName,
                        tempPath,
                        sourceFileName,
                        fp.progressBar1);

                // The downloader runs modally but invisibly, placed just below this form. The user
                // sees progress only in fp.
                frmDown.Opacity = 0;
                frmDown.StartPosition = FormStartPosition.Manual;
                frmDown.Top = this.Top + this.Height;
                frmDown.ShowDialog();

                // Success is judged by winState equal to NEXT_STATE. Any exception is swallowed so
                // the fallback still runs.
                if (frmDown.winState == common.vars.NEXT_STATE)
                    hasDownLoaded = true;
            }
            catch { }

            if (!hasDownLoaded)
            {
                // A second downloader class is tried only when the first did not report success.
                // It uses the same source, target and progress bar.
                try
                {
                    common.frmDownloadFile frmDown =
                        new common.frmDownloadFile(
                            sourcePath,
                            sourceFileName,
                            tempPath,
                            sourceFileName,
                            fp.progressBar1);

                    frmDown.Opacity = 0;
                    frmDown.StartPosition = FormStartPosition.Manual;
                    frmDown.Top = this.Top + this.Height;
                    frmDown.ShowDialog();

                    if (frmDown.winState == common.vars.NEXT_STATE)
                        hasDownLoaded = true;
                }
                catch { }
            }

            // Closed on both success and failure, before any message box appears.
            fp.Close();

            if (!hasDownLoaded)
            {
                common.FarsiMSGBox.Show("عدم موفقيت در دريافت فايل اموال از پايگاه");
                return false;
            }
            else
            {
                // The local copy of the file is temp3 plus the server file name.
                return CheckFile(tempPath + "\\" + sourceFileName);
            }
        }

        /// <summary>
        /// Unpacks the file, vets it and saves it. A message is shown for each failure, and true is
        /// returned only after SaveProperties finishes.
        /// </summary>
        bool CheckFile(string fileName)
        {
            DataSet ds = null;
            try
            {
                // A missing file, an unreadable file or data that UnpackData rejects all end in
                // the same "invalid file" message.
                byte[] bytes = File.ReadAllBytes(fileName);
                ds = common.DataPacker.UnpackData(bytes);
            }
            catch
            {
                common.FarsiMSGBox.Show("فايل دريافت شده معتبر نمي باشد (ديتا ست)");
                return false;
            }

            DataTable dt = null;

            try
            {
                // A missing PropertyInfo table leaves dt null, and an empty one makes Rows[0]
                // throw. Both exceptions reach the catch below, and only the first row is checked.
                dt = ds.Tables["PropertyInfo"];
                // The file must name the same system as this program's common.vars.systemName.
                if (dt.Rows[0]["SystemName"].ToString().Equals(common.vars.systemName) == false)
                {
                    common.FarsiMSGBox.Show("فايل دريافت شده مربوط به اين سيستم نمي باشد");
                    return false;
                }

                // Compared as text. For example, a file id "1234" matches setting 1234, but
                // "01234" does not.
                if (dt.Rows[0]["SchoolId"].ToString().Equals(SchoolAccounting.Properties.Settings.Default.currentOrgId.ToString()) == false)
                {
                    common.FarsiMSGBox.Show("فايل دريافت شده مربوط به اين آموزشگاه نمي باشد");
                    return false;
                }

            }
            catch
            {
                common.FarsiMSGBox.Show("فايل دريافت شده معتبر نمي باشد");
                return false;
            }

            // Reached only after both checks pass. Exceptions from SaveProperties are caught here
            // and reported as a failed save; clearing db then rolls back its transaction, so the
            // school's old rows stay.
            common.DBAccess db = common.commonFunction.getDB("PropertyTransmiterInfo");
            try
            {
                SaveProperties(ds, db);
            }
            catch
            {
                db.Clear();
                common.FarsiMSGBox.Show("خطا در ثبت اموال دريافتي در سيستم");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces every row of the current school in the asset, transmitter, estate and utility
        /// connection tables with the rows from the file. Deletes run before any insert, all in one
        /// transaction on db. A row with an empty or non-numeric value in a numeric column makes
        /// Convert throw before the commit, so the old rows are not lost.
        /// </summary>
        void SaveProperties(DataSet ds, common.DBAccess db)
        {
            // Everything from here to the Commit shares this transaction. An exception thrown on
            // the way reaches CheckFile's catch before Commit.
            db.BeginTransaction();


            // db was opened on PropertyTransmiterInfo, so this removes transmitter rows tied to
            // the school's assets. It must run before the Propertys delete, because the subquery
            // finds those assets in Propertys.
            db.SetCondition("PropertyId IN(SELECT ID FROM Propertys WHERE SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId + ")");
            db.Delete();

            // From here each table is switched in with SetTableName, and the school's rows are
            // removed by SchoolId.
            db.SetTableName("Propertys");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("electricityGrants");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("estates");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("gasGrants");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("mobileGrants");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("phoneGrants");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();

            db.SetTableName("waterGrants");
            db.SetCondition("SchoolId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            db.Delete();
            // Reads the school's ManagerId from Org. Every inserted or updated asset gets it as
            // PersonId.
            db.SetTableName("Org");
            db.SetCondition("ID=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            long defaultMamoorId = db.GetLong("ManagerId");
            db.RemoveCondition();


            db.SetTableName("Propertys");
            // propertyIds is filled only when this value is above 1. Otherwise it stays empty and
            // every received asset is inserted. The list holds the IDs of the current school's
            // rows still left in Propertys after the delete above.
            long nextPropertyid = db.GetProperValue("ID");
            // BeginTransaction keeps the connection open for all the inserts below; db.Clear at the
            // end releases it.
            
            List<long> propertyIds = new List<long>();
            // Transmitter rows whose PropertyId has already been rewritten. For example, if file
            // asset 5 becomes local 9, its transmitter row turns "5" into "9". Without this list,
            // a later file asset with ID 9 would grab that row as well.
            List<DataRow> remappedTransmiters = new List<DataRow>();
            if (nextPropertyid > 1)
            {
                // Unlike the other conditions in this method, the school id goes in as a parameter
                // here.
                db.SetCondition("SchoolId=@schoolId");
                db.AddParameter("schoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                propertyIds.AddRange(db.GetLongArray("ID"));
                db.RemoveCondition();
            }

            //---------------------------------------------
            //---------   Propertys
            long id = -1;
            // The progress maximum is the row total of the seven tables that call fp.Increase. The
            // transmitter rows are not counted and their loop does not step the bar. A table
            // missing from the file throws here.
            int count = ds.Tables["propertys"].Rows.Count;
            count += ds.Tables["electricityGrants"].Rows.Count;
            count += ds.Tables["estates"].Rows.Count;
            count += ds.Tables["gasGrants"].Rows.Count;
            count += ds.Tables["mobileGrants"].Rows.Count;
            count += ds.Tables["phoneGrants"].Rows.Count;
            count += ds.Tables["waterGrants"].Rows.Count;

            common.frmProgress fp = common.frmProgress.ShowProgress("در حال ثبت ليست اموال ...", count);
            DataRow dr,dr2;
            foreach (var r in ds.Tables["propertys"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                // Cleared for every row, so the previous row's fields and any update condition do
                // not carry into this insert or update.
                db.RemoveCondition();
                db.ResetFieldCount();

                db.AddLong("PropertyTypeId", Convert.ToInt64(dr["PropertyTypeId"].ToString()));
                db.AddLong("LableNumber", Convert.ToInt64(dr["LableNumber"].ToString()));
                db.AddLong("TakingTypeId", Convert.ToInt64(dr["TakingTypeId"].ToString()));
                db.AddLong("TakingDate", Convert.ToInt64(dr["TakingDate"].ToString()));
                db.AddLong("BuyPrice", Convert.ToInt64(dr["BuyPrice"].ToString()));
                // True only when the text is exactly "1". Any other text, "True" included, gives
                // false.
                db.AddBoolean("IsMasrafi", dr["IsMasrafi"].ToString().Equals("1"));
                db.AddLong("AnalyzePrice", Convert.ToInt64(dr["AnalyzePrice"].ToString()));
                db.AddDouble("Amount", Convert.ToDouble(dr["Amount"].ToString()));
                db.AddString("OtherDescribtion", dr["OtherDescribtion"].ToString());
                db.AddString("Comment", dr["Comment"].ToString());
                db.AddLong("StateId", Convert.ToInt64(dr["StateId"].ToString()));
                // The school always comes from settings and never from the file, and the owner is
                // the manager read above.
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.AddLong("PersonId", defaultMamoorId);
                db.AddString("field1", dr["field1"].ToString());
                db.AddString("field1_2", dr["field1_2"].ToString());
                db.AddString("field2", dr["field2"].ToString());
                db.AddString("field3", dr["field3"].ToString());
                db.AddString("field4", dr["field4"].ToString());
                db.AddString("field5", dr["field5"].ToString());
                db.AddString("field5_2", dr["field5_2"].ToString());
                db.AddString("field6", dr["field6"].ToString());
                db.AddString("field7", dr["field7"].ToString());
                db.AddString("field8", dr["field8"].ToString());

                // Every received asset is marked delivered. This is why the not-sent count reads
                // zero after the receive.
                db.AddInteger("SendState", SendStates.SendAndDeliverd);
                // Reset for each row. An empty clientId, including DBNull, which converts to "",
                // leaves -1.
                id = -1;
                if (dr["clientId"] != null)
                {
                    if (!dr["clientId"].ToString().Equals(""))
                    {
                        id = Convert.ToInt64(dr["clientId"].ToString());
                    }
                }

                // An id of -1 or one not in propertyIds is inserted under a new ID. A match
                // updates the existing row instead. With propertyIds empty, every asset is
                // inserted.
                if (propertyIds.IndexOf(id) == -1)
                {
                    // These two values are set only on insert. An update keeps the row's stored
                    // SallPrice and IsInputProperty.
                    db.AddLong("SallPrice", 0);
                    db.AddBoolean("IsInputProperty", true);
                    db.AddLong("ID", nextPropertyid);
                    db.Insert();

                    // Links each transmitter row to the new local ID, matching the file's asset ID
                    // to its PropertyId as text.
                    foreach (var prt in ds.Tables["PropertyTransmiterInfo"].Rows)
                    {
                        dr2 = (DataRow)prt;
                        if (!remappedTransmiters.Contains(dr2) && dr["ID"].ToString().Equals(dr2["PropertyId"].ToString()))
                        {
                            dr2["PropertyId"] = nextPropertyid.ToString();
                            remappedTransmiters.Add(dr2);
                        }
                    }

                    // Advances only on insert, so the inserted IDs are consecutive, for example
                    // 10, 11, 12 for three new assets.
                    nextPropertyid++;
                }
                else
                {
                    // The update targets the matched local row and keeps its ID.
                    db.SetCondition("ID=" + id);
                    db.Update();

                    foreach (var prt in ds.Tables["PropertyTransmiterInfo"].Rows)
                    {
                        dr2 = (DataRow)prt;
                        if (!remappedTransmiters.Contains(dr2) && dr["ID"].ToString().Equals(dr2["PropertyId"].ToString()))
                        {
                            // The transmitter row points at the existing local ID, because no new
                            // row was created.
                            dr2["PropertyId"] = id.ToString();
                            remappedTransmiters.Add(dr2);
                        }
                    }
                    
                }
            }

            //------------------------------
            //----------   PropertyTransmiterInfo
            db.RemoveCondition();
            // The rows are inserted with the PropertyId rewritten above. A row whose PropertyId
            // matched no file asset keeps the file's original value.
            db.SetTableName("PropertyTransmiterInfo");

            foreach (var r in ds.Tables["PropertyTransmiterInfo"].Rows)
            {
                dr = (DataRow)r;
                db.ResetFieldCount();

                db.AddLong("PropertyId", Convert.ToInt64(dr["PropertyId"].ToString()));
                db.AddLong("TransmiterId", Convert.ToInt64(dr["TransmiterId"].ToString()));
                db.AddLong("LetterDate", Convert.ToInt64(dr["LetterDate"].ToString()));
                db.AddString("LetterNo", dr["LetterNo"].ToString());
                db.AddLong("ReturnDate", Convert.ToInt64(dr["ReturnDate"].ToString()));
                db.AddLong("LabelNumber", Convert.ToInt64(dr["LabelNumber"].ToString()));
                db.Insert();
            }

            //-----------------------------
            //-------------------  estates
            db.RemoveCondition();
            db.SetTableName("estates");
            // Each table starts its own ID sequence from GetProperValue. The post-increment gives
            // the first row that value and each later row the next number.
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["estates"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                db.AddString("address", dr["address"].ToString());
                db.AddString("title", dr["title"].ToString());
                // The numeric columns go through Convert.ToInt64, so an empty value aborts the
                // whole save before Commit.
                db.AddLong("estateFunctionalTypeId", Convert.ToInt64(dr["estateFunctionalTypeId"].ToString()));
                db.AddLong("estateLicenceTypeId", Convert.ToInt64(dr["estateLicenceTypeId"].ToString()));
                db.AddLong("estatePositionId", Convert.ToInt64(dr["estatePositionId"].ToString()));
                db.AddLong("estateLordTypeId", Convert.ToInt64(dr["estateLordTypeId"].ToString()));
                db.AddLong("estateLicenceStateId", Convert.ToInt64(dr["estateLicenceStateId"].ToString()));
                db.AddString("bakhshSabti", dr["bakhshSabti"].ToString());
                db.AddString("bakshAsli", dr["bakshAsli"].ToString());
                db.AddString("bakhshFari", dr["bakhshFari"].ToString());
                db.AddString("archivePosition", dr["archivePosition"].ToString());
                db.AddLong("lordDate", Convert.ToInt64(dr["lordDate"].ToString()));
                db.AddLong("bulidDate", Convert.ToInt64(dr["bulidDate"].ToString()));
                db.AddLong("arenaArea", Convert.ToInt64(dr["arenaArea"].ToString()));
                db.AddLong("ayanArea", Convert.ToInt64(dr["ayanArea"].ToString()));
                db.AddString("lordName", dr["lordName"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }

            //-----------------------------
            //-------------------  electricityGrants
            db.RemoveCondition();
            db.SetTableName("electricityGrants");
            // Same pattern as estates. These rows are keyed only by SchoolId, so they are replaced
            // rather than matched.
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["electricityGrants"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                db.AddString("commonNumber", dr["commonNumber"].ToString());
                db.AddLong("tariffTypeId", Convert.ToInt64(dr["tariffTypeId"].ToString()));
                db.AddString("pelaksabti", dr["pelaksabti"].ToString());
                db.AddString("bodyNumber", dr["bodyNumber"].ToString());
                db.AddString("fazAmper", dr["fazAmper"].ToString());
                db.AddLong("takingDate", Convert.ToInt64(dr["takingDate"].ToString()));
                db.AddLong("price", Convert.ToInt64(dr["price"].ToString()));
                db.AddString("comment", dr["comment"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }

            //-----------------------------
            //-------------------  gasGrants
            db.RemoveCondition();
            db.SetTableName("gasGrants");
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["gasGrants"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                db.AddString("commonNumber", dr["commonNumber"].ToString());
                db.AddLong("tariffTypeId", Convert.ToInt64(dr["tariffTypeId"].ToString()));
                // Gas rows add a numeric unit count and keep the capacity as text.
                db.AddLong("unitsNo", Convert.ToInt64(dr["unitsNo"].ToString()));
                db.AddString("pelaksabti", dr["pelaksabti"].ToString());
                db.AddString("bodyNumber", dr["bodyNumber"].ToString());
                db.AddString("capacity", dr["capacity"].ToString());
                db.AddLong("takingDate", Convert.ToInt64(dr["takingDate"].ToString()));
                db.AddLong("price", Convert.ToInt64(dr["price"].ToString()));
                db.AddString("comment", dr["comment"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }

            //-----------------------------
            //-------------------  waterGrants
            db.RemoveCondition();
            db.SetTableName("waterGrants");
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["waterGrants"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                db.AddString("commonNumber", dr["commonNumber"].ToString());
                db.AddLong("tariffTypeId", Convert.ToInt64(dr["tariffTypeId"].ToString()));
                db.AddLong("unitsNo", Convert.ToInt64(dr["unitsNo"].ToString()));
                db.AddString("pelaksabti", dr["pelaksabti"].ToString());
                // The water pipe size and branch count are numeric and parsed like the other IDs.
                db.AddLong("pipeSizeId", Convert.ToInt64(dr["pipeSizeId"].ToString()));
                db.AddLong("branchNo", Convert.ToInt64(dr["branchNo"].ToString()));
                db.AddLong("takingDate", Convert.ToInt64(dr["takingDate"].ToString()));
                db.AddLong("price", Convert.ToInt64(dr["price"].ToString()));
                db.AddString("comment", dr["comment"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }

            //-----------------------------
            //-------------------  phoneGrants
            db.RemoveCondition();
            db.SetTableName("phoneGrants");
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["phoneGrants"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                db.AddString("phoneNo", dr["phoneNo"].ToString());
                // The phone number and its prefix stay text, so leading zeros survive.
                db.AddString("preCode", dr["preCode"].ToString());
                db.AddString("pelaksabti", dr["pelaksabti"].ToString());
                db.AddLong("takingDate", Convert.ToInt64(dr["takingDate"].ToString()));
                db.AddLong("price", Convert.ToInt64(dr["price"].ToString()));
                db.AddString("comment", dr["comment"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }


            //-----------------------------
            //-------------------  mobileGrants
            db.RemoveCondition();
            db.SetTableName("mobileGrants");
            nextPropertyid = db.GetProperValue("ID");
            foreach (var r in ds.Tables["mobileGrants"].Rows)
            {
                dr = (DataRow)r;
                fp.Increase();

                db.ResetFieldCount();
                db.AddLong("ID", nextPropertyid++);
                // Mobile rows carry only the number, the taking date, the price and the comment
                // besides the ID and the school.
                db.AddString("phoneNo", dr["phoneNo"].ToString());
                db.AddLong("takingDate", Convert.ToInt64(dr["takingDate"].ToString()));
                db.AddLong("price", Convert.ToInt64(dr["price"].ToString()));
                db.AddString("comment", dr["comment"].ToString());
                db.AddLong("SchoolId", SchoolAccounting.Properties.Settings.Default.currentOrgId);
                db.Insert();
            }

           

            // Commits all deletes and inserts at once, then releases the connection before the
            // progress window closes.
            db.Commit();
            db.Clear();
            fp.Close();
            // Logs the save. The success message follows, and CheckFile then returns true to the
            // caller chain.
            common.EventsLogManager.SaveEvent(
                    new common.EventsLogClass("اموال",
                        "دريافت ليست اموال از پايگاه",
                        0, 0, common.EventLogOperation.آماده_سازی_فایل_پشتیبان_گیری));
            common.FarsiMSGBox.Show("اموال دريافتي از پايگاه، با موفقيت در سيستم ثبت گرديد");

        }
    }
}
