/*
 * Edits how many units of each course type a student takes in each of three terms for the current
 * fiscal year. LoadData reads the student's StudentCourses rows, each with its per-unit price for
 * the same year. btnRestore calls CF.RestoreStudentUnits with the student's field and reloads the
 * grid. btnOk writes the edited counts back one row at a time, recalculates tuition with
 * STForms.RepairShahrie and closes with NEXT_STATE.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;
using Common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// واحدهاي درسي يک دانش آموز رشته اي در سال مالي جاري (StudentCourses) با بهاي هر واحد (CourceTypePrices)؛
    /// پس از ثبت، شهريه واحدهاي او دوباره محاسبه مي شود
    /// </summary>
    public class frmStudentCourseTypeUnits : Form
    {
        public int winState = vars.CANCEL_STATE;
        private StudentClass Student;
        private DataGridView dgvUnits;
        private Button btnOk = new Button(), btnCancel = new Button(), btnRestore = new Button();

        public frmStudentCourseTypeUnits(StudentClass student)
        {
            this.Student = student;
            this.Text = "واحدهاي درسي " + student.FirstName + " " + student.LastName;
            dgvUnits = STForms.Grid("dgvUnits", false);
            dgvUnits.Height = 200;
            // CourseTypeId and Price are marked ro. Only the three term counts are meant to be
            // edited, and only those are written back.
            STForms.Columns(dgvUnits, "CourseTypeId|نوع درس|ro;Term1UnitsCount|واحد نوبت 1;Term2UnitsCount|واحد نوبت 2;Term3UnitsCount|واحد نوبت 3;Price|بهاي واحد|ro");
            int y = STForms.AddRow(this, "واحدها", dgvUnits, 12);
            STForms.AddSideButton(this, btnRestore, "btnRestore", "واحدهاي رشته", 110, y, new EventHandler(btnRestore_Click));
            STForms.AddButtons(this, btnOk, btnCancel, y);
            btnOk.Click += new EventHandler(btnOk_Click);
            LoadData();
        }

        private void LoadData()
        {
            DBAccess db = commonFunction.getDB();
            // Price comes from a correlated subquery, so a course type with no price row for the
            // year still appears, with an empty Price. The year is bound under two names, one for
            // each placeholder.
            db.SelectSql = "SELECT StudentCourses.CourseTypeId, StudentCourses.Term1UnitsCount, StudentCourses.Term2UnitsCount, StudentCourses.Term3UnitsCount, "
                + " (SELECT Price FROM CourceTypePrices WHERE (CourceTypePrices.CourseTypeId=StudentCourses.CourseTypeId)AND(CourceTypePrices.FiscalYearId=@priceFiscalYearId)) AS Price "
                + " FROM StudentCourses WHERE (StudentId=@studentId)AND(FiscalYearId=@fiscalYearId) ORDER BY CourseTypeId";
            db.AddParameter("priceFiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("studentId", Student.ID);
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            dgvUnits.DataSource = dt;
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // A student without a field (FieldId of zero or less) gets a message, and nothing is
            // changed.
            if (Student.FieldId <= 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnRestore, "رشته تحصيلي دانش آموز مشخص نيست", true);
                return;
            }
            CF.RestoreStudentUnits(Student.FieldId, Student.ID);
            LoadData();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell that is still being typed in, so its value is in the
            // DataTable before the loop reads it.
            dgvUnits.EndEdit();
            DBAccess db = commonFunction.getDB("StudentCourses");
            foreach (DataRow r in ((DataTable)dgvUnits.DataSource).Rows)
            {
                // The field count is reset and the condition set again on every row, so each
                // course type gets its own update, keyed by student, year and course type.
                db.ResetFieldCount();
                db.SetCondition("(StudentId=@studentId)AND(FiscalYearId=@fiscalYearId)AND(CourseTypeId=@courseTypeId)");
                for (int t = 1; t <= 3; t++)
                {
                    string col = "Term" + t + "UnitsCount";
                    // An empty cell saves 0 and a negative count is clamped: -2 saves 0, while 3
                    // saves 3.
                    db.AddInteger(col, r[col] == DBNull.Value ? 0 : Math.Max(0, Convert.ToInt32(r[col])));
                }
                db.AddParameter("studentId", Student.ID);
                db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
                db.AddParameter("courseTypeId", Convert.ToInt64(r["CourseTypeId"]));
                db.Update();
            }
            db.Clear();
            // Tuition is recalculated only after every row is saved, so it sees the new counts.
            STForms.RepairShahrie(Student.ID);
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
