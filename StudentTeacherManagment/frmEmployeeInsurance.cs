/*
 * A docked form that keeps one insurance list per fiscal year and month: a header row in
 * InsurancePaymented plus one InsurancePaymentedEmployees row per employee, shown in the grid.
 * Changing the month runs LoadData, which finds or creates the header and keeps its ID in
 * InsurancePaymentedId; every add, edit, delete, rebuild and file export then works on that ID.
 * The IsFirstTime flag stops the date picker's change handler from writing back while LoadData
 * sets the date itself. When CF.IsSalarySet returns true for the month, editing is switched off.
 * CreateFiles writes two text files from the grid rows.
 */
using System;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using common;
using System.Data.Common;
using Janus.Windows.GridEX;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using Common;
using System.Data;
using System.Diagnostics;
namespace StudentTeacherManagment
{
    public partial class frmEmployeeInsurance : DockContent
    {

        /// <summary>
        /// True while the form or LoadData is setting PayDate, so PayDate_DateChanged does not
        /// treat that as a user edit. It starts true because the constructor sets the date before
        /// any list is loaded.
        /// </summary>
        bool IsFirstTime = true;
        /// <summary>
        /// ID of the header row for the selected month. It stays -1 until LoadData has run, and
        /// every detail query and insert uses it.
        /// </summary>
        long InsurancePaymentedId = -1;

        public frmEmployeeInsurance()
        {
            InitializeComponent();

            // The date is set before SelectMonth, because changing the month runs LoadData, which
            // may insert a new header using PayDate.
            this.PayDate.SetDate(DateTimeManager.GetNowDateLong());
            SelectMonth();
        }

        private void CheckSalary()
        {
            // Month numbers are 1-based, so index 0 in cmbMonth is month 1. When the result is
            // true, the add and rebuild buttons and grid editing are turned off.
            bool salaryIsSet = CF.IsSalarySet(cmbMonth.SelectedIndex + 1);
            btnAddPreMonthEmployees.Enabled = !salaryIsSet;
            btnRestorInsurance.Enabled = !salaryIsSet;
            btnSelectPerson.Enabled = !salaryIsSet;
            dgv2.AllowEdit = salaryIsSet ? InheritableBoolean.False : InheritableBoolean.True;
        }

        void SelectMonth()
        {
            // Setting SelectedIndex raises SelectedIndexChanged, so this also loads the list for
            // that month.
            cmbMonth.SelectedIndex = CF.GetLatestMonth()-1;
        }

        void LoadData()
        {
            // IsFirstTime is raised before PayDate.SetDate below, so that call does not run an
            // update through PayDate_DateChanged.
            CheckSalary();
            IsFirstTime = true;


            // The grid is unbound before the reload, so it never shows the previous month's rows
            // against the new header ID.
            dgv2.SetDataBinding(null, "Data");
            DBAccess db = commonFunction.getDB("InsurancePaymented");
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(MonthNo=" + Convert.ToString(cmbMonth.SelectedIndex + 1) + ")");
            DataSet dss = db.GetDataSet();

            // The header is created on first visit to a month. Its ID comes from GetProperValue,
            // and it takes the picker's date, or today's date if the picker holds no valid date.
            if (commonFunction.isDataSetEmpty(dss))
            {
                db.RemoveCondition();

                InsurancePaymentedId = db.GetProperValue("ID");
                db.AddLong("ID", InsurancePaymentedId);
                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                db.AddInteger("MonthNo", cmbMonth.SelectedIndex + 1);
                if (!PayDate.IsValidDate())
                {
                    PayDate.SetDate(DateTimeManager.GetNowDateLong());
                }
                db.AddLong("PayDate", PayDate.GetDateLong());
                db.Insert();
            }
            else
            {
                // For an existing month the stored ID and date are used. The date is put back into
                // the picker while IsFirstTime still suppresses the change handler.
                InsurancePaymentedId = db.GetLong("ID");
                PayDate.SetDate(db.GetLong("PayDate"));
            }
            IsFirstTime = false;

            db.RemoveCondition();
            // Joins detail rows to Employees to get names. It filters by fiscal year and month
            // rather than by InsurancePaymentedId, which gives the same rows because LoadData
            // keeps a single header per month.
            db.SelectSql = "SELECT InsurancePaymentedEmployees.EmployeeId, InsurancePaymentedEmployees.Amount,  InsurancePaymentedEmployees.SchoolAmount, Employees.FirstName, Employees.LastName  " +
                            "FROM (InsurancePaymented INNER JOIN  InsurancePaymentedEmployees ON InsurancePaymented.ID = InsurancePaymentedEmployees.InsurancePaymentedId)  " +
                            "INNER JOIN Employees ON InsurancePaymentedEmployees.EmployeeId = Employees.ID  " +
                            "WHERE (InsurancePaymented.FiscalYearId=" + STVariables.FiscalYearId + ")  AND (InsurancePaymented.MonthNo=" + Convert.ToString(cmbMonth.SelectedIndex + 1) + ") ";
            dss = db.GetDataSet();
            db.Clear();
            dgv2.SetDataBinding(dss.Tables[0], "Data");
        }

