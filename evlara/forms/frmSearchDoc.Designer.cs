namespace evlara.forms
{
	partial class frmSearchDoc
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchDoc));
			this.txtChequeNo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.button2 = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label18 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbAccounts = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuEditProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lblCount = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPage = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.txtDocNo = new System.Windows.Forms.TextBox();
			this.txtDocTitle = new System.Windows.Forms.TextBox();
			this.txtCreditorFrom = new System.Windows.Forms.TextBox();
			this.txtDebtorFrom = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbMiddleAccounts = new System.Windows.Forms.ComboBox();
			this.lblMiddle = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtCreditorTo = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDebtorTo = new System.Windows.Forms.TextBox();
			this.faDate2 = new System.FaDate();
			this.faDate1 = new System.FaDate();
			this.rowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.docTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.issueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.debtorAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.creditorAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.detail = new System.Windows.Forms.DataGridViewImageColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtChequeNo
			// 
			this.txtChequeNo.Location = new System.Drawing.Point(444, 74);
			this.txtChequeNo.Margin = new System.Windows.Forms.Padding(2);
			this.txtChequeNo.Name = "txtChequeNo";
			this.txtChequeNo.Size = new System.Drawing.Size(134, 22);
			this.txtChequeNo.TabIndex = 2;
			this.txtChequeNo.TextChanged += new System.EventHandler(this.txtCheque_TextChanged);
			this.txtChequeNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLableNumber_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(582, 80);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 17);
			this.label2.TabIndex = 35;
			this.label2.Text = "شماره چک :";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.rowIndex,
			this.docId,
			this.docNo,
			this.docTitle,
			this.issueDate,
			this.debtorAmount,
			this.creditorAmount,
			this.detail});
			this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridView1.Location = new System.Drawing.Point(11, 222);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(710, 212);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv1_MouseDown);
			this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv1_CellMouseDown);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.ImageIndex = 0;
			this.button2.ImageList = this.imageList1;
			this.button2.Location = new System.Drawing.Point(629, 441);
			this.button2.Margin = new System.Windows.Forms.Padding(2);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(91, 28);
			this.button2.TabIndex = 5;
			this.button2.Text = "بستن";
			this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
			this.imageList1.Images.SetKeyName(1, "Next.png");
			this.imageList1.Images.SetKeyName(2, "Previous.png");
			this.imageList1.Images.SetKeyName(3, "Search.png");
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(194, 122);
			this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(64, 18);
			this.label18.TabIndex = 561;
			this.label18.Text = "تا تاريخ :";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(194, 84);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(69, 15);
			this.label7.TabIndex = 557;
			this.label7.Text = "از تاريخ :";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(582, 51);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(97, 17);
			this.label6.TabIndex = 570;
			this.label6.Text = "شرح سند :";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbAccounts
			// 
			this.cmbAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAccounts.FormattingEnabled = true;
			this.cmbAccounts.Location = new System.Drawing.Point(12, 17);
			this.cmbAccounts.Margin = new System.Windows.Forms.Padding(2);
			this.cmbAccounts.Name = "cmbAccounts";
			this.cmbAccounts.Size = new System.Drawing.Size(177, 22);
			this.cmbAccounts.TabIndex = 3;
			this.cmbAccounts.SelectedIndexChanged += new System.EventHandler(this.stateId_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(194, 18);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 17);
			this.label1.TabIndex = 577;
			this.label1.Text = "سرفصل :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuEditProperty});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.contextMenuStrip1.Size = new System.Drawing.Size(187, 26);
			// 
			// mnuEditProperty
			// 
			this.mnuEditProperty.Name = "mnuEditProperty";
			this.mnuEditProperty.Size = new System.Drawing.Size(186, 22);
			this.mnuEditProperty.Text = "مشاهده جزئیات و ویرایش";
			this.mnuEditProperty.Click += new System.EventHandler(this.mnuEditProperty_Click);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(271, 86);
			this.checkBox1.Margin = new System.Windows.Forms.Padding(2);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(15, 14);
			this.checkBox1.TabIndex = 7;
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(582, 21);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(97, 17);
			this.label4.TabIndex = 581;
			this.label4.Text = "شماره سند :";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCount
			// 
			this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCount.Location = new System.Drawing.Point(27, 440);
			this.lblCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(70, 26);
			this.lblCount.TabIndex = 585;
			this.lblCount.Text = "0";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Location = new System.Drawing.Point(101, 440);
			this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 26);
			this.label5.TabIndex = 584;
			this.label5.Text = "تعداد کل :";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtPage
			// 
			this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPage.Location = new System.Drawing.Point(337, 443);
			this.txtPage.Margin = new System.Windows.Forms.Padding(2);
			this.txtPage.Name = "txtPage";
			this.txtPage.Size = new System.Drawing.Size(37, 22);
			this.txtPage.TabIndex = 3;
			this.txtPage.Text = "1";
			this.txtPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtPage.TextChanged += new System.EventHandler(this.txtPage_TextChanged);
			// 
			// button6
			// 
			this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button6.FlatAppearance.BorderColor = System.Drawing.Color.LemonChiffon;
			this.button6.FlatAppearance.BorderSize = 2;
			this.button6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MistyRose;
			this.button6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.button6.ImageIndex = 2;
			this.button6.ImageList = this.imageList1;
			this.button6.Location = new System.Drawing.Point(294, 441);
			this.button6.Margin = new System.Windows.Forms.Padding(2);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(39, 28);
			this.button6.TabIndex = 2;
			this.button6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// button5
			// 
			this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button5.FlatAppearance.BorderColor = System.Drawing.Color.LemonChiffon;
			this.button5.FlatAppearance.BorderSize = 2;
			this.button5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MistyRose;
			this.button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.button5.ImageIndex = 1;
			this.button5.ImageList = this.imageList1;
			this.button5.Location = new System.Drawing.Point(378, 441);
			this.button5.Margin = new System.Windows.Forms.Padding(2);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(39, 28);
			this.button5.TabIndex = 4;
			this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button3
			// 
			this.button3.FlatAppearance.BorderColor = System.Drawing.Color.LemonChiffon;
			this.button3.FlatAppearance.BorderSize = 2;
			this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.MistyRose;
			this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.button3.ImageIndex = 3;
			this.button3.ImageList = this.imageList1;
			this.button3.Location = new System.Drawing.Point(12, 164);
			this.button3.Margin = new System.Windows.Forms.Padding(2);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(120, 28);
			this.button3.TabIndex = 10;
			this.button3.Text = "جستجو جديد";
			this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// txtDocNo
			// 
			this.txtDocNo.Location = new System.Drawing.Point(444, 18);
			this.txtDocNo.Margin = new System.Windows.Forms.Padding(2);
			this.txtDocNo.Name = "txtDocNo";
			this.txtDocNo.Size = new System.Drawing.Size(134, 22);
			this.txtDocNo.TabIndex = 0;
			this.txtDocNo.TextChanged += new System.EventHandler(this.txtDocNo_TextChanged);
			this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDocNo_KeyDown);
			// 
			// txtDocTitle
			// 
			this.txtDocTitle.Location = new System.Drawing.Point(444, 46);
			this.txtDocTitle.Margin = new System.Windows.Forms.Padding(2);
			this.txtDocTitle.Name = "txtDocTitle";
			this.txtDocTitle.Size = new System.Drawing.Size(134, 22);
			this.txtDocTitle.TabIndex = 1;
			this.txtDocTitle.TextChanged += new System.EventHandler(this.txtDocTitle_TextChanged);
			this.txtDocTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDocTitle_KeyDown);
			// 
			// txtCreditorFrom
			// 
			this.txtCreditorFrom.Location = new System.Drawing.Point(444, 171);
			this.txtCreditorFrom.Margin = new System.Windows.Forms.Padding(2);
			this.txtCreditorFrom.Name = "txtCreditorFrom";
			this.txtCreditorFrom.Size = new System.Drawing.Size(134, 22);
			this.txtCreditorFrom.TabIndex = 6;
			this.txtCreditorFrom.TextChanged += new System.EventHandler(this.txtCreditor_TextChanged);
			this.txtCreditorFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreditor_KeyDown);
			// 
			// txtDebtorFrom
			// 
			this.txtDebtorFrom.Location = new System.Drawing.Point(444, 120);
			this.txtDebtorFrom.Margin = new System.Windows.Forms.Padding(2);
			this.txtDebtorFrom.Name = "txtDebtorFrom";
			this.txtDebtorFrom.Size = new System.Drawing.Size(134, 22);
			this.txtDebtorFrom.TabIndex = 5;
			this.txtDebtorFrom.TextChanged += new System.EventHandler(this.txtDebtor_TextChanged);
			this.txtDebtorFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDebtor_KeyDown);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(582, 122);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(94, 17);
			this.label8.TabIndex = 598;
			this.label8.Text = "مبلغ بدهکار :";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(582, 172);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(94, 17);
			this.label9.TabIndex = 597;
			this.label9.Text = "مبلغ بستانکار :";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbMiddleAccounts
			// 
			this.cmbMiddleAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMiddleAccounts.FormattingEnabled = true;
			this.cmbMiddleAccounts.Location = new System.Drawing.Point(12, 46);
			this.cmbMiddleAccounts.Margin = new System.Windows.Forms.Padding(2);
			this.cmbMiddleAccounts.Name = "cmbMiddleAccounts";
			this.cmbMiddleAccounts.Size = new System.Drawing.Size(177, 22);
			this.cmbMiddleAccounts.TabIndex = 4;
			this.cmbMiddleAccounts.SelectedIndexChanged += new System.EventHandler(this.cmbMiddleAccounts_SelectedIndexChanged);
			// 
			// lblMiddle
			// 
			this.lblMiddle.Location = new System.Drawing.Point(193, 48);
			this.lblMiddle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblMiddle.Name = "lblMiddle";
			this.lblMiddle.Size = new System.Drawing.Size(97, 17);
			this.lblMiddle.TabIndex = 600;
			this.lblMiddle.Text = "حساب معين :";
			this.lblMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.txtCreditorTo);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtDebtorTo);
			this.groupBox1.Controls.Add(this.faDate2);
			this.groupBox1.Controls.Add(this.faDate1);
			this.groupBox1.Controls.Add(this.txtDebtorFrom);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.lblMiddle);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.cmbMiddleAccounts);
			this.groupBox1.Controls.Add(this.txtCreditorFrom);
			this.groupBox1.Controls.Add(this.txtDocTitle);
			this.groupBox1.Controls.Add(this.txtDocNo);
			this.groupBox1.Controls.Add(this.button3);
			this.groupBox1.Controls.Add(this.cmbAccounts);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.txtChequeNo);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(11, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(710, 207);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// txtCreditorTo
			// 
			this.txtCreditorTo.Location = new System.Drawing.Point(306, 171);
			this.txtCreditorTo.Margin = new System.Windows.Forms.Padding(2);
			this.txtCreditorTo.Name = "txtCreditorTo";
			this.txtCreditorTo.Size = new System.Drawing.Size(134, 22);
			this.txtCreditorTo.TabIndex = 606;
			this.txtCreditorTo.TextChanged += new System.EventHandler(this.txtCreditorTo_TextChanged);
			this.txtCreditorTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreditor_KeyDown);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(405, 150);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(38, 15);
			this.label11.TabIndex = 605;
			this.label11.Text = "تا : ";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(542, 150);
			this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(38, 15);
			this.label12.TabIndex = 604;
			this.label12.Text = "از : ";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(405, 102);
			this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(38, 15);
			this.label10.TabIndex = 603;
			this.label10.Text = "تا : ";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(542, 102);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 15);
			this.label3.TabIndex = 602;
			this.label3.Text = "از : ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDebtorTo
			// 
			this.txtDebtorTo.Location = new System.Drawing.Point(306, 120);
			this.txtDebtorTo.Margin = new System.Windows.Forms.Padding(2);
			this.txtDebtorTo.Name = "txtDebtorTo";
			this.txtDebtorTo.Size = new System.Drawing.Size(134, 22);
			this.txtDebtorTo.TabIndex = 601;
			this.txtDebtorTo.TextChanged += new System.EventHandler(this.txtDebtorTo_TextChanged);
			this.txtDebtorTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDebtor_KeyDown);
			// 
			// faDate2
			// 
			this.faDate2.BackColor = System.Drawing.Color.White;
			this.faDate2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.faDate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.faDate2.Location = new System.Drawing.Point(12, 120);
			this.faDate2.Margin = new System.Windows.Forms.Padding(0);
			this.faDate2.MaximumSize = new System.Drawing.Size(635, 20);
			this.faDate2.MinimumSize = new System.Drawing.Size(116, 19);
			this.faDate2.Name = "faDate2";
			this.faDate2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.faDate2.Size = new System.Drawing.Size(177, 20);
			this.faDate2.TabIndex = 8;
			this.faDate2.DateChanged += new System.FaDate.DateChangedCompletedEventHandler(this.faDatePicker2_ValueChanged);
			// 
			// faDate1
			// 
			this.faDate1.BackColor = System.Drawing.Color.White;
			this.faDate1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.faDate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.faDate1.Location = new System.Drawing.Point(12, 83);
			this.faDate1.Margin = new System.Windows.Forms.Padding(0);
			this.faDate1.MaximumSize = new System.Drawing.Size(635, 20);
			this.faDate1.MinimumSize = new System.Drawing.Size(116, 19);
			this.faDate1.Name = "faDate1";
			this.faDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.faDate1.Size = new System.Drawing.Size(177, 20);
			this.faDate1.TabIndex = 7;
			this.faDate1.DateChanged += new System.FaDate.DateChangedCompletedEventHandler(this.faDatePicker1_ValueChanged);
			// 
			// rowIndex
			// 
			this.rowIndex.FillWeight = 40F;
			this.rowIndex.HeaderText = "ردیف";
			this.rowIndex.Name = "rowIndex";
			this.rowIndex.ReadOnly = true;
			this.rowIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.rowIndex.Width = 40;
			// 
			// docId
			// 
			this.docId.HeaderText = "docId";
			this.docId.Name = "docId";
			this.docId.ReadOnly = true;
			this.docId.Visible = false;
			// 
			// docNo
			// 
			this.docNo.HeaderText = "شماره سند";
			this.docNo.Name = "docNo";
			this.docNo.ReadOnly = true;
			this.docNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.docNo.Width = 70;
			// 
			// docTitle
			// 
			this.docTitle.FillWeight = 250F;
			this.docTitle.HeaderText = "شرح سند";
			this.docTitle.Name = "docTitle";
			this.docTitle.ReadOnly = true;
			this.docTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.docTitle.Width = 170;
			// 
			// issueDate
			// 
			this.issueDate.HeaderText = "تاريخ";
			this.issueDate.Name = "issueDate";
			this.issueDate.ReadOnly = true;
			this.issueDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.issueDate.Width = 90;
			// 
			// debtorAmount
			// 
			this.debtorAmount.HeaderText = "مقدار بدهکار";
			this.debtorAmount.Name = "debtorAmount";
			this.debtorAmount.ReadOnly = true;
			this.debtorAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.debtorAmount.Width = 90;
			// 
			// creditorAmount
			// 
			this.creditorAmount.HeaderText = "مقدار بستانکار";
			this.creditorAmount.Name = "creditorAmount";
			this.creditorAmount.ReadOnly = true;
			this.creditorAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// detail
			// 
			this.detail.HeaderText = "";
			this.detail.Image = global::SchoolAccounting.Properties.Resources.PrintN;
			this.detail.Name = "detail";
			this.detail.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.detail.Width = 25;
			// 
			// frmSearchDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(731, 477);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.txtPage);
			this.Controls.Add(this.button6);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(734, 421);
			this.Name = "frmSearchDoc";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "جستجوی اسناد";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRopsitoryList_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
