namespace StudentTeacherManagment
{
    partial class frmSendEmployeesBillToWeb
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendEmployeesBillToWeb));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.SelectMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReverseSeletion = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SelectMenu.SuspendLayout();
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
            this.imageList1.Images.SetKeyName(0, "Search.png");
            this.imageList1.Images.SetKeyName(1, "ChequeN.png");
            this.imageList1.Images.SetKeyName(2, "Delete, Cancel-16.png");
            this.imageList1.Images.SetKeyName(3, "Edit3.png");
            this.imageList1.Images.SetKeyName(4, "OK-16.png");
            this.imageList1.Images.SetKeyName(5, "plus_16.png");
            this.imageList1.Images.SetKeyName(6, "print-16.png");
            this.imageList1.Images.SetKeyName(7, "ViewN.png");
            this.imageList1.Images.SetKeyName(8, "Rond.png");
            this.imageList1.Images.SetKeyName(9, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(10, "IE.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = ((Janus.Windows.GridEX.Appearance)(1));
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = ((Janus.Windows.GridEX.FilterMode)(2));
            this.dgv2.FilterRowButtonStyle = ((Janus.Windows.GridEX.FilterRowButtonStyle)(3));
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = ((Janus.Windows.GridEX.HideSelection)(2));
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 46);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(607, 378);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = ((Janus.Windows.GridEX.VisualStyle)(2));
            this.dgv2.ColumnHeaderClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_ColumnHeaderClick);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblComment);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(617, 430);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "پرسنل مورد نظر را انتخاب نمائيد";
            // 
            // lblComment
            // 
            this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblComment.ForeColor = System.Drawing.Color.Maroon;
            this.lblComment.Location = new System.Drawing.Point(185, 22);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(411, 17);
            this.lblComment.TabIndex = 566;
            this.lblComment.Text = "براي انتخاب دسته جمعي پرسنل بر روي عنوان ستون \"انتخاب شود\"  کليک کنيد";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(316, 448);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // SelectMenu
            // 
            this.SelectMenu.BackColor = System.Drawing.Color.LemonChiffon;
            this.SelectMenu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.SelectMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectAll,
            this.mnuUnSelectAll,
            this.mnuReverseSeletion});
            this.SelectMenu.Name = "contextMenuStrip1";
            this.SelectMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.SelectMenu.Size = new System.Drawing.Size(186, 70);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Size = new System.Drawing.Size(185, 22);
            this.mnuSelectAll.Text = "انتخاب همه";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuUnSelectAll
            // 
            this.mnuUnSelectAll.Name = "mnuUnSelectAll";
            this.mnuUnSelectAll.Size = new System.Drawing.Size(185, 22);
            this.mnuUnSelectAll.Text = "عدم انتخاب همه";
            this.mnuUnSelectAll.Click += new System.EventHandler(this.mnuUnSelectAll_Click);
            // 
            // mnuReverseSeletion
            // 
            this.mnuReverseSeletion.Name = "mnuReverseSeletion";
            this.mnuReverseSeletion.Size = new System.Drawing.Size(185, 22);
            this.mnuReverseSeletion.Text = "برعکس نمودن انتخاب ها";
            this.mnuReverseSeletion.Click += new System.EventHandler(this.mnuReverseSeletion_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.ImageKey = "IE.png";
            this.btnOK.ImageList = this.imageList1;
            this.btnOK.Location = new System.Drawing.Point(400, 448);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(222, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "ارسال صورتحساب پرسنل به وب سايت";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSendEmployeesBillToWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(638, 483);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 408);
            this.Name = "frmSendEmployeesBillToWeb";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ارسال صورتحساب پرسنل به وب سايت";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.SelectMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip SelectMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuUnSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnuReverseSeletion;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Button btnOK;
    }
}
