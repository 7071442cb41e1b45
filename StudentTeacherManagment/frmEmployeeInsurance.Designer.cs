using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace StudentTeacherManagment
{
    partial class frmEmployeeInsurance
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeInsurance));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCreateFile = new System.Windows.Forms.Button();
            this.btnAddPreMonthEmployees = new System.Windows.Forms.Button();
            this.btnSelectPerson = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRestorInsurance = new System.Windows.Forms.Button();
            this.PayDate = new System.FaDate();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.fbdSaveFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.btnVariz = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.imageList1.Images.SetKeyName(5, "ReciveMony.png");
            this.imageList1.Images.SetKeyName(6, "Splite.png");
            this.imageList1.Images.SetKeyName(7, "saveHS.png");
            this.imageList1.Images.SetKeyName(8, "SaveAllHS.png");
            this.imageList1.Images.SetKeyName(9, "ChequeN.png");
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
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 34);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(679, 327);
            this.dgv2.TabIndex = 4;
            this.dgv2.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgv2.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnCreateFile);
            this.groupBox1.Controls.Add(this.btnAddPreMonthEmployees);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Controls.Add(this.btnSelectPerson);
            this.groupBox1.Location = new System.Drawing.Point(10, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(689, 367);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ليست پرسنل";
            // 
            // btnCreateFile
            // 
            this.btnCreateFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateFile.ImageKey = "SaveAllHS.png";
            this.btnCreateFile.ImageList = this.imageList1;
            this.btnCreateFile.Location = new System.Drawing.Point(349, 0);
            this.btnCreateFile.Name = "btnCreateFile";
            this.btnCreateFile.Size = new System.Drawing.Size(125, 28);
            this.btnCreateFile.TabIndex = 6;
            this.btnCreateFile.Text = "ايجاد فايل هاي بيمه";
            this.btnCreateFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateFile.UseVisualStyleBackColor = true;
            this.btnCreateFile.Click += new System.EventHandler(this.btnCreateFile_Click);
            // 
            // btnAddPreMonthEmployees
            // 
            this.btnAddPreMonthEmployees.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddPreMonthEmployees.ImageKey = "plus_16.png";
            this.btnAddPreMonthEmployees.ImageList = this.imageList1;
            this.btnAddPreMonthEmployees.Location = new System.Drawing.Point(157, 0);
            this.btnAddPreMonthEmployees.Name = "btnAddPreMonthEmployees";
            this.btnAddPreMonthEmployees.Size = new System.Drawing.Size(186, 28);
            this.btnAddPreMonthEmployees.TabIndex = 5;
            this.btnAddPreMonthEmployees.Text = "افزودن پرسنل ماه قبل به ليست";
            this.btnAddPreMonthEmployees.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddPreMonthEmployees.UseVisualStyleBackColor = true;
            this.btnAddPreMonthEmployees.Click += new System.EventHandler(this.btnAddPreMonthEmployees_Click);
            // 
            // btnSelectPerson
            // 
            this.btnSelectPerson.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectPerson.ImageKey = "plus_16.png";
            this.btnSelectPerson.ImageList = this.imageList1;
            this.btnSelectPerson.Location = new System.Drawing.Point(6, 0);
            this.btnSelectPerson.Name = "btnSelectPerson";
            this.btnSelectPerson.Size = new System.Drawing.Size(145, 28);
            this.btnSelectPerson.TabIndex = 4;
            this.btnSelectPerson.Text = "افزودن پرسنل به ليست";
            this.btnSelectPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectPerson.UseVisualStyleBackColor = true;
            this.btnSelectPerson.Click += new System.EventHandler(this.btnSelectPerson_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnVariz);
            this.groupBox2.Controls.Add(this.btnRestorInsurance);
            this.groupBox2.Controls.Add(this.PayDate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbMonth);
            this.groupBox2.Controls.Add(this.lblDate);
            this.groupBox2.Location = new System.Drawing.Point(10, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(684, 94);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "تنظيم ليست بيمه";
            // 
            // btnRestorInsurance
            // 
            this.btnRestorInsurance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestorInsurance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestorInsurance.ImageKey = "Splite.png";
            this.btnRestorInsurance.ImageList = this.imageList1;
            this.btnRestorInsurance.Location = new System.Drawing.Point(180, 51);
            this.btnRestorInsurance.Name = "btnRestorInsurance";
            this.btnRestorInsurance.Size = new System.Drawing.Size(176, 28);
            this.btnRestorInsurance.TabIndex = 30;
            this.btnRestorInsurance.Text = "بازسازي ليست بيمه کل پرسنل";
            this.btnRestorInsurance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRestorInsurance.UseVisualStyleBackColor = true;
            this.btnRestorInsurance.Click += new System.EventHandler(this.btnRestorInsurance_Click);
            // 
            // PayDate
            // 
            this.PayDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PayDate.BackColor = System.Drawing.Color.White;
            this.PayDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PayDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PayDate.Location = new System.Drawing.Point(387, 56);
            this.PayDate.Margin = new System.Windows.Forms.Padding(0);
            this.PayDate.MaximumSize = new System.Drawing.Size(635, 20);
            this.PayDate.MinimumSize = new System.Drawing.Size(116, 19);
            this.PayDate.Name = "PayDate";
            this.PayDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PayDate.Size = new System.Drawing.Size(116, 20);
            this.PayDate.TabIndex = 29;
            this.PayDate.DateChanged += new System.FaDate.DateChangedCompletedEventHandler(this.PayDate_DateChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(509, 20);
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
            this.cmbMonth.Location = new System.Drawing.Point(387, 20);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(116, 21);
            this.cmbMonth.TabIndex = 27;
            this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Location = new System.Drawing.Point(509, 54);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(156, 22);
            this.lblDate.TabIndex = 25;
            this.lblDate.Text = "تاريخ تنظيم ليست بيمه : ";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(616, 485);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // fbdSaveFolder
            // 
            this.fbdSaveFolder.Description = "مسير ذخيره فايل ها را انتخاب نمائيد";
            // 
            // btnVariz
            // 
            this.btnVariz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVariz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVariz.ImageKey = "ChequeN.png";
            this.btnVariz.ImageList = this.imageList1;
            this.btnVariz.Location = new System.Drawing.Point(6, 51);
            this.btnVariz.Name = "btnVariz";
            this.btnVariz.Size = new System.Drawing.Size(156, 28);
            this.btnVariz.TabIndex = 31;
            this.btnVariz.Text = "ثبت واريز به حساب بيمه";
            this.btnVariz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVariz.UseVisualStyleBackColor = true;
            this.btnVariz.Click += new System.EventHandler(this.btnVariz_Click);
            // 
            // frmEmployeeInsurance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(710, 520);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(653, 558);
            this.Name = "frmEmployeeInsurance";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيم ليست بيمه";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSelectPerson;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label label3;
        private System.FaDate PayDate;
        private System.Windows.Forms.Button btnAddPreMonthEmployees;
        private System.Windows.Forms.Button btnRestorInsurance;
        public System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.Button btnCreateFile;
        private System.Windows.Forms.FolderBrowserDialog fbdSaveFolder;
        private System.Windows.Forms.Button btnVariz;
    }
}
