/*
 * Builds and shows the students who still owe money for the current fiscal year, with links to
 * view a bill or edit charges and rebates, and buttons to print the list. LoadData queries
 * students who are active or enrolled in the year and adds charge, rebate, payment and
 * remaining-balance columns. It then drops every row whose balance is zero or less, binds the
 * result to the grid and sets column visibility from the school base. The constructor runs
 * LoadData once. The charge and rebate links run it again after their dialog reports NEXT_STATE,
 * then try to return to the earlier grid position. Printing first writes a default options file if
 * none exists, then reads that file back for the print call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;


using WeifenLuo.WinFormsUI.Docking;

using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// Docked list of students with an unpaid balance for the current fiscal year, with edit, bill
    /// and print actions.
    /// </summary>
    public class frmDebtorStudents : DockContent
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;
        /// <summary>
        /// Grid bound to the table built by LoadData; the column keys used in this class (ID,
        /// LevelTitle, Degree, FieldTitle, RowIndex, FirstName, LastName, Father) must exist in its
        /// layout.
        /// </summary>
        private Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private GroupBox groupBox1;
        private Button btnPrintSetting;
        private Button btnPrint;

        /// <summary>
        /// LoadData runs inside the constructor, so the query and the per-student lookups finish
        /// before the form can be shown.
        /// </summary>
        public frmDebtorStudents()
        {
            InitializeComponent();

            ToolTip ttip = new ToolTip();
            ttip.SetToolTip(btnPrint, "چاپ");
            ttip.SetToolTip(btnPrintSetting, "تنظيمات چاپ");
            LoadData();

        }

        /// <summary>
        /// Rebuilds the whole list from the database on each call; it keeps no state between calls
        /// except the grid binding it replaces.
        /// </summary>
        private void LoadData()
        {
            // The old binding is cleared here, and the new table is bound only after the loop has
            // removed every non-debtor row.
            dgv2.SetDataBinding(null, "Data");

            DBAccess db = common.commonFunction.getDB("Student");
            // Used in the condition below, which keeps rows with IsActive=1. Every student
            // enrolled in the current fiscal year is also matched, so each of them is included.
            string strEnrolled = "Student.ID IN (SELECT StudentId FROM StudentFiscalYears WHERE FiscalYearId=" + STVariables.FiscalYearId + ")";

            // Each subquery reads the student's StudentFiscalYears row for the current year, and
            // FiscalYearId is written into the SQL text. A student matched only through
            // IsActive=1, with no row for this year, gets null for LevelTitle, Degree and
            // FieldTitle.
            string strSQL = "SELECT Student.*,  (SELECT [Level].[Name] FROM [Level] WHERE ID IN (SELECT LevelId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS LevelTitle,   (SELECT Degree FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") ) AS Degree,  (SELECT Title FROM StudentFields WHERE ID IN (SELECT FieldId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS FieldTitle  FROM Student ";
            string strCondition = "((IsActive=1) OR (" + strEnrolled + "))";
            db.SetCondition(strCondition);
            db.SelectSql = strSQL;
            DataTable dt = db.GetDataSet().Tables[0];
            // These columns are filled for each student in the loop below. They are not part of
            // the query.
            dt.Columns.Add("Shahrie", typeof(long));
            dt.Columns.Add("Rebate", typeof(long));
            dt.Columns.Add("Payment", typeof(long));
            dt.Columns.Add("Remain", typeof(long));

            long siAmount = 0;
            // Set before the loop, which runs three lookups per student.
            db.KeepConnection = true;

            // The progress maximum is the row count before any rows are removed, with one step for
            // each row visited.
            frmProgress frmProgress1 = frmProgress.ShowProgress("در حال بررسي اطلاعات...", dt.Rows.Count);

            long startDate = CF.GetFiscalYearStartDate(STVariables.FiscalYearId);
            long endDate = CF.GetFiscalYearEndDate(STVariables.FiscalYearId);
            // Passed by ref to every payment lookup and never reset inside the loop, so any value
            // set by one call is what the next student's call receives.
            long refId = 0;
            // Walk backwards because rows are removed with RemoveAt(i). Going forwards, each
            // removal would shift the next row into index i and it would be skipped.
            for (int i = dt.Rows.Count - 1; i >=0; i--)
            {

                frmProgress1.Increase();

                DataRow row = dt.Rows[i];
                // The ID cell is read as text and converted, so it must hold a number.
                long studentId = Convert.ToInt64(row["ID"].ToString());
                siAmount = CF.GetStudentAllDebtor(db, studentId);
                row["Shahrie"] = siAmount;
                long rebate = CF.GetStudentRebateSum(db, studentId);
                row["Rebate"] = rebate;
                siAmount -= rebate;
                // Only payments are limited to the fiscal-year start and end dates here. The
                // charge and rebate lookups get no date range.
                long payment = CF.GetStudentPaymentSum(db, studentId, startDate, endDate, ref refId);
                row["Payment"] = payment;
                siAmount -= payment;
                // Remain is charged minus rebate minus payment. For example, 1,000,000 charged,
                // 200,000 rebate and 800,000 paid leaves 0, so the row is dropped. Students who
                // are settled or overpaid are never listed, and Remain is only set on rows that
                // are kept.
                if (siAmount <= 0)
                {
                    dt.Rows.RemoveAt(i);
                }
                else
                {
                    row["Remain"] = siAmount;
                }
            }
            frmProgress1.Close();
            db.Clear();

            // The bound table holds only students whose Remain is greater than zero.
            dgv2.SetDataBinding(dt, "Data");

            // Show all three columns on every load before the school base hides the ones it
            // doesn't use. LoadData runs again after each edit, so visibility must not depend on
            // the previous load.
            dgv2.RootTable.Columns["LevelTitle"].Visible = true;
            dgv2.RootTable.Columns["Degree"].Visible = true;
            dgv2.RootTable.Columns["FieldTitle"].Visible = true;

            // Field hides level and degree, and LevelAndDegree hides the field title. Any other
            // school base leaves all three columns visible.
            SchoolBases schoolBase = CF.GetSchoolBase();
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

      
        private void frmDocs_Load(object sender, System.EventArgs e)
        {
                    }      

        /// <summary>
        /// Shared by the bill, charge and rebate links to find the student on the clicked row.
        /// </summary>
        private long getItemId()
        {
            // Needs a current row, and its ID cell text must parse as a number.
            long result =  Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
            return result;
        }

        /// <summary>
        /// Opens the charge editor for the current student. The list is reloaded only when the
        /// dialog's winState equals NEXT_STATE, so a dialog closed any other way leaves the grid as
        /// it was.
        /// </summary>
        private void btnSetShahrieClick()
        {
            frmStudentShahrieEdit frmStudentShahrieEdit = new frmStudentShahrieEdit(getItemId());
            frmStudentShahrieEdit.ShowDialog();
            if (frmStudentShahrieEdit.winState == vars.NEXT_STATE)
            {
                // Save the grid position before reloading, because the table is rebuilt. MoveTo is
                // wrapped in a try because the edited student can drop out of the list once their
                // balance reaches zero. The saved position may then be past the last row.
                int r = dgv2.CurrentRow.AbsolutePosition - 1;
                LoadData();
                try { dgv2.MoveTo(r); }
                catch { }
            }
        }


        /// <summary>
        /// Also reached by pressing Escape, because button8 is the form's CancelButton.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

  

        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // The number comes from the row's absolute position, so it follows the current sort
            // and filter.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        /// <summary>
        /// Dispatches on the key of the clicked link column; any other key does nothing.
        /// </summary>
        private void dgv2_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            switch (e.Column.Key)
            {
                case "btnViewBill":
                    frmStudentBill frmBill = new frmStudentBill();
                    // The student is selected before ShowDialog. The list is not reloaded
                    // afterwards, so balance changes made from the bill dialog only appear after a
                    // later reload.
                    frmBill.Student.SelectedValue = getItemId();
                    frmBill.ShowDialog();
                    break;

                case "btnSetShahrie":
                    btnSetShahrieClick();
                    break;

                case "btnSetRebate":
                    frmStudentRebateEdit frmRebate = new frmStudentRebateEdit(getItemId());
                    frmRebate.ShowDialog();
                    // Same reload-and-reposition steps as btnSetShahrieClick, used after the
                    // rebate editor.
                    if (frmRebate.winState == vars.NEXT_STATE)
                    {
                        int r = dgv2.CurrentRow.AbsolutePosition - 1;
                        LoadData();
                        try { dgv2.MoveTo(r); }
                        catch { }
                    }
                    break;
            }
        }


        /// <summary>
        /// Typed name filters are passed through RepairFarsiText before filtering. Empty cells are
        /// left untouched.
        /// </summary>
        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The repaired text is written to the cell's Value, so the filter runs on the repaired
            // form and not on the text as typed.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
                dgv2.FilterRow.Cells["FirstName"].Value = common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);

            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
                dgv2.FilterRow.Cells["LastName"].Value = common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);

            if (!dgv2.FilterRow.Cells["Father"].Text.Equals(""))
                dgv2.FilterRow.Cells["Father"].Value = common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Father"].Text);
        }

        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string pressedKey = e.KeyCode.ToString().ToUpper();
            // All key handling is passed to CF.HandleKeyDown. KeyPreview is set in
            // InitializeComponent, so the form gets keys before the focused control does.
            StudentTeacherManagment.CF.HandleKeyDown(this, sender, e);
        }

        /// <summary>
        /// Writes a default print-options file only when none exists, so settings a user has saved
        /// are never overwritten. Only columns whose print mode is Default are included.
        /// </summary>
        private void CheckPrintSetting()
        {
            common.PrintedOption printedOption1 = null;
            // The same name is built again by the print handlers, so the file written here is the
            // one they read.
            string fileName = common.PrintManagment.GetPrintOptionFileName(this, null, dgv2);
            if (!System.IO.File.Exists(fileName))
            {
                printedOption1 = new common.PrintedOption();
                printedOption1.pageFooter = "";
                printedOption1.pageTitle =  "ليست دانش آموزان بدهکار";
                printedOption1.reportFooter = "";
                printedOption1.reprotTitle = "";

                List<common.PrintedListOption> printedListOptions = new List<common.PrintedListOption>();
                foreach (Janus.Windows.GridEX.GridEXColumn c in dgv2.RootTable.Columns)
                {
                    // Width, caption, key and index are copied from the grid layout at the moment
                    // the file is first written. Because an existing file is never rewritten,
                    // later layout changes don't reach it.
                    if (c.PrintMode == Janus.Windows.GridEX.ColumnPrintMode.Default)
                    {
                        common.PrintedListOption printedListOption1 = new common.PrintedListOption();
                        printedListOption1.width = c.Width;
                        printedListOption1.title = c.Caption;
                        printedListOption1.colName = c.Key;
                        printedListOption1.colIndex = c.Index;
                        printedListOptions.Add(printedListOption1);
                    }
                }
                printedOption1.listOptions = printedListOptions.ToArray();
                common.PrintManagment.SavePrintedOptions(fileName, printedOption1);
            }
        }

        private void btnPrintSetting_Click(object sender, EventArgs e)
        {
            // Makes sure a default options file exists before the settings dialog opens on this
            // form and grid.
            CheckPrintSetting();
            common.frmGetPrintOption frmGetPrintOption1 = new common.frmGetPrintOption(this, dgv2);
            frmGetPrintOption1.ShowDialog();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            CheckPrintSetting();
            common.PrintedOption printedOption1 = null;
            // If the options file is missing, printedOption1 stays null, and the print call is
            // told so by its last argument.
            if (System.IO.File.Exists(common.PrintManagment.GetPrintOptionFileName(this, null, dgv2)))
                printedOption1 = (common.PrintedOption)common.PrintManagment.GetPrintedOptions(common.PrintManagment.GetPrintOptionFileName(this, null, dgv2));
            common.PrintDataGridEX PrintDataGridEX1 = new common.PrintDataGridEX();
            // The last argument is true only when no options could be loaded, and printedOption1
            // is then null.
            PrintDataGridEX1.print(dgv2, this, printedOption1, printedOption1 == null);
            // The print event is logged after the print call returns.
            common.EventsLogManager.SaveEvent(new EventsLogClass("ليست دانش آموزان ", "چاپ ليست دانش آموزان بدهکار", 0, 0, EventLogOperation.Print));
        }



        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// Wires the grid's FormattingRow, LinkClicked and ApplyingFilter events and the three
        /// button clicks. It also binds the form's BackColor to the FormBackColor setting, so a
        /// change to that setting recolours the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDebtorStudents));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPrintSetting = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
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
            this.imageList1.Images.SetKeyName(5, "ViewN.png");
            this.imageList1.Images.SetKeyName(6, "Rond.png");
            this.imageList1.Images.SetKeyName(7, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(8, "view_choose.png");
            this.imageList1.Images.SetKeyName(9, "Minus.png");
            this.imageList1.Images.SetKeyName(10, "MonyBox.png");
            this.imageList1.Images.SetKeyName(11, "Change-16.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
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
            this.dgv2.Location = new System.Drawing.Point(5, 29);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(686, 395);
            this.dgv2.TabIndex = 4;
            this.dgv2.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgv2.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnPrintSetting);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(696, 430);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ليست دانش آموزان";
            // 
            // btnPrintSetting
            // 
            this.btnPrintSetting.ImageKey = "Change-16.png";
            this.btnPrintSetting.ImageList = this.imageList1;
            this.btnPrintSetting.Location = new System.Drawing.Point(37, 0);
            this.btnPrintSetting.Name = "btnPrintSetting";
            this.btnPrintSetting.Size = new System.Drawing.Size(25, 23);
            this.btnPrintSetting.TabIndex = 11;
            this.btnPrintSetting.UseVisualStyleBackColor = true;
            this.btnPrintSetting.Click += new System.EventHandler(this.btnPrintSetting_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ImageKey = "print-16.png";
            this.btnPrint.ImageList = this.imageList1;
            this.btnPrint.Location = new System.Drawing.Point(6, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(25, 23);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(624, 448);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // frmDebtorStudents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(717, 483);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 408);
            this.Name = "frmDebtorStudents";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست دانش آموزان بدهکار";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
