namespace AccountingEngin
{
    partial class frmSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.DocMaxRowsCount = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbInsurancePardakhtaniAccountId = new common.SearchBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbHoghoghAccountId = new common.SearchBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbInsuranceAccountId = new common.SearchBox();
            this.cmbBankAccount = new common.SearchBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbAsnadDaryaftani = new common.SearchBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSandoogh = new common.SearchBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTakhfif = new common.SearchBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbShahrie = new common.SearchBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBestankaran = new common.SearchBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBedehkaran = new common.SearchBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDocSort = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GeneralBookMaxRow = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.DailyBookMaxRow = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkCreateBackupAfterExit = new System.Windows.Forms.CheckBox();
            this.chkCheckExitFromSystem = new System.Windows.Forms.CheckBox();
            this.btnSelectBackgroundImage = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ProxyPort = new common.NumberBox();
            this.lblProxy4 = new System.Windows.Forms.Label();
            this.ProxyPassword = new System.Windows.Forms.TextBox();
            this.lblProxy3 = new System.Windows.Forms.Label();
            this.ProxyUser = new System.Windows.Forms.TextBox();
            this.lblProxy2 = new System.Windows.Forms.Label();
            this.ProxyServer = new System.Windows.Forms.TextBox();
            this.lblProxy1 = new System.Windows.Forms.Label();
            this.UseProxyServer = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.flowLayoutPanel1.AutoScrollMinSize = new System.Drawing.Size(500, 1400);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox6);
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.groupBox8);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(617, 431);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.LavenderBlush;
            this.panel4.Controls.Add(this.label24);
            this.panel4.Location = new System.Drawing.Point(15, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(575, 25);
            this.panel4.TabIndex = 6;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label24.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label24.Location = new System.Drawing.Point(0, 0);
            this.label24.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(575, 25);
            this.label24.TabIndex = 43;
            this.label24.Text = "تنظيمات ويژه";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.DocMaxRowsCount);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.cmbInsurancePardakhtaniAccountId);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.cmbHoghoghAccountId);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.cmbInsuranceAccountId);
            this.groupBox6.Controls.Add(this.cmbBankAccount);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.cmbAsnadDaryaftani);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.cmbSandoogh);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.cmbTakhfif);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.cmbShahrie);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.cmbBestankaran);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.cmbBedehkaran);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.cmbDocSort);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.GeneralBookMaxRow);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.DailyBookMaxRow);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Location = new System.Drawing.Point(15, 39);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(575, 555);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            // 
            // DocMaxRowsCount
            // 
            this.DocMaxRowsCount.Location = new System.Drawing.Point(117, 411);
            this.DocMaxRowsCount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DocMaxRowsCount.MaxLength = 10;
            this.DocMaxRowsCount.Name = "DocMaxRowsCount";
            this.DocMaxRowsCount.Size = new System.Drawing.Size(182, 22);
            this.DocMaxRowsCount.TabIndex = 78;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(304, 415);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(250, 20);
            this.label13.TabIndex = 79;
            this.label13.Text = "تعداد رديف ها در چاپ سند :";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(304, 246);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(250, 24);
            this.label11.TabIndex = 77;
            this.label11.Text = "حساب مربوط به بيمه پرداختني : ";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Visible = false;
            // 
            // cmbInsurancePardakhtaniAccountId
            // 
            this.cmbInsurancePardakhtaniAccountId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInsurancePardakhtaniAccountId.BackColor = System.Drawing.Color.White;
            this.cmbInsurancePardakhtaniAccountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbInsurancePardakhtaniAccountId.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbInsurancePardakhtaniAccountId.Location = new System.Drawing.Point(16, 246);
            this.cmbInsurancePardakhtaniAccountId.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbInsurancePardakhtaniAccountId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbInsurancePardakhtaniAccountId.MaxItemShow = 0;
            this.cmbInsurancePardakhtaniAccountId.MinCharSearch = 3;
            this.cmbInsurancePardakhtaniAccountId.MinDigitSearch = 8;
            this.cmbInsurancePardakhtaniAccountId.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbInsurancePardakhtaniAccountId.Name = "cmbInsurancePardakhtaniAccountId";
            this.cmbInsurancePardakhtaniAccountId.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbInsurancePardakhtaniAccountId.Size = new System.Drawing.Size(283, 24);
            this.cmbInsurancePardakhtaniAccountId.TabIndex = 76;
            this.cmbInsurancePardakhtaniAccountId.Visible = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(304, 278);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(250, 24);
            this.label10.TabIndex = 75;
            this.label10.Text = "حساب مربوط به حقوق پرسنل : ";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Visible = false;
            // 
            // cmbHoghoghAccountId
            // 
            this.cmbHoghoghAccountId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHoghoghAccountId.BackColor = System.Drawing.Color.White;
            this.cmbHoghoghAccountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbHoghoghAccountId.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbHoghoghAccountId.Location = new System.Drawing.Point(16, 278);
            this.cmbHoghoghAccountId.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbHoghoghAccountId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbHoghoghAccountId.MaxItemShow = 0;
            this.cmbHoghoghAccountId.MinCharSearch = 3;
            this.cmbHoghoghAccountId.MinDigitSearch = 8;
            this.cmbHoghoghAccountId.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbHoghoghAccountId.Name = "cmbHoghoghAccountId";
            this.cmbHoghoghAccountId.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbHoghoghAccountId.Size = new System.Drawing.Size(283, 24);
            this.cmbHoghoghAccountId.TabIndex = 74;
            this.cmbHoghoghAccountId.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(304, 214);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(250, 24);
            this.label9.TabIndex = 73;
            this.label9.Text = "حساب مربوط به هزينه بيمه : ";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Visible = false;
            // 
            // cmbInsuranceAccountId
            // 
            this.cmbInsuranceAccountId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInsuranceAccountId.BackColor = System.Drawing.Color.White;
            this.cmbInsuranceAccountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbInsuranceAccountId.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbInsuranceAccountId.Location = new System.Drawing.Point(16, 214);
            this.cmbInsuranceAccountId.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbInsuranceAccountId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbInsuranceAccountId.MaxItemShow = 0;
            this.cmbInsuranceAccountId.MinCharSearch = 3;
            this.cmbInsuranceAccountId.MinDigitSearch = 8;
            this.cmbInsuranceAccountId.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbInsuranceAccountId.Name = "cmbInsuranceAccountId";
            this.cmbInsuranceAccountId.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbInsuranceAccountId.Size = new System.Drawing.Size(283, 24);
            this.cmbInsuranceAccountId.TabIndex = 72;
            this.cmbInsuranceAccountId.Visible = false;
            // 
            // cmbBankAccount
            // 
            this.cmbBankAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBankAccount.BackColor = System.Drawing.Color.White;
            this.cmbBankAccount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbBankAccount.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbBankAccount.Location = new System.Drawing.Point(16, 310);
            this.cmbBankAccount.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbBankAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBankAccount.MaxItemShow = 0;
            this.cmbBankAccount.MinCharSearch = 3;
            this.cmbBankAccount.MinDigitSearch = 8;
            this.cmbBankAccount.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbBankAccount.Name = "cmbBankAccount";
            this.cmbBankAccount.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbBankAccount.Size = new System.Drawing.Size(283, 24);
            this.cmbBankAccount.TabIndex = 6;
            this.cmbBankAccount.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(304, 182);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(250, 24);
            this.label8.TabIndex = 71;
            this.label8.Text = "حساب مربوط به اسناد دريافتني : ";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Visible = false;
            // 
            // cmbAsnadDaryaftani
            // 
            this.cmbAsnadDaryaftani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAsnadDaryaftani.BackColor = System.Drawing.Color.White;
            this.cmbAsnadDaryaftani.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbAsnadDaryaftani.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbAsnadDaryaftani.Location = new System.Drawing.Point(16, 182);
            this.cmbAsnadDaryaftani.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbAsnadDaryaftani.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbAsnadDaryaftani.MaxItemShow = 0;
            this.cmbAsnadDaryaftani.MinCharSearch = 3;
            this.cmbAsnadDaryaftani.MinDigitSearch = 8;
            this.cmbAsnadDaryaftani.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbAsnadDaryaftani.Name = "cmbAsnadDaryaftani";
            this.cmbAsnadDaryaftani.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbAsnadDaryaftani.Size = new System.Drawing.Size(283, 24);
            this.cmbAsnadDaryaftani.TabIndex = 5;
            this.cmbAsnadDaryaftani.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(304, 150);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(250, 24);
            this.label7.TabIndex = 69;
            this.label7.Text = "حساب مربوط به صندوق : ";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Visible = false;
            // 
            // cmbSandoogh
            // 
            this.cmbSandoogh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSandoogh.BackColor = System.Drawing.Color.White;
            this.cmbSandoogh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbSandoogh.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbSandoogh.Location = new System.Drawing.Point(16, 150);
            this.cmbSandoogh.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbSandoogh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSandoogh.MaxItemShow = 0;
            this.cmbSandoogh.MinCharSearch = 3;
            this.cmbSandoogh.MinDigitSearch = 8;
            this.cmbSandoogh.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbSandoogh.Name = "cmbSandoogh";
            this.cmbSandoogh.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbSandoogh.Size = new System.Drawing.Size(283, 24);
            this.cmbSandoogh.TabIndex = 4;
            this.cmbSandoogh.Visible = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(304, 118);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(250, 24);
            this.label6.TabIndex = 67;
            this.label6.Text = "حساب مربوط به تخفيف : ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Visible = false;
            // 
            // cmbTakhfif
            // 
            this.cmbTakhfif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTakhfif.BackColor = System.Drawing.Color.White;
            this.cmbTakhfif.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbTakhfif.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbTakhfif.Location = new System.Drawing.Point(16, 118);
            this.cmbTakhfif.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbTakhfif.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTakhfif.MaxItemShow = 0;
            this.cmbTakhfif.MinCharSearch = 3;
            this.cmbTakhfif.MinDigitSearch = 8;
            this.cmbTakhfif.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbTakhfif.Name = "cmbTakhfif";
            this.cmbTakhfif.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbTakhfif.Size = new System.Drawing.Size(283, 24);
            this.cmbTakhfif.TabIndex = 3;
            this.cmbTakhfif.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(304, 86);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(250, 24);
            this.label5.TabIndex = 65;
            this.label5.Text = "حساب مربوط به درآمد شهريه : ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbShahrie
            // 
            this.cmbShahrie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShahrie.BackColor = System.Drawing.Color.White;
            this.cmbShahrie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbShahrie.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbShahrie.Location = new System.Drawing.Point(16, 86);
            this.cmbShahrie.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbShahrie.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbShahrie.MaxItemShow = 0;
            this.cmbShahrie.MinCharSearch = 3;
            this.cmbShahrie.MinDigitSearch = 8;
            this.cmbShahrie.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbShahrie.Name = "cmbShahrie";
            this.cmbShahrie.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbShahrie.Size = new System.Drawing.Size(283, 24);
            this.cmbShahrie.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(304, 54);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(250, 24);
            this.label4.TabIndex = 63;
            this.label4.Text = "حساب مربوط به بستانکاران : ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Visible = false;
            // 
            // cmbBestankaran
            // 
            this.cmbBestankaran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBestankaran.BackColor = System.Drawing.Color.White;
            this.cmbBestankaran.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbBestankaran.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbBestankaran.Location = new System.Drawing.Point(16, 54);
            this.cmbBestankaran.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbBestankaran.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBestankaran.MaxItemShow = 0;
            this.cmbBestankaran.MinCharSearch = 3;
            this.cmbBestankaran.MinDigitSearch = 8;
            this.cmbBestankaran.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbBestankaran.Name = "cmbBestankaran";
            this.cmbBestankaran.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbBestankaran.Size = new System.Drawing.Size(283, 24);
            this.cmbBestankaran.TabIndex = 1;
            this.cmbBestankaran.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(304, 22);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 24);
            this.label3.TabIndex = 61;
            this.label3.Text = "حساب مربوط به بدهکاران : ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBedehkaran
            // 
            this.cmbBedehkaran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBedehkaran.BackColor = System.Drawing.Color.White;
            this.cmbBedehkaran.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbBedehkaran.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cmbBedehkaran.Location = new System.Drawing.Point(16, 22);
            this.cmbBedehkaran.MainSearchMode = common.DefaultSearchMode.Name;
            this.cmbBedehkaran.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBedehkaran.MaxItemShow = 0;
            this.cmbBedehkaran.MinCharSearch = 3;
            this.cmbBedehkaran.MinDigitSearch = 8;
            this.cmbBedehkaran.MinimumSize = new System.Drawing.Size(70, 24);
            this.cmbBedehkaran.Name = "cmbBedehkaran";
            this.cmbBedehkaran.ShowItemMode = common.ShowSearchItemMode.CodeAndName;
            this.cmbBedehkaran.Size = new System.Drawing.Size(283, 24);
            this.cmbBedehkaran.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(306, 470);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(250, 20);
            this.label2.TabIndex = 59;
            this.label2.Text = "مبناي مرتب سازي اسناد :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDocSort
            // 
            this.cmbDocSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocSort.FormattingEnabled = true;
            this.cmbDocSort.Items.AddRange(new object[] {
            "تاريخ سند",
            "شماره سند"});
            this.cmbDocSort.Location = new System.Drawing.Point(117, 468);
            this.cmbDocSort.Name = "cmbDocSort";
            this.cmbDocSort.Size = new System.Drawing.Size(182, 22);
            this.cmbDocSort.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(304, 310);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 36);
            this.label1.TabIndex = 57;
            this.label1.Text = "حساب بانکي مورد استفاده در عمليات فروش محصولات : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Visible = false;
            // 
            // GeneralBookMaxRow
            // 
            this.GeneralBookMaxRow.Location = new System.Drawing.Point(117, 383);
            this.GeneralBookMaxRow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.GeneralBookMaxRow.MaxLength = 10;
            this.GeneralBookMaxRow.Name = "GeneralBookMaxRow";
            this.GeneralBookMaxRow.Size = new System.Drawing.Size(182, 22);
            this.GeneralBookMaxRow.TabIndex = 8;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(304, 387);
            this.label28.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(250, 20);
            this.label28.TabIndex = 56;
            this.label28.Text = "تعداد رديف ها در دفتر کل و معين و تراز :";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DailyBookMaxRow
            // 
            this.DailyBookMaxRow.Location = new System.Drawing.Point(117, 355);
            this.DailyBookMaxRow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DailyBookMaxRow.MaxLength = 10;
            this.DailyBookMaxRow.Name = "DailyBookMaxRow";
            this.DailyBookMaxRow.Size = new System.Drawing.Size(182, 22);
            this.DailyBookMaxRow.TabIndex = 7;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(304, 359);
            this.label27.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(250, 20);
            this.label27.TabIndex = 54;
            this.label27.Text = "تعداد رديف ها در دفتر روزنامه :";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.LavenderBlush;
            this.panel6.Controls.Add(this.label46);
            this.panel6.Location = new System.Drawing.Point(15, 600);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(575, 25);
            this.panel6.TabIndex = 9;
            // 
            // label46
            // 
            this.label46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label46.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label46.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label46.Location = new System.Drawing.Point(0, 0);
            this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(575, 25);
            this.label46.TabIndex = 43;
            this.label46.Text = "تنظيمات نمايش فرم ها";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkCreateBackupAfterExit);
            this.groupBox8.Controls.Add(this.chkCheckExitFromSystem);
            this.groupBox8.Controls.Add(this.btnSelectBackgroundImage);
            this.groupBox8.Location = new System.Drawing.Point(15, 631);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(575, 161);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            // 
            // chkCreateBackupAfterExit
            // 
            this.chkCreateBackupAfterExit.Location = new System.Drawing.Point(220, 118);
            this.chkCreateBackupAfterExit.Name = "chkCreateBackupAfterExit";
            this.chkCreateBackupAfterExit.Size = new System.Drawing.Size(333, 19);
            this.chkCreateBackupAfterExit.TabIndex = 572;
            this.chkCreateBackupAfterExit.Text = "در هنگام خروج از نرم افزار، نسخه پشتيبان ايجاد گردد";
            this.chkCreateBackupAfterExit.UseVisualStyleBackColor = true;
            // 
            // chkCheckExitFromSystem
            // 
            this.chkCheckExitFromSystem.Location = new System.Drawing.Point(220, 80);
            this.chkCheckExitFromSystem.Name = "chkCheckExitFromSystem";
            this.chkCheckExitFromSystem.Size = new System.Drawing.Size(333, 19);
            this.chkCheckExitFromSystem.TabIndex = 571;
            this.chkCheckExitFromSystem.Text = "در هنگام خروج از نرم افزار، پیام هشدار نمايش داده شود";
            this.chkCheckExitFromSystem.UseVisualStyleBackColor = true;
            // 
            // btnSelectBackgroundImage
            // 
            this.btnSelectBackgroundImage.ImageKey = "Search.png";
            this.btnSelectBackgroundImage.ImageList = this.imageList1;
            this.btnSelectBackgroundImage.Location = new System.Drawing.Point(381, 21);
            this.btnSelectBackgroundImage.Name = "btnSelectBackgroundImage";
            this.btnSelectBackgroundImage.Size = new System.Drawing.Size(172, 34);
            this.btnSelectBackgroundImage.TabIndex = 3;
            this.btnSelectBackgroundImage.Text = "انتخاب تصویر زمینه";
            this.btnSelectBackgroundImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSelectBackgroundImage.UseVisualStyleBackColor = true;
            this.btnSelectBackgroundImage.Click += new System.EventHandler(this.btnSelectBackgroundImage_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "OK.png");
            this.imageList1.Images.SetKeyName(2, "Search.png");
            this.imageList1.Images.SetKeyName(3, "kdmconfig.png");
            this.imageList1.Images.SetKeyName(4, "sync.ico");
            this.imageList1.Images.SetKeyName(5, "Change-16.png");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LavenderBlush;
            this.panel1.Controls.Add(this.label12);
            this.panel1.Location = new System.Drawing.Point(15, 798);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(575, 25);
            this.panel1.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label12.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(575, 25);
            this.label12.TabIndex = 43;
            this.label12.Text = "تنظيمات مربوط به اتصال به اينترنت";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ProxyPort);
            this.groupBox1.Controls.Add(this.lblProxy4);
            this.groupBox1.Controls.Add(this.ProxyPassword);
            this.groupBox1.Controls.Add(this.lblProxy3);
            this.groupBox1.Controls.Add(this.ProxyUser);
            this.groupBox1.Controls.Add(this.lblProxy2);
            this.groupBox1.Controls.Add(this.ProxyServer);
            this.groupBox1.Controls.Add(this.lblProxy1);
            this.groupBox1.Controls.Add(this.UseProxyServer);
            this.groupBox1.Location = new System.Drawing.Point(15, 829);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(575, 186);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // ProxyPort
            // 
            this.ProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ProxyPort.BackColor = System.Drawing.SystemColors.Window;
            this.ProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ProxyPort.Enabled = false;
            this.ProxyPort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.ProxyPort.Location = new System.Drawing.Point(335, 129);
            this.ProxyPort.MaxLength = 4;
            this.ProxyPort.Name = "ProxyPort";
            this.ProxyPort.ReadOnly = false;
            this.ProxyPort.ShowZeroValue = false;
            this.ProxyPort.Size = new System.Drawing.Size(99, 22);
            this.ProxyPort.TabIndex = 579;
            this.ProxyPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ProxyPort.UseAsCurrency = false;
            this.ProxyPort.Value = ((long)(0));
            // 
            // lblProxy4
            // 
            this.lblProxy4.Enabled = false;
            this.lblProxy4.Location = new System.Drawing.Point(439, 131);
            this.lblProxy4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxy4.Name = "lblProxy4";
            this.lblProxy4.Size = new System.Drawing.Size(101, 20);
            this.lblProxy4.TabIndex = 578;
            this.lblProxy4.Text = " شماره پورت : ";
            this.lblProxy4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProxyPassword
            // 
            this.ProxyPassword.Enabled = false;
            this.ProxyPassword.Location = new System.Drawing.Point(300, 102);
            this.ProxyPassword.Name = "ProxyPassword";
            this.ProxyPassword.PasswordChar = '*';
            this.ProxyPassword.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProxyPassword.Size = new System.Drawing.Size(134, 22);
            this.ProxyPassword.TabIndex = 577;
            // 
            // lblProxy3
            // 
            this.lblProxy3.Enabled = false;
            this.lblProxy3.Location = new System.Drawing.Point(439, 102);
            this.lblProxy3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxy3.Name = "lblProxy3";
            this.lblProxy3.Size = new System.Drawing.Size(101, 20);
            this.lblProxy3.TabIndex = 576;
            this.lblProxy3.Text = "کلمه عبور : ";
            this.lblProxy3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProxyUser
            // 
            this.ProxyUser.Enabled = false;
            this.ProxyUser.Location = new System.Drawing.Point(300, 74);
            this.ProxyUser.Name = "ProxyUser";
            this.ProxyUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProxyUser.Size = new System.Drawing.Size(134, 22);
            this.ProxyUser.TabIndex = 575;
            // 
            // lblProxy2
            // 
            this.lblProxy2.Enabled = false;
            this.lblProxy2.Location = new System.Drawing.Point(439, 74);
            this.lblProxy2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxy2.Name = "lblProxy2";
            this.lblProxy2.Size = new System.Drawing.Size(101, 20);
            this.lblProxy2.TabIndex = 574;
            this.lblProxy2.Text = "نام کاربر : ";
            this.lblProxy2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProxyServer
            // 
            this.ProxyServer.Enabled = false;
            this.ProxyServer.Location = new System.Drawing.Point(129, 46);
            this.ProxyServer.Name = "ProxyServer";
            this.ProxyServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ProxyServer.Size = new System.Drawing.Size(305, 22);
            this.ProxyServer.TabIndex = 573;
            // 
            // lblProxy1
            // 
            this.lblProxy1.Enabled = false;
            this.lblProxy1.Location = new System.Drawing.Point(439, 46);
            this.lblProxy1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxy1.Name = "lblProxy1";
            this.lblProxy1.Size = new System.Drawing.Size(101, 20);
            this.lblProxy1.TabIndex = 572;
            this.lblProxy1.Text = "نام سرور : ";
            this.lblProxy1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UseProxyServer
            // 
            this.UseProxyServer.Location = new System.Drawing.Point(220, 21);
            this.UseProxyServer.Name = "UseProxyServer";
            this.UseProxyServer.Size = new System.Drawing.Size(333, 19);
            this.UseProxyServer.TabIndex = 571;
            this.UseProxyServer.Text = "از پروکسی سرور استفاده مي شود";
            this.UseProxyServer.UseVisualStyleBackColor = true;
            this.UseProxyServer.CheckedChanged += new System.EventHandler(this.UseProxyServer_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageIndex = 1;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(528, 453);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "تائيد";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.ImageIndex = 0;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(431, 453);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 34);
            this.button2.TabIndex = 2;
            this.button2.Text = "بستن";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(649, 491);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيمات";
            this.Load += new System.EventHandler(this.frmSetting_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetting_KeyDown);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox GeneralBookMaxRow;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox DailyBookMaxRow;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSelectBackgroundImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDocSort;
        private System.Windows.Forms.CheckBox chkCreateBackupAfterExit;
        private System.Windows.Forms.CheckBox chkCheckExitFromSystem;
        private System.Windows.Forms.Label label3;
        public common.SearchBox cmbBedehkaran;
        private System.Windows.Forms.Label label8;
        public common.SearchBox cmbAsnadDaryaftani;
        private System.Windows.Forms.Label label7;
        public common.SearchBox cmbSandoogh;
        private System.Windows.Forms.Label label6;
        public common.SearchBox cmbTakhfif;
        private System.Windows.Forms.Label label5;
        public common.SearchBox cmbShahrie;
        private System.Windows.Forms.Label label4;
        public common.SearchBox cmbBestankaran;
        public common.SearchBox cmbBankAccount;
        private System.Windows.Forms.Label label9;
        public common.SearchBox cmbInsuranceAccountId;
        private System.Windows.Forms.Label label10;
        public common.SearchBox cmbHoghoghAccountId;
        private System.Windows.Forms.Label label11;
        public common.SearchBox cmbInsurancePardakhtaniAccountId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblProxy4;
        private System.Windows.Forms.TextBox ProxyPassword;
        private System.Windows.Forms.Label lblProxy3;
        private System.Windows.Forms.TextBox ProxyUser;
        private System.Windows.Forms.Label lblProxy2;
        private System.Windows.Forms.TextBox ProxyServer;
        private System.Windows.Forms.Label lblProxy1;
        private System.Windows.Forms.CheckBox UseProxyServer;
        private common.NumberBox ProxyPort;
        private System.Windows.Forms.TextBox DocMaxRowsCount;
        private System.Windows.Forms.Label label13;
    }
}
