/*
 * Edits which rebates a student gets in the current fiscal year, and at what rate. LoadData joins
 * every rebate with its default rate for the year and with the student's own row, then builds a
 * typed table for the grid. btnOk_Click deletes all of the student's rebate rows for the year and
 * inserts one row for each ticked rebate. Percent amounts are computed from the student's
 * education debt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// تخفيفهاي يک دانش آموز در سال مالي جاري (StudentRebates): درصدي از بدهي آموزشي يا مبلغ ثابت، به همان قاعده CF.RestoreStudentRebates
    /// </summary>
    public class frmStudentRebateEdit : Form
    {
        public int winState = vars.CANCEL_STATE;
        private long StudentId;
        private DataGridView dgvRebates;
        private Button btnOk = new Button(), btnCancel = new Button();

        public frmStudentRebateEdit(long studentId)
        {
            this.StudentId = studentId;
            StudentClass stu = CF.GetStudent(studentId);
            this.Text = "تخفيفهاي " + stu.FirstName + " " + stu.LastName;
            dgvRebates = STForms.Grid("dgvRebates", false);
            dgvRebates.Height = 200;
            STForms.Columns(dgvRebates, "ID||hidden;IsChecked|دارد;Title|عنوان|ro;RebatePercent|درصد;RebateAmount|مبلغ ثابت");
            int y = STForms.AddRow(this, "تخفيفها", dgvRebates, 12);
            STForms.AddButtons(this, btnOk, btnCancel, y);
            btnOk.Click += new EventHandler(btnOk_Click);
            LoadData();
        }

        private void LoadData()
        {
            DBAccess db = commonFunction.getDB();
            // Both joins are LEFT joins, so every rebate appears even without a yearly default or
            // a student row. Missing values come back empty.
            db.SelectSql = "SELECT Rebates.ID, Rebates.Title, RebateFiscalYear.RebatePercent, RebateFiscalYear.RebateAmount, "
                + " StudentRebates.RebatePercent AS StuPercent, StudentRebates.RebateAmount AS StuAmount, StudentRebates.RebateId AS StuRebate "
                + " FROM (Rebates LEFT JOIN RebateFiscalYear ON (RebateFiscalYear.RebateId=Rebates.ID)AND(RebateFiscalYear.FiscalYearId=@rebateFiscalYearId))"
                + " LEFT JOIN StudentRebates ON (StudentRebates.RebateId=Rebates.ID)AND(StudentRebates.StudentId=@studentId)AND(StudentRebates.FiscalYearId=@fiscalYearId)";
            db.AddParameter("rebateFiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("studentId", StudentId);
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            DataTable rebates = new DataTable();
            rebates.Columns.Add("ID", typeof(long));
            rebates.Columns.Add("IsChecked", typeof(bool));
            rebates.Columns.Add("Title");
            rebates.Columns.Add("RebatePercent", typeof(double));
            rebates.Columns.Add("RebateAmount", typeof(long));
            foreach (DataRow r in dt.Rows)
            {
                // A non-empty StuRebate means the student already has this rebate: the row is
                // ticked and shows the student's saved percent and amount. Otherwise the row is
                // unticked and shows the year's defaults.
                bool has = !r["StuRebate"].ToString().Equals("");
                string percent = has ? r["StuPercent"].ToString() : r["RebatePercent"].ToString();
                string amount = has ? r["StuAmount"].ToString() : r["RebateAmount"].ToString();
                // An empty percent or amount becomes 0. For example, a rebate the student lacks,
                // with a default of 10 percent and no fixed amount, shows unticked with 10 and 0.
                rebates.Rows.Add(Convert.ToInt64(r["ID"].ToString()), has, r["Title"].ToString(),
                    percent.Equals("") ? 0 : Convert.ToDouble(percent), amount.Equals("") ? 0 : Convert.ToInt64(amount));
            }
            dgvRebates.DataSource = rebates;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited before the table is read.
            dgvRebates.EndEdit();
            DBAccess db = commonFunction.getDB();
            // The debt is read before the old rows are deleted, and every percent rebate is
            // computed from it. A 10 percent rebate on a debt of 5000000 stores
            // CF.GetLongValue(5000000, 0.1) as Amount.
            long educationDebt = CF.GetStudentEducationDebtor(db, StudentId);
            db.SetTableName("StudentRebates");
            db.SetCondition("(StudentId=@student)AND(FiscalYearId=@fiscalYear)");
            db.AddParameter("student", StudentId);
            db.AddParameter("fiscalYear", STVariables.FiscalYearId);
            // Deleting every row first makes the save a full replacement: unticked rebates
            // disappear, and ticked ones are inserted again rather than duplicated.
            db.Delete();
            db.RemoveCondition();
            foreach (DataRow r in ((DataTable)dgvRebates.DataSource).Rows)
            {
                if (!(bool)r["IsChecked"]) continue;
                // DBNull cells count as 0. The casts match the column types set in LoadData,
                // double for percent and long for amount.
                double percent = r["RebatePercent"] == DBNull.Value ? 0 : (double)r["RebatePercent"];
                long amount = r["RebateAmount"] == DBNull.Value ? 0 : (long)r["RebateAmount"];
                db.ResetFieldCount();
                db.AddLong("StudentId", StudentId);
                db.AddLong("RebateId", (long)r["ID"]);
                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                // درصد مثبت بر مبلغ ثابت مقدم است (مانند CF.RestoreStudentRebates)
                if (percent > 0)
                {
                    db.AddDouble("RebatePercent", percent);
                    // Amount is derived from the debt, not from the typed fixed amount; percent *
                    // 0.01 turns 15 into 0.15.
                    db.AddLong("Amount", (long)CF.GetLongValue(educationDebt, percent * 0.01));
                    db.AddNull("RebateAmount");
                }
                else
                {
                    db.AddNull("RebatePercent");
                    // With a percent of 0 or less, the fixed amount is stored as both Amount and
                    // RebateAmount.
                    db.AddLong("Amount", amount);
                    db.AddLong("RebateAmount", amount);
                }
                db.Insert();
            }
            db.Clear();
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
