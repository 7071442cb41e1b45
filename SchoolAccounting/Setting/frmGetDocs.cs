/*
 * Lets the user receive accounting voucher files for the school and fiscal year held in settings,
 * in one of two modes picked with the radio buttons. In file mode, a zip file chosen from disk is
 * checked with BackupManager and then handed to frmGetAndCheckDocsFile. In internet mode, a search
 * fills the grid with remote file paths. The OK button then downloads every selected row into a
 * temp folder, waits for all downloads, and checks and restores each file, writing the result into
 * that row. The grid's hidden columns carry each row's state from search to download to restore,
 * so a search must run before OK. The OK button's Enabled flag also serves as the busy flag for a
 * download pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;

namespace SchoolAccounting.Setting
{
    /// <summary>
    /// Form for receiving accounting vouchers for the current school, either from a zip file or
    /// from the online service. Each file is checked against the school and fiscal year, then
    /// restored.
    /// </summary>
    public class frmGetDocs : DockContent
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Holds imageList1, so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only and filled from settings. Its text builds the file-dialog filter and is sent
        /// with the internet search.
        /// </summary>
        private System.Windows.Forms.TextBox txtOrgCode;
        private System.Windows.Forms.Button btnSelectCertificate;
        /// <summary>
        /// Masked, limited to 20 characters, and required only in internet mode.
        /// </summary>
        private System.Windows.Forms.TextBox txtInternetPassword;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Neither mode button is checked at start, so IsValidDataEntry blocks every action until
        /// one is chosen.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoFile;
        private System.Windows.Forms.RadioButton rdoInternet;
        private System.Windows.Forms.Label lblOrgName;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Disabled for the whole download pass. The search and OK handlers both test this flag to
        /// refuse re-entry.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblFileName;
        /// <summary>
        /// One row per remote file returned by the search. Rows cannot be added or deleted by the
        /// user.
        /// </summary>
        private System.Windows.Forms.DataGridView dgv1;
        private System.Windows.Forms.Button btnStartInternetSearch;
        /// <summary>
        /// Shown 1-based row number, written by the search.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn rowIndex;
        /// <summary>
        /// Hidden selection flag, set to true for every row by the search. The download code casts
        /// its value to bool.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkSelected;
        /// <summary>
        /// Visible file name: the part of filePath after the last "/".
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn fileAddress;
        /// <summary>
        /// Hidden full remote path, used both to start the download and to view a file.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn filePath;
        /// <summary>
        /// Hidden until a download pass starts. Shows "...", a percentage, or a final status with a
        /// coloured background.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn downloadState;
        /// <summary>
        /// Hidden "0"/"1" marker. Only rows holding "1" are restored.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn isDownloaded;
        /// <summary>
        /// Per-row error or success message. It is hidden again by each new search.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn error;
        /// <summary>
        /// Button column that opens the remote file in the check form without downloading it.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn btnViewFile;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler. All mode-specific controls start
        /// disabled until a radio button enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetDocs));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnStartInternetSearch = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.rowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fileAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.downloadState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDownloaded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.error = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnViewFile = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lblFileName = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSelectCertificate = new System.Windows.Forms.Button();
            this.txtInternetPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rdoInternet = new System.Windows.Forms.RadioButton();
            this.rdoFile = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblOrgName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrgCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnStartInternetSearch);
            this.groupBox1.Controls.Add(this.dgv1);
            this.groupBox1.Controls.Add(this.lblFileName);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnSelectCertificate);
            this.groupBox1.Controls.Add(this.txtInternetPassword);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.rdoInternet);
            this.groupBox1.Controls.Add(this.rdoFile);
            this.groupBox1.Location = new System.Drawing.Point(10, 130);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(672, 339);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "نحوه دريافت اسناد حسابداري را انتخاب کنيد";
            // 
            // btnStartInternetSearch
            // 
            this.btnStartInternetSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartInternetSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStartInternetSearch.Enabled = false;
            this.btnStartInternetSearch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartInternetSearch.ImageIndex = 2;
            this.btnStartInternetSearch.ImageList = this.imageList1;
            this.btnStartInternetSearch.Location = new System.Drawing.Point(127, 115);
            this.btnStartInternetSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStartInternetSearch.Name = "btnStartInternetSearch";
            this.btnStartInternetSearch.Size = new System.Drawing.Size(162, 30);
            this.btnStartInternetSearch.TabIndex = 9;
            this.btnStartInternetSearch.Text = "جستجوي اسناد";
            this.btnStartInternetSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartInternetSearch.UseVisualStyleBackColor = true;
            this.btnStartInternetSearch.Click += new System.EventHandler(this.btnStartInternetSearch_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "OK.png");
            this.imageList1.Images.SetKeyName(2, "Search.png");
            // 
            // dgv1
            // 
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowIndex,
            this.chkSelected,
            this.fileAddress,
            this.filePath,
            this.downloadState,
            this.isDownloaded,
            this.error,
            this.btnViewFile});
            this.dgv1.Location = new System.Drawing.Point(19, 178);
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersWidth = 15;
            this.dgv1.Size = new System.Drawing.Size(632, 155);
            this.dgv1.TabIndex = 8;
            this.dgv1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellContentClick);
            // 
            // rowIndex
            // 
            this.rowIndex.HeaderText = "رديف";
            this.rowIndex.Name = "rowIndex";
            this.rowIndex.ReadOnly = true;
            this.rowIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.rowIndex.Width = 60;
            // 
            // chkSelected
            // 
            this.chkSelected.HeaderText = "اسناد مربوطه ثبت گردند";
            this.chkSelected.Name = "chkSelected";
            this.chkSelected.Visible = false;
            // 
            // fileAddress
            // 
            this.fileAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.fileAddress.HeaderText = "نام فايل";
            this.fileAddress.Name = "fileAddress";
            this.fileAddress.ReadOnly = true;
            this.fileAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fileAddress.Width = 52;
            // 
            // filePath
            // 
            this.filePath.HeaderText = "filePath";
            this.filePath.Name = "filePath";
            this.filePath.ReadOnly = true;
            this.filePath.Visible = false;
            // 
            // downloadState
            // 
            this.downloadState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.downloadState.HeaderText = "وضعيت دريافت";
            this.downloadState.Name = "downloadState";
            this.downloadState.ReadOnly = true;
            this.downloadState.Visible = false;
            // 
            // isDownloaded
            // 
            this.isDownloaded.HeaderText = "isDownloaded";
            this.isDownloaded.Name = "isDownloaded";
            this.isDownloaded.ReadOnly = true;
            this.isDownloaded.Visible = false;
            // 
            // error
            // 
            this.error.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.error.HeaderText = "خطاي بوجود آمده";
            this.error.Name = "error";
            this.error.ReadOnly = true;
            this.error.Visible = false;
            // 
            // btnViewFile
            // 
            this.btnViewFile.HeaderText = "";
            this.btnViewFile.Name = "btnViewFile";
            this.btnViewFile.Text = "مشاهده اسناد";
            this.btnViewFile.Width = 130;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.Enabled = false;
            this.lblFileName.Location = new System.Drawing.Point(127, 50);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(510, 37);
            this.lblFileName.TabIndex = 7;
            this.lblFileName.Text = "فايلي انتخاب نشده است";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Enabled = false;
            this.label7.Location = new System.Drawing.Point(127, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(527, 21);
            this.label7.TabIndex = 6;
            this.label7.Text = "در صورتي که رمز اينترنتي را تغيير نداد ايد، رمز اينترنت شما کد پرسنلي مدير آموزشگاه است";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSelectCertificate
            // 
            this.btnSelectCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectCertificate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSelectCertificate.Enabled = false;
            this.btnSelectCertificate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSelectCertificate.ImageIndex = 2;
            this.btnSelectCertificate.ImageList = this.imageList1;
            this.btnSelectCertificate.Location = new System.Drawing.Point(127, 17);
            this.btnSelectCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSelectCertificate.Name = "btnSelectCertificate";
            this.btnSelectCertificate.Size = new System.Drawing.Size(162, 30);
            this.btnSelectCertificate.TabIndex = 5;
            this.btnSelectCertificate.Text = "انتخاب فايل اسناد";
            this.btnSelectCertificate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectCertificate.UseVisualStyleBackColor = true;
            this.btnSelectCertificate.Click += new System.EventHandler(this.btnSelectCertificate_Click);
            // 
            // txtInternetPassword
            // 
            this.txtInternetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInternetPassword.Enabled = false;
            this.txtInternetPassword.Location = new System.Drawing.Point(350, 121);
            this.txtInternetPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtInternetPassword.MaxLength = 20;
            this.txtInternetPassword.Name = "txtInternetPassword";
            this.txtInternetPassword.PasswordChar = '*';
            this.txtInternetPassword.Size = new System.Drawing.Size(142, 22);
            this.txtInternetPassword.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(498, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(159, 18);
            this.label5.TabIndex = 4;
            this.label5.Text = "رمز ورود به پايگاه اينترنتی :";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdoInternet
            // 
            this.rdoInternet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoInternet.Location = new System.Drawing.Point(377, 90);
            this.rdoInternet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoInternet.Name = "rdoInternet";
            this.rdoInternet.Size = new System.Drawing.Size(288, 24);
            this.rdoInternet.TabIndex = 3;
            this.rdoInternet.TabStop = true;
            this.rdoInternet.Text = "دريافت اسناد از اينترنت";
            this.rdoInternet.UseVisualStyleBackColor = true;
            this.rdoInternet.CheckedChanged += new System.EventHandler(this.rdoInternet_CheckedChanged);
            // 
            // rdoFile
            // 
            this.rdoFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoFile.Location = new System.Drawing.Point(396, 21);
            this.rdoFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdoFile.Name = "rdoFile";
            this.rdoFile.Size = new System.Drawing.Size(269, 22);
            this.rdoFile.TabIndex = 2;
            this.rdoFile.TabStop = true;
            this.rdoFile.Text = "دريافت اسناد بصورت فايل(دريافت از  اداره)";
            this.rdoFile.UseVisualStyleBackColor = true;
            this.rdoFile.CheckedChanged += new System.EventHandler(this.rdoFile_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.lblOrgName);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.txtOrgCode);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(10, 10);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(675, 114);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "مشخصات آموزشگاه";
            // 
            // lblOrgName
            // 
            this.lblOrgName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrgName.Location = new System.Drawing.Point(206, 82);
            this.lblOrgName.Name = "lblOrgName";
            this.lblOrgName.Size = new System.Drawing.Size(304, 18);
            this.lblOrgName.TabIndex = 5;
            this.lblOrgName.Text = "هيچ آموزشگاهي انتخاب نشده است";
            this.lblOrgName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(514, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 18);
            this.label6.TabIndex = 4;
            this.label6.Text = "نام آموزشگاه :";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrgCode
            // 
            this.txtOrgCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrgCode.Location = new System.Drawing.Point(364, 32);
            this.txtOrgCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtOrgCode.MaxLength = 10;
            this.txtOrgCode.Name = "txtOrgCode";
            this.txtOrgCode.ReadOnly = true;
            this.txtOrgCode.Size = new System.Drawing.Size(142, 22);
            this.txtOrgCode.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(514, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "کد شناسائي آموزشگاه :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ImageIndex = 1;
            this.btnOk.ImageList = this.imageList1;
            this.btnOk.Location = new System.Drawing.Point(300, 477);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(106, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "تائيد";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ImageIndex = 0;
            this.btnCancel.ImageList = this.imageList1;
            this.btnCancel.Location = new System.Drawing.Point(555, 477);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "بستن";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmGetDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(697, 518);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(656, 556);
            this.Name = "frmGetDocs";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "دريافت اسناد حسابداري";
            this.Load += new System.EventHandler(this.frmGetOrgCertificate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGetDocs_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor And Objects
        //*********************************************Objects************************************
        //****************************************************************************************
        public int winState=common.vars.CANCEL_STATE;
        /// <summary>
        /// Path of the zip file chosen in file mode. It stays empty until a file passes the check.
        /// </summary>
        private string DocsFileName = "";//نام فايل اسناد
        //*********************************************Method*************************************
        //****************************************************************************************
        public frmGetDocs()
        {
            // Must run first, because it creates the text box and label filled below.
            InitializeComponent();
            // Fills the school fields only when a school is selected. Otherwise the code box stays
            // empty and IsValidDataEntry stops every action.
            if (Properties.Settings.Default.currentOrgId > 0)
            {
                // The code box is read-only, so this settings value is the only way it gets text.
                txtOrgCode.Text = Properties.Settings.Default.currentOrgId.ToString();
                lblOrgName.Text = Properties.Settings.Default.currentOrgTitle;
            }
        }
        //****************************************************************************************

        #endregion

        #region General
        //-------------------------------------------------------------
        private void frmGetOrgCertificate_Load(object sender, EventArgs e)
        {
            
        }
        //------------------------------------------------------------------
        private bool IsValidDataEntry()
        {
            // Checks run in order, and the first failure focuses the field where relevant, shows a
            // message and returns false. An empty or all-space code is rejected first.
            if (txtOrgCode.Text.Trim().Equals(""))
            {
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را وارد کنيد");
                return false;
            }
            try
            {
                // The converted value is discarded. This call only tests that the code is numeric.
                Convert.ToInt64(txtOrgCode.Text.Trim());
            }
            catch
            {
                // Reached for non-numeric text or a number too large for a long.
                txtOrgCode.Focus();
                common.FarsiMSGBox.Show("کد آموزشگاه را بصورت عددي وارد کنيد");
                return false;
            }
            // A mode must be chosen before the dialog or search can run.
            if (!rdoFile.Checked && !rdoInternet.Checked)
            {
                common.FarsiMSGBox.Show("نحوه جستجوي اسناد را انتخاب کنيد");
                return false;
            }
            if (rdoInternet.Checked)
            {
                // The password is only needed for the internet search, so file mode ignores this
                // box.
                if (txtInternetPassword.Text.Trim().Equals(""))
                {
                    txtInternetPassword.Focus();
                    common.FarsiMSGBox.Show("کلمه عبور مربوط به اتصال به پايگاه اينترنتي را وارد کنيد");
                    return false;
                }
            }
            return true;
        }
        //------------------------------------------------------------------
        private void rdoFile_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this button becomes checked. Unchecking is handled by the other
            // button's handler, because both buttons share groupBox1 and switch each other off.
            if (rdoFile.Checked)
            {
                // Each CheckedChanged handler acts only for the button being checked. It enables
                // the controls for that mode and disables the other mode's controls.
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
                btnStartInternetSearch.Enabled = rdoInternet.Checked;

               
                 // File-mode controls follow rdoFile, which is true here.
                 btnSelectCertificate.Enabled = rdoFile.Checked;
                lblFileName.Enabled = rdoFile.Checked;
                // The grid is usable only in internet mode.
                dgv1.Enabled = rdoInternet.Checked;
            }
        }
        //-----------------------------------------------------
        private void rdoInternet_CheckedChanged(object sender, EventArgs e)
        {
            // Same assignments as the file handler, but here rdoInternet is true and rdoFile
            // false. The result is the reverse enable pattern.
            if (rdoInternet.Checked)
            {
                label5.Enabled = rdoInternet.Checked;
                txtInternetPassword.Enabled = rdoInternet.Checked;
                label7.Enabled = rdoInternet.Checked;
                btnStartInternetSearch.Enabled = rdoInternet.Checked;
                btnSelectCertificate.Enabled = rdoFile.Checked;
                lblFileName.Enabled = rdoFile.Checked;
                dgv1.Enabled = rdoInternet.Checked;
            }
        }
        //-----------------------------------------------------
        private void btnSelectCertificate_Click(object sender, EventArgs e)
        {
            // Validation also confirms that the school code is numeric before it is placed in the
            // file filter.
            if (!IsValidDataEntry())
                return;
            // Cleared before the dialog, so a cancelled or rejected pick leaves no file name set.
            DocsFileName = "";
            OpenFileDialog dlg = new OpenFileDialog();
            // Only zip files named after the school code are offered. For code 1234 the pattern is
            // "SchAccDocs-1234-*.zip".
            dlg.Filter = "SchAccDocs-" + txtOrgCode.Text.Trim() + "-*.zip|SchAccDocs-" + txtOrgCode.Text.Trim() + "-*.zip";
            // Pre-fills the name box with the fixed prefix, so the user only completes the rest.
            dlg.FileName = "SchAccDocs-" + txtOrgCode.Text.Trim() + "-";
            // A cancelled dialog returns with DocsFileName still empty.
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // errorTitle on this instance carries the reason after a failed check.
            AccountingEngin.BackupManager bm = new AccountingEngin.BackupManager();
            // Validation uses the school and fiscal year stored in settings, not the text box. The
            // box is read-only and filled from those settings.
            if (!bm.CheckInternetBackupFile(dlg.FileName,Properties.Settings.Default.currentOrgId,Properties.Settings.Default.currentFiscalYearId))
            {
                common.FarsiMSGBox.Show(bm.errorTitle);
                return;
            }
            // Stored only after the file passes the school and fiscal-year check.
            DocsFileName = dlg.FileName;
            lblFileName.Text = dlg.FileName;
            // The check form opens straight after a valid pick. The OK button in file mode reopens
            // it with the same stored name.
            CheckAndSaveFile();
        }
        //------------------------------------------------------------
        private void CheckAndSaveFile()
        {
            // File mode passes the chosen zip path with true. Viewing from the grid passes the
            // remote path with false.
            frmGetAndCheckDocsFile f = new frmGetAndCheckDocsFile(DocsFileName, true);
            // Modal, so this form waits until the check form closes.
            f.ShowDialog();
        }
        //------------------------------------------------------------
        private void CheckAndSaveIntenetFile()
        {
            // Runs the whole internet pass: counts the selected rows, checks connectivity, clears
            // the temp folder, starts one download per selected row, polls until all finish, then
            // checks and restores each downloaded file. With no rows, it stops before touching the
            // temp folder.
            if (dgv1.Rows.Count == 0)
            {
                common.FarsiMSGBox.Show("هيچ فايلي جهت دريافت از پايگاه وجود ندارد");
                return;
            }
            //چک می شود که آیا فایلی برای دریافت انتخاب شده است یا خیر
            int num_selecteed = 0;
            // The bool cast relies on every row having chkSelected set, which the search always
            // does.
            foreach(DataGridViewRow row in dgv1.Rows)
                if ((bool)row.Cells[this.chkSelected.Name].Value)
                    num_selecteed++;
            // Every row starts selected, so this holds only when the grid has no rows, which the
            // test above already catches.
            if (num_selecteed == 0)
            {
                common.FarsiMSGBox.Show("هيچ فايلي جهت دريافت انتخاب نشده است");
                return;
            }
            //چک کردن اتصال به اینترنت
            if (!InternetManager.CheckConnection.IsConnectedToInternet())
            {
                common.FarsiMSGBox.Show("اتصال به اينترنت برقرار نيست");
                return;
            }
            foreach (DataGridViewRow row in dgv1.Rows)
            {
                // Clears the messages left by an earlier pass on every row, selected or not.
                row.Cells[error.Name].Value = "";
                row.Cells[downloadState.Name].Value ="...";
                // Resets the status colour to the row's own style, so the alternate-row shading
                // returns after a red or green result.
                row.Cells[downloadState.Name].Style.BackColor = row.DefaultCellStyle.BackColor;
            }
            btnOk.Enabled = false;
            // Disabling the grid stops the user from changing rows while the DoEvents loop runs.
            dgv1.Enabled = false;
            //ایجاد یک شاخه موقت برای ذخیره موقت فایل
            string tempDir = common.commonFunction.getInstallPath()+"\\temp3";
            // The temp folder is emptied, including subfolders, before each run. Files left from
            // an earlier run are therefore never checked or restored.
            if (Directory.Exists(tempDir))
            {
                // Delete then recreate gives an empty folder with the same path.
                Directory.Delete(tempDir, true);
                Directory.CreateDirectory(tempDir);
            }
            else
                Directory.CreateDirectory(tempDir);
            //دانلود فایل ها
            InternetManager.DownLoader[] myDownloadState = new InternetManager.DownLoader[num_selecteed];
            // Slot i of myDownloadState belongs to the i-th checked row in grid order. The start
            // loop and the poll loop both advance index only on checked rows, so the selection
            // must not change in between.
            int index = 0;
            // The status and error columns appear once downloading begins. A new search hides them
            // again.
            error.Visible = true;
            downloadState.Visible = true;
            
            foreach(DataGridViewRow row in dgv1.Rows)
            {
                // Local name for the download target. For "docs/SchAccDocs-1234-5.zip" the part
                // after the last "/" is "SchAccDocs-1234-5.zip". With no "/" or "\", LastIndexOf
                // returns -1, so Substring(0) keeps the whole string.
                string fName;
                if (!(bool)row.Cells[this.chkSelected.Name].Value)
                    continue;
                fName = row.Cells[filePath.Name].Value.ToString().Trim();
                if (fName.IndexOf("/") >= 0)
                    fName = fName.Substring(fName.LastIndexOf("/") + 1);
                else
                    fName = fName.Substring(fName.LastIndexOf("\\") + 1);
                // A fresh downloader per selected row. Its state is read back only through the
                // matching array slot.
                myDownloadState[index] = new InternetManager.DownLoader();
                // Source is the full remote path and target is the temp folder plus the local
                // name. The poll loop below waits on IsFinished for every slot.
                myDownloadState[index].StartDownload(row.Cells[filePath.Name].Value.ToString().Trim(), tempDir+"\\"+fName);
                index++;
            }
            //چک می شود که آیا فایل همه فایل ها به اتمام رسیده است اگر خیر ، رشته اصلی را به دست دانلود می دهیم.
            bool continueCheck = true;
            // Reset at the start of each pass, so a download counted earlier is counted again, not
            // added twice.
            int numFinished = 0;
            // Polls until every selected download is finished. Application.DoEvents keeps the grid
            // repainting between passes. Each pass recounts from zero, and the loop ends when the
            // number of finished downloads equals the number of selected rows.
            while (continueCheck)
            {
                index = 0;
                numFinished = 0;
                foreach (DataGridViewRow row in dgv1.Rows)
                {
                    InternetManager.DownLoader dlr;
                    if (!(bool)row.Cells[this.chkSelected.Name].Value)
                        continue;
                    dlr = myDownloadState[index];
                    // An error is tested before cancel, so a download that is both finished with
                    // an error and cancelled shows as an error.
                    if(dlr.IsFinished)
                    {
                        // A finished row counts toward the exit test whatever its outcome.
                        numFinished++;
                        if (dlr.HasError)
                        {
                            row.Cells[downloadState.Name].Value = "خطا";
                            row.Cells[error.Name].Value = "[خطاي شماره : " + dlr.errorNumber + "]" + dlr.errorText;
                            row.Cells[downloadState.Name].Style.BackColor = Color.Red;
                            row.Cells[isDownloaded.Name].Value = "0";
                        }
                        else if (dlr.IsCanceled)
                        {
                            row.Cells[downloadState.Name].Value = "متوقف";
                            row.Cells[downloadState.Name].Style.BackColor = Color.LightBlue;
                            row.Cells[isDownloaded.Name].Value = "0";
                        }
                        else
                        {
                            row.Cells[downloadState.Name].Value = "100%";
                            row.Cells[downloadState.Name].Style.BackColor = Color.Green;
                            row.Cells[isDownloaded.Name].Value = "1";
                        }
                    }
                    else
                    {
                        try
                        {
                            // Guards the division. While the size is unknown, the cell keeps its
                            // previous text, "..." at first.
                            if (dlr.FileSize > 0)
                            {
                                // The percentage is shown only once the size is known. For
                                // example, 512 of 2048 bytes read gives 512*100/2048 = 25%. Any
                                // failure while computing it shows 0%.
                                row.Cells[downloadState.Name].Value = Convert.ToString((int)((dlr.ReadedSize * 100) / dlr.FileSize)) + "%";
                            }
                        }
                        catch
                        {
                            row.Cells[downloadState.Name].Value = "0%";
                        }
                    }
                    // Advanced only for selected rows, keeping the array slot in step with the
                    // row.
                    index++;
                }
                // Lets the grid repaint the new status text before the next pass.
                Application.DoEvents();
                // After a pass, index equals the number of selected rows, so the loop ends when
                // every download reports finished.
                if (index == numFinished)
                    continueCheck = false;
            }
            //چک کردن فایل های ذخیره شده و بازسازی اسناد
            AccountingEngin.BackupManager bm = new AccountingEngin.BackupManager();
            // One BackupManager serves every row. Its errorTitle is read right after each failing
            // call, before the next row can overwrite it.
            foreach (DataGridViewRow row in dgv1.Rows)
            {
                string fName;
                if (!(bool)row.Cells[this.chkSelected.Name].Value)
                    continue;
                // Only rows whose download completed without error or cancel are marked "1". Other
                // rows keep the status from the poll loop and are not restored.
                if (!row.Cells[isDownloaded.Name].Value.ToString().Equals("1"))
                    continue;
                // The local name here is taken from fileAddress, which already holds the part
                // after the last "/". The download at 606 used filePath, so for a path containing
                // "/" both give the same name, for example "SchAccDocs-1234-5.zip".
                fName = row.Cells[fileAddress.Name].Value.ToString().Trim();
                if (fName.IndexOf("/") >= 0)
                    fName = fName.Substring(fName.LastIndexOf("/") + 1);
                else
                    fName = fName.Substring(fName.LastIndexOf("\\") + 1);
                // A marked download whose file is not on disk only gets a message. Its status
                // column still shows the poll result.
                if (!(File.Exists(tempDir+"\\"+fName)))
                {
                    row.Cells[error.Name].Value = "فايل دانلود شده بر روي ديسک موجود نمي باشد";
                    continue;
                }
                // Each file is checked against the current school and fiscal year before
                // restoring. A failure is written to that row, and the next row is still
                // processed.
                if (!bm.CheckInternetBackupFile(tempDir + "\\" + fName,Properties.Settings.Default.currentOrgId,Properties.Settings.Default.currentFiscalYearId))
                {
                    row.Cells[error.Name].Value = bm.errorTitle;
                    continue;
                }
                // Restore runs only after the school and fiscal-year check passes for that same
                // file.
                if (bm.RestorInternetBackup(tempDir + "\\" + fName))
                    row.Cells[error.Name].Value = "اسناد با موفقيت ثبت گرديدند";
                else
                    row.Cells[error.Name].Value = bm.errorTitle;
            }
            // Re-enabled only after every selected row has been downloaded and processed.
            btnOk.Enabled = true;
            // The grid is re-enabled with the OK button, so the view button works again only after
            // the pass ends.
            dgv1.Enabled = true;
        }
        //-------------------------------------------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Does nothing while a download pass has the button disabled.
            if (!btnOk.Enabled)
                return;
            // Dispatches on the mode. The event is logged after the chosen action returns,
            // whatever its outcome.
            if (rdoFile.Checked)
            {
                CheckAndSaveFile();
                common.EventsLogManager.SaveEvent(new common.EventsLogClass("اسناد", "دريافت اسناد از فايل دريافتي از اداره", 0, 0, common.EventLogOperation.Access_To_Form));
            }
            else
            {
                CheckAndSaveIntenetFile();
                common.EventsLogManager.SaveEvent(new common.EventsLogClass("اسناد", "دريافت اسناد از فايل دريافتي از اينترنت", 0, 0, common.EventLogOperation.Access_To_Form));
            }
        }
        //-------------------------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form. winState keeps the cancel value it started with.
            Close();
        }
        //-------------------------------------------------------------
        private void btnStartInternetSearch_Click(object sender, EventArgs e)
        {
            // Does nothing while a download pass has the OK button disabled.
            if (!btnOk.Enabled)
                return;
            // The password requirement applies here because only internet mode enables this
            // button.
            if (!IsValidDataEntry())
                return;
            // Each search replaces the previous list rather than adding to it.
            dgv1.Rows.Clear();
            error.Visible = false;
            downloadState.Visible = false;
              //نام فایل هایی که باید دریافت شوند را از پایگاه اینترنتی می گیریم
            AccountingEngin.SendAndRecieveManager sr = new AccountingEngin.SendAndRecieveManager();
            // Sends the code and password as typed, without trimming, plus the fiscal year from
            // settings.
            string[] result = sr.GetDocsFilesName(txtOrgCode.Text,txtInternetPassword.Text,Properties.Settings.Default.currentFiscalYearId);
            // The message depends on errorTitle, as noted below.
            if (result == null)
            {
                // A null result with an empty errorTitle means no files exist. A non-empty
                // errorTitle carries the failure message.
                if (sr.errorTitle.Equals(""))
                    common.FarsiMSGBox.Show("هيچ فايلي جهت دريافت در پايگاه اينترنتي وجود ندارد");
                else
                    common.FarsiMSGBox.Show(sr.errorTitle);
            }
            else
            {
                // Each string is one remote path. The visible name keeps only the part after the
                // last "/", so "a/b/f.zip" shows "f.zip", and a path with no "/" is shown whole.
                foreach(string s in result)
                {
                    dgv1.Rows.Add();
                    // Rows.Add appends at the end, so the new row is the last one.
                    DataGridViewRow row = dgv1.Rows[dgv1.Rows.Count - 1];
                    // Odd rows get a light blue background to shade alternate rows.
                    if ((row.Index % 2) == 1)
                        row.DefaultCellStyle.BackColor = Color.FromArgb(225, 236, 252);

                    // Row numbers shown to the user are 1-based.
                    row.Cells[rowIndex.Name].Value = Convert.ToString(row.Index + 1);
                    row.Cells[fileAddress.Name].Value = s.Substring(s.LastIndexOf("/") + 1);
                    row.Cells[filePath.Name].Value = s;
                    // Every listed file starts selected. The selection column is hidden, so all
                    // listed files are downloaded.
                    row.Cells[chkSelected.Name].Value = true;
                    // Starts at "0" so a row that is never downloaded is skipped in the restore
                    // pass.
                    row.Cells[isDownloaded.Name].Value = "0";
                    // Cell text is set per row even though the column also has Text set.
                    row.Cells[btnViewFile.Name].Value = "مشاهده اسناد";
                }
            }

        }
        //--------------------------------------------------------------
        private void frmGetDocs_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is passed to the shared form helper together with this form.
            common.frmInterface.HandleKeyDown(this, sender, e);
        }
        //--------------------------------------------------------------
        private void dgv1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row -1 and have no file to show.
            if (e.RowIndex == -1)
                return;
            // Only the view-button column reacts. Clicks in other cells do nothing.
            if (e.ColumnIndex == btnViewFile.Index)
            {
                // Passes the remote path with false, so the check form works from the remote file.
                // Any listed row can be viewed, whether downloaded or not.
                frmGetAndCheckDocsFile f = new frmGetAndCheckDocsFile(dgv1.Rows[e.RowIndex].Cells[filePath.Name].Value.ToString(), false);
                f.ShowDialog();
            }
        }
        #endregion
    }
}
