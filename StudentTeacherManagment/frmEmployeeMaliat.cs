/*
 * Shows and edits one month's EmployeeMaliat rows for the current fiscal year: each row is keyed
 * by employee, STVariables.FiscalYearId and a month number equal to cmbMonth.SelectedIndex + 1.
 * The constructor builds the controls and then picks the latest month. That change event runs
 * LoadData, which first applies the salary lock through CheckSalary and then rebinds the grid from
 * a join with Employees. Rows can be added from a selection dialog, copied from the previous
 * month, or rebuilt from each active employee's LastHokm. Amount edits are written back, and the
 * delete link removes a row. Every one of these paths ends by calling LoadData, so the grid always
 * reflects the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using WeifenLuo.WinFormsUI.Docking;





namespace StudentTeacherManagment
{
    /// <summary>
    /// Dockable form from the WeifenLuo docking library. The month combo is its only selector, and
    /// every query and insert reads it.
    /// </summary>
    public class frmEmployeeMaliat : DockContent
    {
        
        //contsructor -------------------------
        //-------------------------------------
        public frmEmployeeMaliat()
        {
            // Must come before SelectMonth: it creates cmbMonth and attaches SelectedIndexChanged,
            // and without that handler the first load would never run.
            InitializeComponent();
            
            // The combo starts with no selection, so choosing any valid month raises the change
            // event. A month of 0 would give index -1, which raises nothing and leaves the grid
            // empty.
            SelectMonth();
        }
        //-------------------------------------
        //-------------------------------------
        void CheckSalary()
        { 
            // Once the month's salaries are issued, every list-changing button is disabled and the
            // grid becomes read-only.
            bool issetSalary=CF.IsSalarySet(cmbMonth.SelectedIndex+1);
            this.btnAddPreMonthEmployees.Enabled=!issetSalary;
            this.btnRestorMaliat.Enabled = !issetSalary;
            this.btnSelectPerson.Enabled = !issetSalary;
            // Only editing is switched off here; the delete path checks the lock again itself.
            this.dgv2.AllowEdit= issetSalary ? InheritableBoolean.False : InheritableBoolean.True;
        }
        void SelectMonth()
        {
            // GetLatestMonth is 1-based. Changing SelectedIndex raises SelectedIndexChanged, which
            // is what loads the first month's data.
            this.cmbMonth.SelectedIndex = CF.GetLatestMonth()-1;
        }

        void LoadData()
        {
            
            // Runs before the reload so the locks follow the newly chosen month.
            CheckSalary();

            // Unbinding first means that if the query below throws, the grid is left empty rather
            // than showing the previous month's rows.
            this.dgv2.SetDataBinding(null, "Data");

            DBAccess db = commonFunction.getDB("InsurancePaymented");
            db.RemoveCondition();
            // The INNER JOIN drops EmployeeMaliat rows whose EmployeeId has no Employees row, so
            // such rows are never shown or editable. For example, index 2 in the combo queries
            // MonthNo=3.
            db.SelectSql ="SELECT EmployeeMaliat.EmployeeId, EmployeeMaliat.Amount, "+
            " Employees.FirstName, Employees.LastName "
            +" FROM EmployeeMaliat INNER JOIN Employees ON EmployeeMaliat.EmployeeId = Employees.ID "
            +" WHERE (EmployeeMaliat.FiscalYearId="+STVariables.FiscalYearId+") " 
            +" AND (EmployeeMaliat.MonthNo="+System.Convert.ToString(this.cmbMonth.SelectedIndex + 1)+") " ;
            
            

            DataSet ds = db.GetDataSet();
            db.Clear();
            this.dgv2.SetDataBinding(ds.Tables[0], "Data");
            
        }


        private void frmDocs_Load(object sender, EventArgs e)
        {
        }
        
        //commands   ---------------------
        //-------------------------------
        private long getItemId()
        {
            // Reads the current grid row's EmployeeId. It throws if there is no current row or the
            // cell text is not a whole number. Both callers depend on the current row being the
            // one clicked or edited.
            long result=System.Convert.ToInt64(dgv2.CurrentRow.Cells["EmployeeId"].Text); ;
            return result;
        }
        

        
        //-------------------------------
        private void deleteButtonClick()
        {
            // CheckSalary leaves the delete link column alone, so the lock is tested here before
            // the user is asked anything.
            if (CF.IsSalarySet(cmbMonth.SelectedIndex + 1)) { return; }
            DialogResult res;
            
           
            // The default button is No, so pressing Enter cancels the delete.
            res = FarsiMSGBox.Show("آيا از حذف ماليات مطمئن هستيد؟", "",
                FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO);
            if (res != DialogResult.Yes) { return; }
            
            DBAccess db = commonFunction.getDB("EmployeeMaliat");
            // A row is keyed by employee, fiscal year and month together. The month number is
            // SelectedIndex + 1.
            db.SetCondition("(EmployeeId=" + getItemId() + ")"
                            + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")"
                            + "AND(MonthNo=" + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ")");
            // The database row is removed before the grid row, so the later reload cannot bring it
            // back.
            db.Delete();
            db.Clear();


            // The position is taken before the row goes, so the cursor can be put back near it
            // after the reload. MoveTo failures are ignored.
            int i = dgv2.CurrentRow.RowIndex;
            dgv2.CurrentRow.Delete();



            if (i == dgv2.RowCount - 1)
            {
                i -= 1;
            }

           

            // Rebinding replaces the grid's rows with what is now stored, which also resets the
            // cursor; the saved index is used to move it back.
            this.LoadData();
            try
            {
                if (dgv2.RowCount > 0)
                {
                    dgv2.MoveTo(i);
                }

            }
            catch { }

        }
        
        private void button8_Click(object sender, EventArgs e)
        {
            // button8 is also the form's CancelButton, so Escape reaches this handler too.
            this.Close();
        }

        private void dgv2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            // The row number is computed from the display position each time a row is formatted.
            // It is not stored.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        private void dgv2_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            // Only the btnDelete column acts; link clicks in any other column are ignored.
            switch (e.Column.Key)
            {
                case "btnDelete":
                    this.deleteButtonClick();
                    break;
            }
        }

        /// <summary>
        /// Runs after an edit to any cell, but only Amount is read and written. Traced: "-12.9" is
        /// cut to "-12" and stored as -12; "abc" fails to convert and stores 0.
        /// </summary>
        private void dgv2_CellEdited(object sender, ColumnActionEventArgs e)
        {
            long result = 0;
            try
            {
                // The amount is cut at the decimal point, not rounded ("1250.75" becomes 1250).
                // Empty text becomes 0, and a value that fails to parse leaves result at 0, which
                // is then stored.
                string val = dgv2.CurrentRow.Cells["Amount"].Value.ToString();
                if (val.IndexOf(".") >= 0)
                {
                    val = val.Substring(0, val.IndexOf("."));
                }
                if (val.Equals("")) { val = "0"; }
                result = Convert.ToInt64(val);

            }
            catch
            {
 
            }
            DBAccess db = commonFunction.getDB("EmployeeMaliat");
            db.SetCondition("(EmployeeId=" + getItemId() + ")"
                + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")"
                + "AND(MonthNo=" + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ")");
            db.AddLong("Amount", result);
            // Only Amount is changed, on the row matching all three keys; if no such row exists,
            // nothing is inserted.
            db.Update();
            db.Clear();

            // The stored whole number is written back into the cell so the grid matches the
            // database.
            dgv2.CurrentRow.BeginEdit();
            dgv2.CurrentRow.Cells["Amount"].Text = result.ToString();
            dgv2.CurrentRow.Cells["Amount"].Value = result;
            dgv2.CurrentRow.EndEdit();

             

        }

        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Filter text is passed through RepairFarsiText before filtering. Empty cells are left
            // alone.
            if (!(dgv2.FilterRow.Cells["FirstName"].Text.Equals("")))
            {
                // The repaired text is set as the cell Value, so the grid filters on the repaired
                // form rather than on what was typed.
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }
            if (!(dgv2.FilterRow.Cells["LastName"].Text.Equals("")))
            {
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }
        }



        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string keyCode = e.KeyCode.ToString().ToUpper();

            // KeyPreview is on, so keys reach this handler before the focused control does; all
            // handling is left to CF.HandleKeyDown.
            CF.HandleKeyDown(this, sender, e);

        }


        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs for the selection made by SelectMonth when the form opens.
            this.LoadData();
        }

        /// <summary>
        /// Does no lock check of its own; it relies on CheckSalary disabling the button once the
        /// month's salaries are issued.
        /// </summary>
        private void btnSelectPerson_Click(object sender, EventArgs e)
        {
            // Only active staff not yet on this month's list are offered.
            string filter =
            "(Employees.IsActive=1)AND(Employees.ID NOT IN(SELECT EmployeeId FROM EmployeeMaliat WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")AND(MonthNo=" + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ")))";


                frmSelectEmployees frmSelect = new frmSelectEmployees(filter);
                // ShowDialog blocks until the selection form closes, so winState and the selected
                // list are final when read below.
                frmSelect.ShowDialog();

                // Any state other than NEXT_STATE means the dialog was dismissed, and nothing is
                // inserted.
                if (frmSelect.winState != vars.NEXT_STATE) { return; }

                long MaliatAmount = 0;
                DBAccess db = commonFunction.getDB("EmployeeMaliat");
                // One connection is kept for all the inserts in the loop and released by db.Clear
                // afterwards.
                db.KeepConnection = true;

                foreach (EmployeeClass empl in frmSelect.GetSelectedEmployees())
                {
                    MaliatAmount = 0;
                    // Staff without a last pay order are added with Amount 0.
                    if (empl.LastHokm != null)
                    {
                        MaliatAmount = empl.LastHokm.MaliatAmount;
                    }

                    // Clears the fields added for the previous employee; without it each insert
                    // would carry the earlier rows' fields as well.
                    db.ResetFieldCount();
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    db.AddLong("MonthNo", (this.cmbMonth.SelectedIndex + 1));
                    db.AddLong("EmployeeId", empl.ID);
                    db.AddLong("Amount", MaliatAmount);
                    db.Insert();
                }

                db.Clear();
                this.LoadData();
            

        }

        private void btnAddPreMonthEmployees_Click(object sender, EventArgs e)
        {
            int PrevMonth = this.cmbMonth.SelectedIndex;
            long PrevFiscalYear = STVariables.FiscalYearId;
            // SelectedIndex is zero-based, so it already equals the previous month's 1-based
            // number (index 4 is month 5, so month 4 is copied). For the first month it wraps to
            // month 12 of FiscalYearId minus one.
            if (PrevMonth == 0)
            {
                PrevFiscalYear -= 1;
                PrevMonth = 12;
            }


            // The NOT IN subquery skips staff already listed for the target month, so pressing the
            // button twice adds no duplicates. Amounts are copied as they stand.
            string strSQL =
            "INSERT INTO EmployeeMaliat ( EmployeeId, FiscalYearId, MonthNo, Amount ) " +
            " SELECT EmployeeMaliat.EmployeeId, " + STVariables.FiscalYearId + " AS FiscalYearId, " +
            " " + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + " AS MonthNo, EmployeeMaliat.Amount " +
            " FROM EmployeeMaliat " +
            " WHERE (EmployeeMaliat.FiscalYearId=" + PrevFiscalYear + ")" +
            " AND (EmployeeMaliat.MonthNo=" + PrevMonth + ") " +
            " AND (EmployeeMaliat.EmployeeId NOT IN (SELECT EmployeeId FROM EmployeeMaliat WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")AND(MonthNo=" + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + "))) ";
            // The statement is built whole from numbers and run as raw SQL, so no table name is
            // needed on the accessor.
            DBAccess db = commonFunction.getDB();
            db.ExecuteSQL(strSQL);
            this.LoadData();

        }

        /// <summary>
        /// Wired to btnRestorMaliat. The single db object serves in turn for the Employees select,
        /// the month's delete and every insert.
        /// </summary>
        private void btnRestorInsurance_Click(object sender, EventArgs e)
        {
            
            DBAccess db = commonFunction.getDB("Employees");
            db.SetCondition("IsActive=1");
            DataSet ds = db.GetDataSet();
            // With no active staff this returns before the delete, so the existing list is kept.
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.Clear();
                
                return;
            }


            // The progress bar is sized by the number of active staff and advanced once per
            // employee.
            frmProgress progress = frmProgress.ShowProgress("در حال بازسازي ليست ماليات...",ds.Tables[0].Rows.Count);

            int monthNo = this.cmbMonth.SelectedIndex + 1;
            // Computed once, before the loop, and passed to every CF.GetEmployee call.
            long monthEndDate = CF.GetMonthEndDate(monthNo);


            // The same accessor is switched from Employees to EmployeeMaliat, and its condition
            // now selects only this fiscal year and month for the delete.
            db.SetTableName("EmployeeMaliat");
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")" +
            "AND(MonthNo=" + System.Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ")");
            // The month's whole list is wiped before rebuilding. Staff whose last pay order has no
            // positive MaliatAmount end up absent from the month.
            db.Delete();
            db.KeepConnection = true;

            long Amount;
            EmployeeClass empl;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Increased for every active employee, including those skipped below, so the bar
                // reaches the count it was sized with.
                progress.Increase();

                // Handing over db means GetEmployee's own queries can leave table, order,
                // condition and fields changed; the resets below undo that.
                empl = CF.GetEmployee(db,System.Convert.ToInt64(row["ID"].ToString()), monthEndDate);

                // Only positive amounts get a row here, unlike the manual add, which inserts 0
                // when there is no last pay order.
                if ((empl.LastHokm !=null)&&(empl.LastHokm.MaliatAmount>0))
                {
                    Amount=empl.LastHokm.MaliatAmount;
                    
                    // The same db object is handed to CF.GetEmployee, so its order, condition,
                    // fields and table are reset here before each insert.
                    db.RemoveOrderBy();
                    db.RemoveCondition();
                    db.ResetFieldCount();
                    db.SetTableName("EmployeeMaliat");
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    db.AddLong("MonthNo", (this.cmbMonth.SelectedIndex + 1));
                    db.AddLong("EmployeeId", System.Convert.ToInt64(row["ID"].ToString()));
                    db.AddLong("Amount", Amount);
                    db.Insert();
                }

            }
            db.Clear();
            progress.Close();
            this.LoadData();
            // A short success message shown next to the rebuild button after the grid has been
            // reloaded.
            Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Normal,this.btnRestorMaliat,"با موفقيت انجام گرديد",true);
        }

       


        #region auto-generated
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.Button button8;

        

        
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
        /// Its columns come from the resource layout string, so the keys the code uses (EmployeeId,
        /// Amount, FirstName, LastName, RowIndex, btnDelete) must exist there.
        /// </summary>
        Janus.Windows.GridEX.GridEX dgv2;
        private System.Windows.Forms.ImageList imageList1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnSelectPerson;
        private Label label3;
        /// <summary>
        /// Public, so code outside the form can read or set the month; setting it raises the change
        /// event and reloads the grid.
        /// </summary>
        public ComboBox cmbMonth;
        private Button btnAddPreMonthEmployees;
        private Button btnRestorMaliat;
        
        /// <summary>
        /// The twelve month names are added in calendar order, which is what makes SelectedIndex +
        /// 1 the month number. KeyPreview and CancelButton are set here for the key and close
        /// handlers, and all grid, button and combo events are attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeMaliat));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddPreMonthEmployees = new System.Windows.Forms.Button();
            this.btnSelectPerson = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRestorMaliat = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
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
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Object;
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 34);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(679, 327);
            this.dgv2.TabIndex = 4;
            this.dgv2.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgv2.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.groupBox2.Controls.Add(this.btnRestorMaliat);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmbMonth);
            this.groupBox2.Location = new System.Drawing.Point(10, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(684, 94);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "تنظيم ليست ماليات";
            // 
            // btnRestorMaliat
            // 
            this.btnRestorMaliat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestorMaliat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestorMaliat.ImageKey = "Splite.png";
            this.btnRestorMaliat.ImageList = this.imageList1;
            this.btnRestorMaliat.Location = new System.Drawing.Point(157, 37);
            this.btnRestorMaliat.Name = "btnRestorMaliat";
            this.btnRestorMaliat.Size = new System.Drawing.Size(187, 28);
            this.btnRestorMaliat.TabIndex = 30;
            this.btnRestorMaliat.Text = "بازسازي ليست ماليات کل پرسنل";
            this.btnRestorMaliat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRestorMaliat.UseVisualStyleBackColor = true;
            this.btnRestorMaliat.Click += new System.EventHandler(this.btnRestorInsurance_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(509, 41);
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
            this.cmbMonth.Location = new System.Drawing.Point(387, 42);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(116, 21);
            this.cmbMonth.TabIndex = 27;
            this.cmbMonth.SelectedIndexChanged += new System.EventHandler(this.cmbMonth_SelectedIndexChanged);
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
            // frmEmployeeMaliat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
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
            this.Name = "frmEmployeeMaliat";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيم ليست ماليات";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        
    }
}
