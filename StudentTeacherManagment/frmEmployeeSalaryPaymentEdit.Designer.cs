namespace StudentTeacherManagment
{
    partial class frmEmployeeSalaryPaymentEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeSalaryPaymentEdit));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddPerson = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.MainChequeSerial = new common.NumberBox();
            this.lblCheque1 = new System.Windows.Forms.Label();
            this.rdoNaghdiTankhah = new System.Windows.Forms.RadioButton();
            this.BankAccountId = new common.SearchBox();
            this.rdoNaghdiSandoogh = new System.Windows.Forms.RadioButton();
            this.rdoFish = new System.Windows.Forms.RadioButton();
            this.rdoCheque = new System.Windows.Forms.RadioButton();
            this.PayDate = new System.FaDate();
            this.lblDate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.button8 = new System.Windows.Forms.Button();
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnAddPerson);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Location = new System.Drawing.Point(10, 221);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(729, 284);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ليست پرسنل مشمول پرداخت حقوق";
            // 
            // btnAddPerson
            // 
            this.btnAddPerson.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddPerson.ImageKey = "plus_16.png";
            this.btnAddPerson.ImageList = this.imageList1;
            this.btnAddPerson.Location = new System.Drawing.Point(6, 1);
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.Size = new System.Drawing.Size(154, 28);
            this.btnAddPerson.TabIndex = 4;
            this.btnAddPerson.Text = "افزودن پرسنل به ليست";
            this.btnAddPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddPerson.UseVisualStyleBackColor = true;
            this.btnAddPerson.Click += new System.EventHandler(this.btnAddPerson_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.MainChequeSerial);
            this.groupBox2.Controls.Add(this.lblCheque1);
            this.groupBox2.Controls.Add(this.rdoNaghdiTankhah);
            this.groupBox2.Controls.Add(this.BankAccountId);
            this.groupBox2.Controls.Add(this.rdoNaghdiSandoogh);
            this.groupBox2.Controls.Add(this.rdoFish);
            this.groupBox2.Controls.Add(this.rdoCheque);
            this.groupBox2.Controls.Add(this.PayDate);
            this.groupBox2.Controls.Add(this.lblDate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbMonth);
            this.groupBox2.Location = new System.Drawing.Point(10, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(724, 203);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "تنظيم نحوه پرداخت حقوق";
            // 
            // MainChequeSerial
            // 
            this.MainChequeSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MainChequeSerial.BackColor = System.Drawing.SystemColors.Window;
            this.MainChequeSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainChequeSerial.Enabled = false;
            this.MainChequeSerial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MainChequeSerial.Location = new System.Drawing.Point(53, 107);
            this.MainChequeSerial.MaxLength = 12;
            this.MainChequeSerial.Name = "MainChequeSerial";
            this.MainChequeSerial.ReadOnly = false;
            this.MainChequeSerial.ShowZeroValue = false;
            this.MainChequeSerial.Size = new System.Drawing.Size(151, 22);
            this.MainChequeSerial.TabIndex = 37;
            this.MainChequeSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.MainChequeSerial.UseAsCurrency = false;
            this.MainChequeSerial.Value = ((long)(0));
            // 
            // lblCheque1
            // 
            this.lblCheque1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCheque1.Enabled = false;
            this.lblCheque1.Location = new System.Drawing.Point(96, 86);
            this.lblCheque1.Name = "lblCheque1";
            this.lblCheque1.Size = new System.Drawing.Size(111, 16);
            this.lblCheque1.TabIndex = 38;
            this.lblCheque1.Text = "شماره سريال چک : ";
            this.lblCheque1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdoNaghdiTankhah
            // 
            this.rdoNaghdiTankhah.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoNaghdiTankhah.Location = new System.Drawing.Point(210, 175);
            this.rdoNaghdiTankhah.Name = "rdoNaghdiTankhah";
            this.rdoNaghdiTankhah.Size = new System.Drawing.Size(150, 22);
            this.rdoNaghdiTankhah.TabIndex = 36;
            this.rdoNaghdiTankhah.TabStop = true;
            this.rdoNaghdiTankhah.Text = "پرداخت نقدي از تنخواه";
            this.rdoNaghdiTankhah.UseVisualStyleBackColor = true;
            this.rdoNaghdiTankhah.CheckedChanged += new System.EventHandler(this.rdoNaghdiTankhah_CheckedChanged);
            // 
            // BankAccountId
            // 
            this.BankAccountId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BankAccountId.BackColor = System.Drawing.Color.White;
            this.BankAccountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BankAccountId.Enabled = false;
            this.BankAccountId.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.BankAccountId.Location = new System.Drawing.Point(24, 141);
            this.BankAccountId.MainSearchMode = common.DefaultSearchMode.StartsWith;
            this.BankAccountId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BankAccountId.MaxItemShow = 0;
            this.BankAccountId.MinCharSearch = 3;
            this.BankAccountId.MinDigitSearch = 8;
            this.BankAccountId.MinimumSize = new System.Drawing.Size(70, 24);
            this.BankAccountId.Name = "BankAccountId";
            this.BankAccountId.ShowItemMode = common.ShowSearchItemMode.S1ORS2ORS3;
            this.BankAccountId.Size = new System.Drawing.Size(251, 24);
            this.BankAccountId.TabIndex = 32;
            // 
            // rdoNaghdiSandoogh
            // 
            this.rdoNaghdiSandoogh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoNaghdiSandoogh.Location = new System.Drawing.Point(393, 175);
            this.rdoNaghdiSandoogh.Name = "rdoNaghdiSandoogh";
            this.rdoNaghdiSandoogh.Size = new System.Drawing.Size(150, 22);
            this.rdoNaghdiSandoogh.TabIndex = 34;
            this.rdoNaghdiSandoogh.TabStop = true;
            this.rdoNaghdiSandoogh.Text = "پرداخت نقدي از صندوق";
            this.rdoNaghdiSandoogh.UseVisualStyleBackColor = true;
            this.rdoNaghdiSandoogh.CheckedChanged += new System.EventHandler(this.rdoNaghdiSandoogh_CheckedChanged);
            // 
            // rdoFish
            // 
            this.rdoFish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoFish.Location = new System.Drawing.Point(210, 107);
            this.rdoFish.Name = "rdoFish";
            this.rdoFish.Size = new System.Drawing.Size(333, 19);
            this.rdoFish.TabIndex = 33;
            this.rdoFish.TabStop = true;
            this.rdoFish.Text = "برداشت از حساب بانکي با يک فقره چک و واريز به حساب پرسنل";
            this.rdoFish.UseVisualStyleBackColor = true;
            this.rdoFish.CheckedChanged += new System.EventHandler(this.rdoFish_CheckedChanged);
            // 
            // rdoCheque
            // 
            this.rdoCheque.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoCheque.Location = new System.Drawing.Point(281, 141);
            this.rdoCheque.Name = "rdoCheque";
            this.rdoCheque.Size = new System.Drawing.Size(262, 19);
            this.rdoCheque.TabIndex = 31;
            this.rdoCheque.TabStop = true;
            this.rdoCheque.Text = "پرداخت به ازاي هر فرد يک فقره چک از محل حساب ";
            this.rdoCheque.UseVisualStyleBackColor = true;
            this.rdoCheque.CheckedChanged += new System.EventHandler(this.rdoCheque_CheckedChanged);
            // 
            // PayDate
            // 
            this.PayDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PayDate.BackColor = System.Drawing.Color.White;
            this.PayDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PayDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PayDate.Location = new System.Drawing.Point(419, 69);
            this.PayDate.Margin = new System.Windows.Forms.Padding(0);
            this.PayDate.MaximumSize = new System.Drawing.Size(635, 20);
            this.PayDate.MinimumSize = new System.Drawing.Size(116, 19);
            this.PayDate.Name = "PayDate";
            this.PayDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PayDate.Size = new System.Drawing.Size(116, 20);
            this.PayDate.TabIndex = 1;
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Location = new System.Drawing.Point(541, 69);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(150, 16);
            this.lblDate.TabIndex = 30;
            this.lblDate.Text = "تاريخ پرداخت : ";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(541, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(153, 21);
            this.label3.TabIndex = 28;
            this.label3.Text = "ماه حقوق را انتخاب نمائيد : ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbMonth
            // 
            this.cmbMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.Items.AddRange(new object[] {
            "فروردين",
            "ارديبهشت",
            "خرداد",
            "تیر",
            "مرداد",
            "شهريور",
            "مهر",
            "آبان",
            "آذر",
            "دی",
            "بهمن",
            "اسفند"});
            this.cmbMonth.Location = new System.Drawing.Point(419, 30);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(116, 21);
            this.cmbMonth.TabIndex = 0;
            this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.ImageKey = "OK-16.png";
            this.btnOk.ImageList = this.imageList1;
            this.btnOk.Location = new System.Drawing.Point(655, 511);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(79, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "تائيد";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(571, 511);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv2.BoundMode = Janus.Windows.GridEX.BoundMode.Bound;
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 35);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(711, 237);
            this.dgv2.TabIndex = 0;
            this.dgv2.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgv2.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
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
            this.imageList1.Images.SetKeyName(5, "ReciveMony.png");
            this.imageList1.Images.SetKeyName(6, "Splite.png");
            // 
            // frmEmployeeSalaryPaymentEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(750, 546);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(748, 558);
            this.Name = "frmEmployeeSalaryPaymentEdit";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "پرداخت حقوق";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Button btnOk;
        private System.FaDate PayDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Button btnAddPerson;
        private System.Windows.Forms.RadioButton rdoNaghdiTankhah;
        public common.SearchBox BankAccountId;
        private System.Windows.Forms.RadioButton rdoNaghdiSandoogh;
        private System.Windows.Forms.RadioButton rdoFish;
        private System.Windows.Forms.RadioButton rdoCheque;
        private common.NumberBox MainChequeSerial;
        private System.Windows.Forms.Label lblCheque1;
    }
}