        private void frmDocs_Load(object sender, EventArgs e)
        {
        }

        private long getItemId()
        {
            // Reads the EmployeeId column as text from the current grid row. This throws if there
            // is no current row or the text is not numeric.
            long Id = Convert.ToInt64(dgv2.CurrentRow.Cells["EmployeeId"].Text);
            return Id;
        }
        private void deleteButtonClick()
        {
            // Repeats the salary check, because the delete link is not covered by turning off
            // AllowEdit.
            if (CF.IsSalarySet(cmbMonth.SelectedIndex + 1)) { return; }
            if (FarsiMSGBox.Show("آيا از حذف بيمه مطمئن هستيد؟", "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) == DialogResult.Yes)
            {
                DBAccess db = commonFunction.getDB("InsurancePaymentedEmployees");
                // The detail row is found by employee and header ID together, so the same employee
                // in other months is not touched.
                db.SetCondition("(EmployeeId=" + getItemId() + ")AND(InsurancePaymentedId=" + InsurancePaymentedId + ")");
                db.Delete();
                db.Clear();
                // After the reload, the code tries to move back to the deleted row's position,
                // stepping back one when that position equals the last index. A failed MoveTo is
                // ignored.
                int idx = dgv2.CurrentRow.RowIndex;
                dgv2.CurrentRow.Delete();
                if (idx == dgv2.RowCount - 1)
                    idx--;
                LoadData();
                try
                {
                    if (dgv2.RowCount > 0)
                        dgv2.MoveTo(idx);
                }
                catch { }
            }
        }

        private void button8_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgv2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            // Fills the RowIndex column with each row's absolute position, so the row numbers
            // follow the current sort and filter.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        private void dgv2_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            switch (e.Column.Key)
            {
                // Only the btnDelete link column has an action. Clicks on other link columns do
                // nothing.
                case "btnDelete":
                    deleteButtonClick();
                    break;
            }
        }

        private void dgv2_CellEdited(object sender, ColumnActionEventArgs e)
        {
            // Both amounts are read from the current row, not from e.Column, so either edit saves
            // both columns. Anything after a decimal point is cut off, for example "1250.75"
            // becomes 1250. An empty value becomes 0, and a null or unparsable value leaves the
            // default 0 because the exception is swallowed.
            long Amount = 0;
            string strAmount;
            try
            {
                strAmount = dgv2.CurrentRow.Cells["Amount"].Value.ToString();
                if (strAmount.IndexOf(".") >= 0)
                    strAmount = strAmount.Substring(0, strAmount.IndexOf("."));

                if (strAmount.Equals(""))
                    strAmount = "0";
                Amount = Convert.ToInt64(strAmount);
            }
            catch { }
            long SchoolAmount = 0;
            string strSchoolAmount;
            try
            {
                strSchoolAmount = dgv2.CurrentRow.Cells["SchoolAmount"].Value.ToString();
                if (strSchoolAmount.IndexOf(".") >= 0)
                    strSchoolAmount = strSchoolAmount.Substring(0, strSchoolAmount.IndexOf("."));

                if (strSchoolAmount.Equals(""))
                    strSchoolAmount = "0";
                SchoolAmount = Convert.ToInt64(strSchoolAmount);
            }
            catch { }

            DBAccess db;
            db = commonFunction.getDB("InsurancePaymentedEmployees");
            db.SetCondition("(EmployeeId=" + getItemId() + ")AND(InsurancePaymentedId=" + InsurancePaymentedId + ")");

            // Writes both values to this employee's row in the current month's list.
            db.AddLong("Amount", Amount);
            db.AddLong("SchoolAmount", SchoolAmount);
            db.Update();
            db.Clear();

            // The whole numbers are written back to the grid so it matches what was saved, for
            // example 1250 instead of 1250.75.
            dgv2.CurrentRow.BeginEdit();
            dgv2.CurrentRow.Cells["Amount"].Text = Amount.ToString();
            dgv2.CurrentRow.Cells["Amount"].Value = Amount;
            dgv2.CurrentRow.Cells["SchoolAmount"].Text = SchoolAmount.ToString();
            dgv2.CurrentRow.Cells["SchoolAmount"].Value = SchoolAmount;
            dgv2.CurrentRow.EndEdit();

        }

        private void dgv2_ApplyingFilter(object sender, CancelEventArgs e)
        {
            // Name filters are passed through commonFunction.RepairFarsiText before the grid
            // applies them. Empty filter cells are left as they are.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }
            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }
        }

        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string key = e.KeyCode.ToString().ToUpper();
            // KeyPreview is set on the form, so this runs before the focused control handles the
            // key.
            CF.HandleKeyDown(this, sender, e);
        }
        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void PayDate_DateChanged(object sender, EventArgs e)
        {
            // Skips the updates caused by the constructor and by LoadData, and skips incomplete or
            // invalid dates, so only a valid date the user chose is saved.
            if (IsFirstTime)
                return;

            if (!PayDate.IsValidDate())
                return;

            DBAccess db;
            db = commonFunction.getDB("InsurancePaymented");
            // The header row is matched by fiscal year and month rather than by
            // InsurancePaymentedId.
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(MonthNo=" + Convert.ToString(cmbMonth.SelectedIndex + 1) + ")");
            db.AddLong("PayDate", PayDate.GetDateLong());
            db.Update();
        }

