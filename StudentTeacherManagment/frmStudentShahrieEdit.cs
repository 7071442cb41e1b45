/*
 * Edits one student's tuition for the current fiscal year: five currency boxes for the level, unit
 * and three term amounts, plus a grid of the other charges. The constructor stacks the rows top to
 * bottom by passing a running y through Amount, then calls LoadData to fill them. LoadData shows
 * every charge defined in OtherShahrie, ticking the ones the student already has. The restore
 * button recalculates through STForms.RepairShahrie and reloads the form. OK saves the five
 * amounts, replaces the student's charge rows for the year with the ticked grid rows, and sets
 * winState.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// ويرايش شهريه يک دانش آموز در سال مالي جاري: شهريه مقطع، واحدها و نوبتها (StudentFiscalYears) و شهريه هاي ديگر
    /// (StudentOtherShahrie)؛ "محاسبه از روي تعرفه" همان قواعد CF.RepairStudentShahrie است
    /// </summary>
    public class frmStudentShahrieEdit : Form
    {
        /// <summary>
        /// Stays CANCEL_STATE unless btnOk_Click finishes, so the caller can tell whether anything
        /// was saved.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        private long StudentId;
        public NumberBox ShahrieForLevel, ShahrieForFieldUnits, ShahrieForTerm1, ShahrieForTerm2, ShahrieForTerm3;
        private DataGridView dgvOthers;
        private Button btnOk = new Button(), btnCancel = new Button(), btnRestore = new Button();

        public frmStudentShahrieEdit(long studentId)
        {
            this.StudentId = studentId;
            StudentClass stu = CF.GetStudent(studentId);
            this.Text = "شهريه " + stu.FirstName + " " + stu.LastName;
            int y = 12;
            ShahrieForLevel = Amount("ShahrieForLevel", "شهريه مقطع و پايه", ref y);
            ShahrieForFieldUnits = Amount("ShahrieForFieldUnits", "شهريه واحدها", ref y);
            ShahrieForTerm1 = Amount("ShahrieForTerm1", "شهريه نوبت 1", ref y);
            ShahrieForTerm2 = Amount("ShahrieForTerm2", "شهريه نوبت 2", ref y);
            ShahrieForTerm3 = Amount("ShahrieForTerm3", "شهريه نوبت 3", ref y);
            dgvOthers = STForms.Grid("dgvOthers", false);
            dgvOthers.Height = 130;
            STForms.Columns(dgvOthers, "ID||hidden;IsChecked|دارد;Title|عنوان|ro;Amount|مبلغ");
            y = STForms.AddRow(this, "شهريه هاي ديگر", dgvOthers, y);
            STForms.AddSideButton(this, btnRestore, "btnRestore", "محاسبه از روي تعرفه", 130, y, new EventHandler(btnRestore_Click));
            STForms.AddButtons(this, btnOk, btnCancel, y);
            btnOk.Click += new EventHandler(btnOk_Click);
            LoadData();
        }

        /// <summary>
        /// y is passed by ref so each new row lands below the one before it; AddRow returns the
        /// next free position.
        /// </summary>
        private NumberBox Amount(string name, string title, ref int y)
        {
            NumberBox n = new NumberBox();
            n.Name = name;
            n.UseAsCurrency = true;
            y = STForms.AddRow(this, title, n, y);
            return n;
        }

        private void LoadData()
        {
            DBAccess db = commonFunction.getDB();
            StudentShahrieClass sh = CF.GetStudentShahrie(db, StudentId, STVariables.FiscalYearId);
            ShahrieForLevel.Value = sh.ShahrieForLevel;
            ShahrieForFieldUnits.Value = sh.ShahrieForFieldUnits;
            ShahrieForTerm1.Value = sh.ShahrieForTerm1;
            ShahrieForTerm2.Value = sh.ShahrieForTerm2;
            ShahrieForTerm3.Value = sh.ShahrieForTerm3;
            // همه شهريه هاي ديگر سال جاري؛ آنچه دانش آموز دارد تيک خورده با مبلغ خودش
            db.RemoveCondition();
            db.SelectSql = "SELECT OtherShahrie.ID, OtherShahrie.Title, "
                + " (SELECT Amount FROM OtherShahrieFiscalYear WHERE (OtherShahrieId=OtherShahrie.ID)AND(FiscalYearId=@fiscalYearId)) AS DefaultAmount "
                + " FROM OtherShahrie";
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            DataTable others = new DataTable();
            others.Columns.Add("ID", typeof(long));
            others.Columns.Add("IsChecked", typeof(bool));
            others.Columns.Add("Title");
            others.Columns.Add("Amount", typeof(long));
            foreach (DataRow r in dt.Rows)
            {
                // IDs are compared as strings, so a numeric-type difference between the list item
                // and the DataRow value cannot break the match.
                StudentOtherShahrieClass has = sh.Others.Find(delegate(StudentOtherShahrieClass o) { return o.ID.ToString() == r["ID"].ToString(); });
                // A charge the student has shows the student's own amount, for example 500.
                // Otherwise the grid shows the fiscal-year default, or 0 when the subquery finds
                // no row and returns a DB null.
                long amount = has != null ? has.Amount : (r["DefaultAmount"].ToString().Equals("") ? 0 : Convert.ToInt64(r["DefaultAmount"].ToString()));
                others.Rows.Add(Convert.ToInt64(r["ID"].ToString()), has != null, r["Title"].ToString(), amount);
            }
            dgvOthers.DataSource = others;
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            STForms.RepairShahrie(StudentId);
            // The reload is needed because without it the boxes keep their old values, and a later
            // OK would write those old values back.
            LoadData();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a tick or amount just typed reaches the
            // DataTable before its rows are read.
            dgvOthers.EndEdit();
            DBAccess db = commonFunction.getDB("StudentFiscalYears");
            string condition = "(StudentId=@student)AND(FiscalYearId=@fiscalYear)";
            db.AddLong("ShahrieForLevel", ShahrieForLevel.Value);
            db.AddLong("ShahrieForFieldUnits", ShahrieForFieldUnits.Value);
            db.AddLong("ShahrieForTerm1", ShahrieForTerm1.Value);
            db.AddLong("ShahrieForTerm2", ShahrieForTerm2.Value);
            db.AddLong("ShahrieForTerm3", ShahrieForTerm3.Value);
            STForms.SaveStudentYear(db, StudentId);

            // The same db object is reused for StudentOtherShahrie, so its field count is reset
            // before the table changes.
            db.ResetFieldCount();
            db.SetTableName("StudentOtherShahrie");
            db.SetCondition(condition);
            db.AddParameter("student", StudentId);
            db.AddParameter("fiscalYear", STVariables.FiscalYearId);
            // Every existing charge row for this student and year is deleted first, then only the
            // ticked rows are inserted. This means an unticked charge disappears and a ticked one
            // is never stored twice.
            db.Delete();
            db.RemoveCondition();
            foreach (DataRow r in ((DataTable)dgvOthers.DataSource).Rows)
            {
                if (!(bool)r["IsChecked"]) continue;
                db.ResetFieldCount();
                db.AddLong("StudentId", StudentId);
                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                db.AddLong("OtherShahrieId", (long)r["ID"]);
                // An empty cell is saved as 0 and a negative amount is clamped, for example -200
                // becomes 0.
                db.AddLong("Amount", r["Amount"] == DBNull.Value ? 0 : Math.Max(0, (long)r["Amount"]));
                db.Insert();
            }
            db.Clear();
            // NEXT_STATE is set only after all the writes have run, which is what signals success
            // to the caller.
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
