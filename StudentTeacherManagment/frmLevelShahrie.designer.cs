namespace StudentTeacherManagment
{
    partial class frmLevelShahrie
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSetStudentUnits;
        private System.Windows.Forms.Button btnAdd;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLevelShahrie));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.btnSetStudentUnits = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox1.SuspendLayout();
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
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 34);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(460, 334);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            this.dgv2.RowCountChanged += new System.EventHandler(this.dgv2_RowCountChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 374);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تنظيم شهريه ثابت براي مقطع و پايه هاي تحصيلي در سال مالي جاري";
            // 
            // btnAdd
            // 
            this.btnAdd.ImageKey = "plus_16.png";
            this.btnAdd.ImageList = this.imageList1;
            this.btnAdd.Location = new System.Drawing.Point(6, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(127, 28);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "افزودن مقطع و پايه";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(141, 392);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // btnSetStudentUnits
            // 
            this.btnSetStudentUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetStudentUnits.ImageKey = "Splite.png";
            this.btnSetStudentUnits.ImageList = this.imageList1;
            this.btnSetStudentUnits.Location = new System.Drawing.Point(225, 392);
            this.btnSetStudentUnits.Name = "btnSetStudentUnits";
            this.btnSetStudentUnits.Size = new System.Drawing.Size(250, 28);
            this.btnSetStudentUnits.TabIndex = 4;
            this.btnSetStudentUnits.Text = "بازسازي شهريه دانش آموزان مطابق ليست";
            this.btnSetStudentUnits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSetStudentUnits.UseVisualStyleBackColor = true;
            this.btnSetStudentUnits.Click += new System.EventHandler(this.btnSetStudentUnits_Click);
            // 
            // frmLevelShahrie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(491, 427);
            this.Controls.Add(this.btnSetStudentUnits);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(507, 465);
            this.Name = "frmLevelShahrie";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيم شهريه ثابت براي مقطع و پايه هاي تحصيلي در سال مالي جاري";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