        private void btnSelectPerson_Click(object sender, EventArgs e)
        {
            // Offers only active employees who are not yet in this month's list, so an employee
            // cannot be added twice to the same header.
            string condition = "(Employees.IsActive=1)AND(Employees.ID NOT IN(SELECT EmployeeId FROM InsurancePaymentedEmployees WHERE InsurancePaymentedId=" + InsurancePaymentedId + "))";
            frmSelectEmployees frm = new frmSelectEmployees(condition);
            frm.ShowDialog();
            if (frm.winState != vars.NEXT_STATE)
                return;

            long InsuranceAmount = 0;
            long InsuranceSchoolAmount = 0;
            DBAccess db = commonFunction.getDB("InsurancePaymentedEmployees");
            db.KeepConnection = true;
            foreach (EmployeeClass emp in frm.GetSelectedEmployees())
            {
                InsuranceAmount = 0;
                InsuranceSchoolAmount = 0;
                // An employee with no LastHokm is still added, with both amounts set to 0.
                if (emp.LastHokm != null)
                {
                    InsuranceAmount = emp.LastHokm.InsuranceAmount;
                    InsuranceSchoolAmount = emp.LastHokm.InsuranceSchoolAmount;
                }
                // ResetFieldCount clears the fields from the last pass, so each insert carries
                // only the four values added below.
                db.ResetFieldCount();

                db.AddLong("InsurancePaymentedId", InsurancePaymentedId);
                db.AddLong("EmployeeId", emp.ID);
                db.AddLong("Amount", InsuranceAmount);
                db.AddLong("SchoolAmount", InsuranceSchoolAmount);
                db.Insert();
            }
            db.Clear();
            LoadData();
        }

