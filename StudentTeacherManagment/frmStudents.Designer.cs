namespace StudentTeacherManagment
{
    partial class frmStudents
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStudents));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button8 = new System.Windows.Forms.Button();
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintSetting = new System.Windows.Forms.Button();
            this.btnExcelExport = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ID = new common.DoubleNumberBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Address = new System.Windows.Forms.TextBox();
            this.Mobile = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Phone = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTerms = new System.Windows.Forms.Label();
            this.IsInTerm3 = new System.Windows.Forms.CheckBox();
            this.IsInTerm2 = new System.Windows.Forms.CheckBox();
            this.IsInTerm1 = new System.Windows.Forms.CheckBox();
            this.Fields = new common.SearchBox();
            this.rdoField = new System.Windows.Forms.RadioButton();
            this.Degree = new common.NumberBox();
            this.lblDegree = new System.Windows.Forms.Label();
            this.Levels = new common.SearchBox();
            this.rdoLevel = new System.Windows.Forms.RadioButton();
            this.Father = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.LastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExcel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.FirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectExcelFile = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectRpgFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectFromInActiveStudents = new System.Windows.Forms.ToolStripMenuItem();
            this.showSampleExcelFile = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel-16.png");
            this.imageList1.Images.SetKeyName(1, "Edit3.png");
            this.imageList1.Images.SetKeyName(2, "OK-16.png");
            this.imageList1.Images.SetKeyName(3, "plus_16.png");
            this.imageList1.Images.SetKeyName(4, "print-16.png");
            this.imageList1.Images.SetKeyName(5, "ViewN.png");
            this.imageList1.Images.SetKeyName(6, "Rond.png");
            this.imageList1.Images.SetKeyName(7, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(8, "view_choose.png");
            this.imageList1.Images.SetKeyName(9, "Minus.png");
            this.imageList1.Images.SetKeyName(10, "MonyBox.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            // 
            // dgv2_DesignTimeLayout
            // 
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 29);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(724, 183);
            this.dgv2.TabIndex = 0;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Controls.Add(this.btnPrintSetting);
            this.groupBox1.Controls.Add(this.btnExcelExport);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Location = new System.Drawing.Point(10, 224);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(734, 218);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ليست دانش آموزان";
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::StudentTeacherManagment.Properties.Resources.print_16;
            this.btnPrint.Location = new System.Drawing.Point(16, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(25, 23);
            this.btnPrint.TabIndex = 41;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintSetting
            // 
            this.btnPrintSetting.Image = global::StudentTeacherManagment.Properties.Resources.Change_16;
            this.btnPrintSetting.Location = new System.Drawing.Point(47, 0);
            this.btnPrintSetting.Name = "btnPrintSetting";
            this.btnPrintSetting.Size = new System.Drawing.Size(25, 23);
            this.btnPrintSetting.TabIndex = 42;
            this.btnPrintSetting.UseVisualStyleBackColor = true;
            this.btnPrintSetting.Click += new System.EventHandler(this.btnPrintSetting_Click);
            // 
            // btnExcelExport
            // 
            this.btnExcelExport.Image = global::StudentTeacherManagment.Properties.Resources.Excel2_16;
            this.btnExcelExport.Location = new System.Drawing.Point(78, 0);
            this.btnExcelExport.Name = "btnExcelExport";
            this.btnExcelExport.Size = new System.Drawing.Size(25, 23);
            this.btnExcelExport.TabIndex = 43;
            this.btnExcelExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcelExport.UseVisualStyleBackColor = true;
            this.btnExcelExport.Click += new System.EventHandler(this.btnExcelExport_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.ID);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.Address);
            this.groupBox2.Controls.Add(this.Mobile);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.Phone);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lblTerms);
            this.groupBox2.Controls.Add(this.IsInTerm3);
            this.groupBox2.Controls.Add(this.IsInTerm2);
            this.groupBox2.Controls.Add(this.IsInTerm1);
            this.groupBox2.Controls.Add(this.Fields);
            this.groupBox2.Controls.Add(this.rdoField);
            this.groupBox2.Controls.Add(this.Degree);
            this.groupBox2.Controls.Add(this.lblDegree);
            this.groupBox2.Controls.Add(this.Levels);
            this.groupBox2.Controls.Add(this.rdoLevel);
            this.groupBox2.Controls.Add(this.Father);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.LastName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnExcel);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.FirstName);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(10, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(729, 214);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "مشخصات دانش آموز جديد";
            // 
            // ID
            // 
            this.ID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ID.BackColor = System.Drawing.SystemColors.Window;
            this.ID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ID.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ID.Location = new System.Drawing.Point(417, 27);
            this.ID.MaxLength = 12;
            this.ID.Name = "ID";
            this.ID.ReadOnly = false;
            this.ID.ShowZeroValue = false;
            this.ID.Size = new System.Drawing.Size(179, 22);
            this.ID.TabIndex = 0;
            this.ID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ID.UseAsCurrency = true;
            this.ID.Value = 0;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(327, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 16);
            this.label7.TabIndex = 25;
            this.label7.Text = "آدرس : ";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Address
            // 
            this.Address.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Address.Location = new System.Drawing.Point(16, 55);
            this.Address.MaxLength = 100;
            this.Address.Name = "Address";
            this.Address.Size = new System.Drawing.Size(305, 21);
            this.Address.TabIndex = 11;
            // 
            // Mobile
            // 
            this.Mobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Mobile.Location = new System.Drawing.Point(16, 24);
            this.Mobile.MaxLength = 12;
            this.Mobile.Name = "Mobile";
            this.Mobile.Size = new System.Drawing.Size(119, 21);
            this.Mobile.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(141, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "موبايل : ";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Phone
            // 
            this.Phone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Phone.Location = new System.Drawing.Point(202, 25);
            this.Phone.MaxLength = 50;
            this.Phone.Name = "Phone";
            this.Phone.Size = new System.Drawing.Size(119, 21);
            this.Phone.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(327, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 16);
            this.label5.TabIndex = 20;
            this.label5.Text = "تلفن : ";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTerms
            // 
            this.lblTerms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTerms.Enabled = false;
            this.lblTerms.Location = new System.Drawing.Point(156, 110);
            this.lblTerms.Name = "lblTerms";
            this.lblTerms.Size = new System.Drawing.Size(191, 16);
            this.lblTerms.TabIndex = 19;
            this.lblTerms.Text = "نوبت هاي تحصيلي را انتخاب نمائيد";
            this.lblTerms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTerms.Visible = false;
            // 
            // IsInTerm3
            // 
            this.IsInTerm3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm3.Enabled = false;
            this.IsInTerm3.Location = new System.Drawing.Point(247, 183);
            this.IsInTerm3.Name = "IsInTerm3";
            this.IsInTerm3.Size = new System.Drawing.Size(97, 17);
            this.IsInTerm3.TabIndex = 18;
            this.IsInTerm3.Text = "نوبت تابستان";
            this.IsInTerm3.UseVisualStyleBackColor = true;
            this.IsInTerm3.Visible = false;
            // 
            // IsInTerm2
            // 
            this.IsInTerm2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm2.Enabled = false;
            this.IsInTerm2.Location = new System.Drawing.Point(247, 160);
            this.IsInTerm2.Name = "IsInTerm2";
            this.IsInTerm2.Size = new System.Drawing.Size(97, 17);
            this.IsInTerm2.TabIndex = 17;
            this.IsInTerm2.Text = "نوبت دوم";
            this.IsInTerm2.UseVisualStyleBackColor = true;
            this.IsInTerm2.Visible = false;
            // 
            // IsInTerm1
            // 
            this.IsInTerm1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm1.Checked = true;
            this.IsInTerm1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IsInTerm1.Enabled = false;
            this.IsInTerm1.Location = new System.Drawing.Point(247, 137);
            this.IsInTerm1.Name = "IsInTerm1";
            this.IsInTerm1.Size = new System.Drawing.Size(97, 17);
            this.IsInTerm1.TabIndex = 16;
            this.IsInTerm1.Text = "نوبت اول";
            this.IsInTerm1.UseVisualStyleBackColor = true;
            this.IsInTerm1.Visible = false;
            // 
            // Fields
            // 
            this.Fields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Fields.BackColor = System.Drawing.Color.White;
            this.Fields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Fields.Enabled = false;
            this.Fields.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Fields.Location = new System.Drawing.Point(350, 174);
            this.Fields.MainSearchMode = common.DefaultSearchMode.COMBO_SEARCH;
            this.Fields.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Fields.MaxItemShow = 0;
            this.Fields.MinCharSearch = 3;
            this.Fields.MinDigitSearch = 8;
            this.Fields.MinimumSize = new System.Drawing.Size(70, 24);
            this.Fields.Name = "Fields";
            this.Fields.ShowItemMode = common.ShowSearchItemMode.DescriptionToDefault;
            this.Fields.Size = new System.Drawing.Size(246, 24);
            this.Fields.TabIndex = 8;
            // 
            // rdoField
            // 
            this.rdoField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoField.Location = new System.Drawing.Point(602, 174);
            this.rdoField.Name = "rdoField";
            this.rdoField.Size = new System.Drawing.Size(104, 24);
            this.rdoField.TabIndex = 7;
            this.rdoField.TabStop = true;
            this.rdoField.Text = "رشته تحصيلي : ";
            this.rdoField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoField.UseVisualStyleBackColor = true;
            this.rdoField.CheckedChanged += new System.EventHandler(this.rdoField_CheckedChanged);
            // 
            // Degree
            // 
            this.Degree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Degree.BackColor = System.Drawing.SystemColors.Window;
            this.Degree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Degree.Enabled = false;
            this.Degree.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Degree.Location = new System.Drawing.Point(350, 142);
            this.Degree.MaxLength = 2;
            this.Degree.Name = "Degree";
            this.Degree.ReadOnly = false;
            this.Degree.ShowZeroValue = false;
            this.Degree.Size = new System.Drawing.Size(61, 22);
            this.Degree.TabIndex = 6;
            this.Degree.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Degree.UseAsCurrency = false;
            this.Degree.Value = 0;
            // 
            // lblDegree
            // 
            this.lblDegree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDegree.Enabled = false;
            this.lblDegree.Location = new System.Drawing.Point(350, 123);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(64, 16);
            this.lblDegree.TabIndex = 12;
            this.lblDegree.Text = "پايه : ";
            this.lblDegree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Levels
            // 
            this.Levels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Levels.BackColor = System.Drawing.Color.White;
            this.Levels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Levels.Enabled = false;
            this.Levels.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Levels.Location = new System.Drawing.Point(417, 142);
            this.Levels.MainSearchMode = common.DefaultSearchMode.COMBO_SEARCH;
            this.Levels.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Levels.MaxItemShow = 0;
            this.Levels.MinCharSearch = 3;
            this.Levels.MinDigitSearch = 8;
            this.Levels.MinimumSize = new System.Drawing.Size(70, 24);
            this.Levels.Name = "Levels";
            this.Levels.ShowItemMode = common.ShowSearchItemMode.DescriptionToDefault;
            this.Levels.Size = new System.Drawing.Size(179, 24);
            this.Levels.TabIndex = 5;
            // 
            // rdoLevel
            // 
            this.rdoLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoLevel.Location = new System.Drawing.Point(602, 142);
            this.rdoLevel.Name = "rdoLevel";
            this.rdoLevel.Size = new System.Drawing.Size(104, 24);
            this.rdoLevel.TabIndex = 4;
            this.rdoLevel.TabStop = true;
            this.rdoLevel.Text = "مقطع تحصيلي : ";
            this.rdoLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdoLevel.UseVisualStyleBackColor = true;
            this.rdoLevel.CheckedChanged += new System.EventHandler(this.rdoLevel_CheckedChanged);
            // 
            // Father
            // 
            this.Father.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Father.Location = new System.Drawing.Point(417, 108);
            this.Father.MaxLength = 23;
            this.Father.Name = "Father";
            this.Father.Size = new System.Drawing.Size(179, 21);
            this.Father.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(602, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "نام پدر : ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LastName
            // 
            this.LastName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LastName.Location = new System.Drawing.Point(417, 81);
            this.LastName.MaxLength = 23;
            this.LastName.Name = "LastName";
            this.LastName.Size = new System.Drawing.Size(179, 21);
            this.LastName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(602, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "نام خانوادگي : ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcel.ImageKey = "Excel2-16.png";
            this.btnExcel.ImageList = this.imageList1;
            this.btnExcel.Location = new System.Drawing.Point(16, 137);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(209, 28);
            this.btnExcel.TabIndex = 12;
            this.btnExcel.Text = "دريافت ليست دانش آموزان";
            this.btnExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.ImageKey = "plus_16.png";
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(16, 170);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(209, 28);
            this.button1.TabIndex = 13;
            this.button1.Text = "دانش آموز جديد به ليست اضافه شود";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FirstName
            // 
            this.FirstName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstName.Location = new System.Drawing.Point(417, 53);
            this.FirstName.MaxLength = 23;
            this.FirstName.Name = "FirstName";
            this.FirstName.Size = new System.Drawing.Size(179, 21);
            this.FirstName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(602, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "نام : ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(602, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "شماره دانش آموزی : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.LemonChiffon;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectExcelFile,
            this.SelectRpgFile,
            this.mnuSelectFromInActiveStudents,
            this.showSampleExcelFile});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(279, 92);
            // 
            // selectExcelFile
            // 
            this.selectExcelFile.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.selectExcelFile.Name = "selectExcelFile";
            this.selectExcelFile.Size = new System.Drawing.Size(278, 22);
            this.selectExcelFile.Text = "انتخاب فايل اکسل";
            this.selectExcelFile.Click += new System.EventHandler(this.selectExcelFile_Click);
            // 
            // SelectRpgFile
            // 
            this.SelectRpgFile.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.SelectRpgFile.Name = "SelectRpgFile";
            this.SelectRpgFile.Size = new System.Drawing.Size(278, 22);
            this.SelectRpgFile.Text = "انتخاب فايل دريافتي از سيستم دانش آموزي(داس)";
            this.SelectRpgFile.Click += new System.EventHandler(this.SelectRpgFile_Click);
            // 
            // mnuSelectFromInActiveStudents
            // 
            this.mnuSelectFromInActiveStudents.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.mnuSelectFromInActiveStudents.Name = "mnuSelectFromInActiveStudents";
            this.mnuSelectFromInActiveStudents.Size = new System.Drawing.Size(278, 22);
            this.mnuSelectFromInActiveStudents.Text = "انتخاب دانش آموزان از دوره هاي قبل";
            this.mnuSelectFromInActiveStudents.Click += new System.EventHandler(this.mnuSelectFromInActiveStudents_Click);
            // 
            // showSampleExcelFile
            // 
            this.showSampleExcelFile.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.showSampleExcelFile.Name = "showSampleExcelFile";
            this.showSampleExcelFile.Size = new System.Drawing.Size(278, 22);
            this.showSampleExcelFile.Text = "مشاهده نمونه فايل قابل دريافت";
            this.showSampleExcelFile.Click += new System.EventHandler(this.showSampleExcelFile_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(662, 448);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // frmStudents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(755, 483);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.groupBox1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 408);
            this.Name = "frmStudents";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست دانش آموزان";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox FirstName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectExcelFile;
        private System.Windows.Forms.ToolStripMenuItem showSampleExcelFile;
        private System.Windows.Forms.TextBox LastName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem SelectRpgFile;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectFromInActiveStudents;
        private System.Windows.Forms.TextBox Father;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnExcelExport;
        private System.Windows.Forms.Button btnPrintSetting;
        private System.Windows.Forms.Button btnPrint;
        private common.NumberBox Degree;
        private System.Windows.Forms.Label lblDegree;
        public common.SearchBox Levels;
        private System.Windows.Forms.RadioButton rdoLevel;
        public common.SearchBox Fields;
        private System.Windows.Forms.RadioButton rdoField;
        private System.Windows.Forms.Label lblTerms;
        private System.Windows.Forms.CheckBox IsInTerm3;
        private System.Windows.Forms.CheckBox IsInTerm2;
        private System.Windows.Forms.CheckBox IsInTerm1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox Address;
        private System.Windows.Forms.TextBox Mobile;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox Phone;
        private System.Windows.Forms.Label label5;
        private common.DoubleNumberBox ID;
    }
}
