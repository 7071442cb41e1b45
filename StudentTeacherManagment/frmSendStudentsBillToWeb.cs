/*
 * Loads active students with their level, degree and field for the current fiscal year into a
 * grid. The user ticks rows, one at a time or through a select menu opened from the IsChecked
 * column header. The send button then gathers each ticked student's bill over one kept-open
 * database connection and merges them into a single table. After a portal credentials dialog, it
 * uploads that table as XML. The constructor must build the controls before LoadData binds the
 * grid, and LoadData can run again to rebind.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;

namespace StudentTeacherManagment
{
    public class frmSendStudentsBillToWeb : WeifenLuo.WinFormsUI.Docking.DockContent
    {

        /// <summary>
        /// When true, dgv2_FormattingRow leaves the RowIndex cell untouched instead of writing the
        /// row number.
        /// </summary>
        private bool IsInSetGroupCheck = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private ImageList imageList1;

        private GroupBox groupBox1;
        /// <summary>
        /// Passed to SetCondition in LoadData, so only rows with IsActive=1 are loaded.
        /// </summary>
        private string BaseCondition = "(IsActive=1)";
        private ContextMenuStrip SelectMenu;
        private ToolStripMenuItem mnuSelectAll;
        private ToolStripMenuItem mnuUnSelectAll;
        private ToolStripMenuItem mnuReverseSeletion;
        private Label lblComment;
        private Button btnOK;

        //--------------------------------------------------------------------------
        public frmSendStudentsBillToWeb()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it binds dgv2 and reads its RootTable
            // columns.
            LoadData();
        }

        //--------------------------------------------------------------------------
        private void LoadData()
        {
            // Unbinding first means a repeated call, such as from
            // cmbTakingType_SelectedIndexChanged, replaces the previous table rather than stacking
            // on it.
            this.dgv2.SetDataBinding(null, "Data");

            common.DBAccess DBA = commonFunction.getDB("Student");
            // Each subquery is tied to Student.Id and to STVariables.FiscalYearId, whose value is
            // concatenated into the SQL text. A student with no StudentFiscalYears row for that
            // year gets null in LevelTitle, Degree and FieldTitle.
            DBA.SelectSql = @"SELECT Student.*," +
" (SELECT [Level].[Name] FROM [Level] WHERE ID IN (SELECT LevelId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" +
STVariables.FiscalYearId + ") )) AS LevelTitle, " +

" (SELECT Degree FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" +
STVariables.FiscalYearId + ") ) AS Degree, " +

" (SELECT Title FROM StudentFields WHERE ID IN (SELECT FieldId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" +
                STVariables.FiscalYearId + ") )) AS FieldTitle " +

" FROM Student ";

            DBA.SetCondition(BaseCondition);
            DataSet ds = DBA.GetDataSet();
            this.dgv2.SetDataBinding(ds.Tables[0], "Data");

            // All three columns are made visible again before the school-base check, so a reload
            // does not keep columns hidden by an earlier call.
            dgv2.RootTable.Columns["LevelTitle"].Visible = true;
            dgv2.RootTable.Columns["Degree"].Visible = true;
            dgv2.RootTable.Columns["FieldTitle"].Visible = true;
            // Field schools hide LevelTitle and Degree, LevelAndDegree schools hide FieldTitle,
            // and any other value leaves all three shown.
            var schoolBase = CF.GetSchoolBase();
            if (schoolBase == SchoolBases.Field)
            {
                dgv2.RootTable.Columns["LevelTitle"].Visible = false;
                dgv2.RootTable.Columns["Degree"].Visible = false;
            }
            else if (schoolBase == SchoolBases.LevelAndDegree)
            {
                dgv2.RootTable.Columns["FieldTitle"].Visible = false;
            }
        }



        //--------------------------------------------------------------------------
        private void frmDocs_Load(object sender, EventArgs e)
        {

        }

        //--------------------------------------------------------------------------
        private Int64 getItemId()
        {
            // Convert.ToInt64 throws FormatException if the current row's ID text is not an
            // integer.
            long Id = System.Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
            return Id;
        }

 
        //---------------------------------------------------------- 
        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        //--------------------------------------------------------------------------
        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (!IsInSetGroupCheck)
            {
                // Shows the row's AbsolutePosition in the RowIndex column as its displayed number.
                e.Row.Cells["RowIndex"].Text = (e.Row.AbsolutePosition).ToString();
           }

        }


        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Non-empty FirstName and LastName filter text is rewritten through RepairFarsiText
            // before the filter is applied. Empty cells are left alone.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }

            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }
        }



        #region New
        //--------------------------------------------------------------------------
        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string ss = e.KeyCode.ToString().ToUpper();

            // Key handling is delegated to CF.HandleKeyDown; KeyPreview is set in
            // InitializeComponent so the form receives keys before child controls.
            CF.HandleKeyDown(this, sender, e);
 
        }


        //--------------------------------------------------------------------------
        private void cmbTakingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void dgv2_ColumnHeaderClick(object sender, ColumnActionEventArgs e)
        {
            // The menu position is clamped to the primary screen's working area. Example: with a
            // working width of 1920 and a menu width of 186, a cursor at x=1800 gives 1986 > 1920,
            // so px becomes 1734.
            if (e.Column == dgv2.RootTable.Columns["IsChecked"])
            {
                //Show the context menu.
                Screen screen1 = Screen.PrimaryScreen;
                int px = Cursor.Position.X;
                if ((px + SelectMenu.Width) > screen1.WorkingArea.Width)
                    px = screen1.WorkingArea.Width - SelectMenu.Width;

                int py = Cursor.Position.Y;
                if ((py + SelectMenu.Height) > screen1.WorkingArea.Height)
                    py = screen1.WorkingArea.Height - SelectMenu.Height;

                SelectMenu.Show(px, py);
            }
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            foreach (GridEXRow gr in dgv2.GetRows())
            {
                // Each value change is wrapped in BeginEdit/EndEdit so the grid applies it to the
                // row before moving on.
                gr.BeginEdit();
                gr.Cells["IsChecked"].Value = true;
                gr.EndEdit();
            }
        }

        private void mnuUnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (GridEXRow gr in dgv2.GetRows())
            {
                gr.BeginEdit();
                gr.Cells["IsChecked"].Value = false;
                gr.EndEdit();
            }
        }

        private void mnuReverseSeletion_Click(object sender, EventArgs e)
        {
            foreach (GridEXRow gr in dgv2.GetRows())
            {
                gr.BeginEdit();
                // A null cell counts as unchecked, so reversing it sets true.
                if (gr.Cells["IsChecked"].Value == null)
                    gr.Cells["IsChecked"].Value = true;
                else
                    gr.Cells["IsChecked"].Value = !(bool)gr.Cells["IsChecked"].Value;
                gr.EndEdit();
            }
        }
        /// <summary>
        /// Appends dt2's rows to dt1 by ItemArray, changing and returning dt1, so both tables must
        /// share column order. If either table is null, the other is returned as is. On the first
        /// call from btnOK_Click, dtFinal is null, so the first student's table becomes the
        /// accumulator.
        /// </summary>
        private DataTable MergeDataTable(DataTable dt1, DataTable dt2)
        {
            if (dt1 == null) return dt2;
            if (dt2 == null) return dt1;
            foreach (DataRow row in dt2.Rows)
                dt1.Rows.Add(row.ItemArray);
            return dt1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Null IsChecked values count as unchecked here, as they do in the gathering loop
            // below.
            var selectedCount = 0;
            foreach (GridEXRow gr in dgv2.GetRows())
                if (gr.Cells["IsChecked"].Value != null && (bool)gr.Cells["IsChecked"].Value)
                    selectedCount++;

            if (selectedCount == 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOK, "هيج موردي انتخاب نشده است", true);
                return;
            }

            // Connectivity is checked before any database work, so nothing is gathered when
            // offline.
            if (!InternetManager.CheckConnection.IsConnectedToInternet())
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOK, "ارتباط با اينترنت قطع است", true);
                return;
            }


            DataTable dtFinal = null;

            var db = commonFunction.getDB();
            // Keeps one connection open across every GetStudentBill call in the loop; db.Clear is
            // called once the loop ends.
            db.KeepConnection = true;
            foreach (GridEXRow gr in dgv2.GetRows())
            {
                if (gr.Cells["IsChecked"].Value != null && (bool)gr.Cells["IsChecked"].Value)
                {
                    var studentId = Convert.ToInt64(gr.Cells["ID"].Value.ToString());
                    var dt = CF.GetStudentBill(db, studentId);
                    dtFinal = MergeDataTable(dtFinal, dt);
                }
            }
            db.Clear();

            // Bills are uploaded only when the dialog's winState equals vars.NEXT_STATE; otherwise
            // the merged table is dropped without sending.
            var fgpass = new frmGetPortalPassword();
            fgpass.ShowDialog();
            if (fgpass.winState == vars.NEXT_STATE)
            {
                var ds = new DataSet();
                // The merged table is wrapped in a DataSet because ConvertDataSetToXmlFile takes a
                // DataSet.
                ds.Tables.Add(dtFinal);

                var swm = new SendReceiveManager();
                // The call reports success as a bool. Failure shows a large message that appends
                // swm.ErrorTitle.
                if (swm.SendStudentsBill(fgpass.GetUsername(), fgpass.GetHashedPassword(), STVariables.CurrentOrgId, CF.ConvertDataSetToXmlFile(ds, true)))
                    Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOK, "با موفقيت ارسال گرديد", true);
                else
                    Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Large, btnOK, "خطا در ارسال اطلاعات" + Environment.NewLine + swm.ErrorTitle, true);
            }
        }

        #endregion New



        //--------------------------------------------------------------------------


        #region Windows Form Designer generated code











        //-------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Builds the grid, select menu and buttons and wires their events. CancelButton is
        /// button8, so Escape closes the form as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendStudentsBillToWeb));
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
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 46);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(607, 378);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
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
            this.groupBox1.Text = "دانش آموزان مورد نظر را انتخاب نمائيد";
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
            this.lblComment.Text = "براي انتخاب دسته جمعي دانش آموزان بر روي عنوان ستون \"انتخاب شود\"  کليک کنيد";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(292, 448);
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
            this.btnOK.Location = new System.Drawing.Point(376, 448);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(246, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "ارسال صورتحساب دانش آموزان به وب سايت";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSendStudentsBillToWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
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
            this.Name = "frmSendStudentsBillToWeb";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ارسال صورتحساب دانش آموزان به وب سايت";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.SelectMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