        private void btnAddPreMonthEmployees_Click(object sender, EventArgs e)
        {
            // The 0-based index of the selected month is also the 1-based number of the month
            // before it. For example, index 3 is month 4, so month 3 is read. For month 1 the code
            // uses month 12 and fiscalYearId minus 1, which assumes the previous fiscal year's ID
            // is one lower.
            int monthNo = cmbMonth.SelectedIndex;
            long fiscalYearId = STVariables.FiscalYearId;
            if (monthNo == 0)
            {
                fiscalYearId--;
                monthNo = 12;
            }

            // Copies the previous month's amounts as they were stored. The NOT IN clause skips
            // employees already in the current list, so pressing the button again adds nothing.
            string strSql = @"SELECT InsurancePaymentedEmployees.EmployeeId, InsurancePaymentedEmployees.Amount,  InsurancePaymentedEmployees.SchoolAmount  " +
                            "FROM InsurancePaymented INNER JOIN  InsurancePaymentedEmployees ON InsurancePaymented.ID = InsurancePaymentedEmployees.InsurancePaymentedId  " +
                            "WHERE (InsurancePaymented.FiscalYearId=" + fiscalYearId + ")  " +
                            "AND (InsurancePaymented.MonthNo=" + monthNo + ")  " +
                            "AND (InsurancePaymentedEmployees.EmployeeId NOT IN (SELECT EmployeeId FROM InsurancePaymentedEmployees WHERE InsurancePaymentedId=" + InsurancePaymentedId + ")) ";

            DBAccess db = commonFunction.getDB("InsurancePaymentedEmployees");
            db.SelectSql = strSql;
            DataSet dss = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(dss))
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Medium, btnAddPreMonthEmployees, " ليست ماه قبل خالي است و يا پرسنل آن قبلا به ليست اضافه گرديده اند", true);

                db.Clear();
                return;
            }

            db.KeepConnection = true;
            foreach (DataRow dr in dss.Tables[0].Rows)
            {
                // The condition, order and table are reset on each pass, because the same DBAccess
                // ran the select above.
                db.ResetFieldCount();
                db.RemoveCondition();
                db.RemoveOrderBy();
                db.SetTableName("InsurancePaymentedEmployees");
                db.AddLong("InsurancePaymentedId", InsurancePaymentedId);
                db.AddLong("EmployeeId", Convert.ToInt64(dr["EmployeeId"].ToString()));
                db.AddLong("Amount", Convert.ToInt64(dr["Amount"].ToString()));
                db.AddLong("SchoolAmount", Convert.ToInt64(dr["SchoolAmount"].ToString()));
                db.Insert();
            }
            LoadData();
        }

        private void btnRestorInsurance_Click(object sender, EventArgs e)
        {
            // Only active employees are rebuilt. If there are none, the code returns before
            // deleting anything, so the existing list stays.
            DBAccess db = commonFunction.getDB("Employees");
            db.SetCondition("IsActive=1");
            DataSet dss = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(dss))
            {
                db.Clear();
                return;
            }
            common.frmProgress prog = common.frmProgress.ShowProgress("در حال بازسازي ليست بيمه...", dss.Tables[0].Rows.Count);
            int monthnumber = cmbMonth.SelectedIndex + 1;
            // Each employee's LastHokm is taken as of the last day of the selected month.
            long monthEndDate = CF.GetMonthEndDate(monthnumber);
            db.SetTableName("InsurancePaymentedEmployees");
            db.SetCondition("(InsurancePaymentedId=" + InsurancePaymentedId + ")");
            // Every detail row of the current header is deleted before the loop. Manual entries
            // and edited amounts are replaced by values from the LastHokm records.
            db.Delete();
            db.KeepConnection = true;
            foreach (DataRow dr in dss.Tables[0].Rows)
            {
                // The progress bar moves once for each active employee, including those that get
                // no row.
                prog.Increase();
                EmployeeClass emp = CF.GetEmployee(db, Convert.ToInt64(dr["ID"].ToString()), monthEndDate);
                // Employees whose two insurance amounts add up to 0 or less get no row. For
                // example, 0 and 0 is skipped, while 0 and 500 is inserted.
                if ((emp.LastHokm != null) && ((emp.LastHokm.InsuranceAmount + emp.LastHokm.InsuranceSchoolAmount) > 0))
                {
                    long InsuranceAmount = emp.LastHokm.InsuranceAmount;
                    long InsuranceSchoolAmount = emp.LastHokm.InsuranceSchoolAmount;

                    db.RemoveOrderBy();
                    db.RemoveCondition();
                    db.ResetFieldCount();
                    db.SetTableName("InsurancePaymentedEmployees");
                    db.AddLong("InsurancePaymentedId", InsurancePaymentedId);
                    db.AddLong("EmployeeId", Convert.ToInt64(dr["ID"].ToString()));
                    db.AddLong("Amount", InsuranceAmount);
                    db.AddLong("SchoolAmount", InsuranceSchoolAmount);
                    db.Insert();
                }
            }
            db.Clear();
            prog.Close();
            LoadData();
            Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnRestorInsurance, "با موفقيت انجام گرديد", true);
        }
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            if (dgv2.RowCount == 0)
            {
                FarsiMSGBox.Show("هيچ رديفي وجود ندارد");
                return;
            }
            DBAccess db = commonFunction.getDB("Org");
            db.KeepConnection = true;
            // Uses the first row of the Org table, so at least one row must exist. A DBNull column
            // value becomes an empty string through ToString.
            DataRow dr = db.GetDataSet().Tables[0].Rows[0];
            string KargahId = "";
            string Address = "";
            string Karfarma = "";
            string SchoolName = "";
            SchoolName = dr["Title"].ToString();
            if (dr["KargahId"] != null)
                KargahId = dr["KargahId"].ToString();
            if (dr["Address"] != null)
                Address = dr["Address"].ToString();
            if (dr["Karfarma"] != null)
                Karfarma = dr["Karfarma"].ToString();


            if (fbdSaveFolder.ShowDialog() == DialogResult.OK)
            {
                string path = fbdSaveFolder.SelectedPath;
                // A drive root such as C:\ is three characters and already ends with a separator,
                // so "Bime" is appended without another backslash.
                if (fbdSaveFolder.SelectedPath.Length == 3)
                    path += "Bime";
                else
                    path += "\\Bime";
                string s2 = CF.GetMonthEndDate(cmbMonth.SelectedIndex + 1).ToString();
                // The two characters at positions 2 and 3 of the month-end date's digits name the
                // year folder and are also passed to CreateFiles as the year.
                s2 = s2.Substring(2, 2);
                path = path + "\\" + s2;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                path = path + "\\" + Convert.ToString(cmbMonth.SelectedIndex + 1);
                // An existing folder for this month is deleted recursively, so each export
                // replaces all earlier files for that month.
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                Directory.CreateDirectory(path);


                CreateFiles(db, path, KargahId, SchoolName, Address, Karfarma, Convert.ToInt32(s2), cmbMonth.SelectedIndex + 1);
            }
            db.Clear();
        }

        /// <summary>
        /// Builds one line per grid row in dskwor00.txt while adding up totals, then writes a
        /// single summary record to dskkar00.txt. The db passed in is reused for every employee
        /// lookup and is closed by the caller.
        /// </summary>
        void CreateFiles(DBAccess db, string path, string KargahId, string SchoolName, string Address, string Karfarma, int year, int month)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("OtherPayment");
            // The OtherPayment table is read once and passed to CF.CalculateInturanceRelated for
            // every employee.
            DataTable dt = db.GetDataSet().Tables[0];

            FileStream fs = new FileStream(path + "\\dskwor00.txt", FileMode.Create);
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            String s = String.Empty;

            long InsuranceBaseSalary = 0;
            long FreeSalary = 0;
            long InsuranceOvertimeEmployee = 0;
            long InsuranceMorbidity = 0;
            long CurableDisease = 0;
            long SumInsuranceBaseSalary = 0;
            long SumFreeSalary = 0;
            long SumInsuranceOvertimeEmployee = 0;
            long SumInsuranceMorbidity = 0;
            long SumCurableDisease = 0;

            long SalaryAmount = 0;
            long SumSchoolAmount = 0;
            long SumOfMonthDays = 0;
            int count = 0;

            foreach (Janus.Windows.GridEX.GridEXRow gr in dgv2.GetRows())
            {
                // Rows whose employee has no LastHokm as of the month's end are skipped. They add
                // nothing to the count or to any total.
                EmployeeClass emp = CF.GetEmployee(db, Convert.ToInt64(gr.Cells["EmployeeId"].Value.ToString()), CF.GetMonthEndDate(cmbMonth.SelectedIndex + 1));
                if (emp.LastHokm == null)
                    continue;

                count++;
                // Each field goes through CF.StringFitter with a width and a pad character, and
                // fields are joined by commas. Only the workshop ID is padded with '0'.
                s += CF.StringFitter(KargahId, 10, '0');
                s += "," + CF.StringFitter(year.ToString(), 2, ' ');
                s += "," + CF.StringFitter(month.ToString(), 2, ' ');
                s += "," + CF.StringFitter("1", 12, ' ');
                s += "," + CF.StringFitter(emp.InsuranceNumber.ToString(), 8, ' ');
                s += "," + CF.StringFitter(emp.FirstName, 20, ' ');
                s += "," + CF.StringFitter(emp.LastName, 25, ' ');
                s += "," + CF.StringFitter(emp.Father, 20, ' ');
                s += "," + CF.StringFitter(emp.IDNumber.ToString(), 15, ' ');
                s += "," + CF.StringFitter(emp.IssuePosition, 30, ' ');
                // Substring(2) drops the first two characters of the date's digits.
                s += "," + CF.StringFitter(emp.IssueDate.ToString().Substring(2), 8, ' ');
                s += "," + CF.StringFitter((emp.IsMen ? "مرد" : "زن"), 3, ' ');
                s += "," + CF.StringFitter(emp.Country, 10, ' ');
                s += "," + CF.StringFitter(emp.Post, 50, ' ');
                s += "," + CF.StringFitter(emp.EmployeeDate.ToString().Substring(2), 8, ' ');
                // An end date is written only when the last hokm is of type WorkFinish. Otherwise
                // the eight-character field is blank.
                if (emp.LastHokm.HokmType == HokmTypes.WorkFinish)
                    s += "," + CF.StringFitter(emp.LastHokm.AfterDate.ToString().Substring(2), 8, ' ');
                else
                    s += "," + CF.StringFitter("", 8, ' ');
                s += "," + CF.StringFitter(CF.GetMonthDaysCount(month).ToString(), 2, ' ');


                // The five ref values are overwritten for each employee and then added to the
                // running sums below.
                CF.CalculateInturanceRelated(dt, emp, ref InsuranceBaseSalary, ref FreeSalary,
                                             ref InsuranceOvertimeEmployee, ref InsuranceMorbidity,
                                             ref CurableDisease);
                SumOfMonthDays += CF.GetMonthDaysCount(month);

                // The per-employee amount comes from the grid's Amount column, not from the
                // database. SchoolAmount is only added to the total.
                SalaryAmount = Convert.ToInt64(gr.Cells["Amount"].Value.ToString());
                SumSchoolAmount += Convert.ToInt64(gr.Cells["SchoolAmount"].Value.ToString());

                SumInsuranceBaseSalary += InsuranceBaseSalary;
                SumFreeSalary += FreeSalary;
                SumInsuranceOvertimeEmployee += InsuranceOvertimeEmployee;
                SumInsuranceMorbidity += InsuranceMorbidity;
                SumCurableDisease += CurableDisease;
                s += "," + CF.StringFitter(InsuranceBaseSalary.ToString(), 12, ' ');
                s += "," + CF.StringFitter(FreeSalary.ToString(), 12, ' ');
                s += "," + CF.StringFitter(InsuranceOvertimeEmployee.ToString(), 12, ' ');
                s += "," + CF.StringFitter(InsuranceMorbidity.ToString(), 12, ' ');
                s += "," + CF.StringFitter(CurableDisease.ToString(), 12, ' ');

                s += "," + CF.StringFitter(SalaryAmount.ToString(), 12, ' ');
                s += "," + CF.StringFitter("0", 2, ' ');

                s += "" + System.Environment.NewLine;
            }

            // All lines are encoded at once. UTF8Encoding.GetBytes writes no byte-order mark.
            byte[] bytes = encoding.GetBytes(s);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();

            fs = new FileStream(path + "\\dskkar00.txt", FileMode.Create);
            s = String.Empty;
            // The first four fields are joined without commas. Commas start only from the field
            // after the address.
            s += CF.StringFitter(KargahId, 10, '0');
            s += CF.StringFitter(SchoolName, 30, ' ');
            s += CF.StringFitter(Karfarma, 30, ' ');
            s += CF.StringFitter(Address, 40, ' ');
            s += "," + CF.StringFitter("1", 1, ' ');
            s += "," + CF.StringFitter(year.ToString(), 2, ' ');
            s += "," + CF.StringFitter(month.ToString(), 2, ' ');
            s += "," + CF.StringFitter("1", 12, ' ');
            s += "," + CF.StringFitter("بيمه شده گان ماه " + CF.GetMonthName(month), 30, ' ');
            // count includes only employees that were written, and SumOfMonthDays adds the month's
            // day count once for each of them.
            s += "," + CF.StringFitter(count.ToString(), 5, ' ');
            s += "," + CF.StringFitter(SumOfMonthDays.ToString(), 6, ' ');
            s += "," + CF.StringFitter(SumInsuranceBaseSalary.ToString(), 12, ' ');
            s += "," + CF.StringFitter(SumFreeSalary.ToString(), 12, ' ');
            s += "," + CF.StringFitter(SumInsuranceOvertimeEmployee.ToString(), 12, ' ');
            s += "," + CF.StringFitter(SumInsuranceMorbidity.ToString(), 12, ' ');
            s += "," + CF.StringFitter(SumCurableDisease.ToString(), 12, ' ');
            s += "," + CF.StringFitter(0.ToString(), 12, ' ');
            // These two products are doubles, so the text can have a fraction. For example, a sum
            // of 1,500,000 gives "300000" and "45000", while 1,000,005 times 0.03 gives
            // "30000.15".
            s += "," + CF.StringFitter(Convert.ToString(SumSchoolAmount*0.2), 12, ' ');
            s += "," + CF.StringFitter(Convert.ToString(SumSchoolAmount * 0.03), 12, ' ');
            s += "," + CF.StringFitter("0", 5, ' ');
            s += "," + CF.StringFitter("0", 2, ' ');
            bytes = encoding.GetBytes(s);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
            // Where there is no Explorer (Mono on Linux) the user is told the folder instead.
            try
            {
                // Opens the month folder in Windows Explorer.
                Process.Start("Explorer", path);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                FarsiMSGBox.Show("فايل هاي بيمه در اين مسير ايجاد گرديد :\n" + path);
            }
        }

        private void btnVariz_Click(object sender, EventArgs e)
        {
            // The new window is docked in this form's DockPanel and then set up for the selected
            // 1-based month number.
            frmInsuranceVariz frm = new frmInsuranceVariz();
            frm.Show(this.DockPanel);
            frm.ShowVarizSetting(cmbMonth.SelectedIndex + 1);
        }
    }
}
