/*
 * Shows the students matching a caller-supplied SQL condition in a grid, together with their
 * level, degree and field for the current fiscal year, and lets the user tick rows in the
 * IsChecked column. The constructor loads the grid at once, so BaseCondition is stored before
 * LoadData runs. Clicking the IsChecked header opens a menu that checks, clears or inverts every
 * grid row. OK refuses to close while no row is ticked and otherwise sets winState to NEXT_STATE.
 * GetSelectedStudents turns the ticked rows into StudentClass objects over one kept-open
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using WeifenLuo.WinFormsUI.Docking;
using PrintingManager;
using common;
using Janus.Windows.GridEX;

namespace StudentTeacherManagment
{
    public partial class frmSelectStudents : DockContent
    {
        /// <summary>
        /// SQL condition given by the caller and passed unchanged to SetCondition on every load.
        /// </summary>
        private String BaseCondition = "";
        /// <summary>
        /// Stays CANCEL_STATE unless btnOK_Click succeeds, so closing with button8 or Escape (the
        /// form's CancelButton) reads as a cancel.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        /// <summary>
        /// While true, dgv2_FormattingRow leaves the RowIndex cell untouched.
        /// </summary>
        private bool IsInSetGroupCheck=false;

        public frmSelectStudents(String BaseCondition)
        {
            InitializeComponent();
            this.BaseCondition = BaseCondition;
            LoadData();
            
        }

        private void LoadData()
        {
            // Unbinds the grid first, so a reload drops the old table before the new one is bound.
            dgv2.SetDataBinding(null, "Data");
            common.DBAccess db = commonFunction.getDB("Student");
            // Each subquery picks the student's StudentFiscalYears row for the current
            // FiscalYearId, which is concatenated into the SQL text; a student with no row for
            // that year gets NULL in all three columns.
            db.SelectSql = "SELECT Student.*, "
                         + " (SELECT [Level].[Name] FROM [Level] "
                         + "WHERE ID IN (SELECT LevelId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS LevelTitle,  "
                         + " (SELECT Degree FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") ) AS Degree, "
                         + " (SELECT Title FROM StudentFields "
                         + "WHERE ID IN (SELECT FieldId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS FieldTitle "
                         + " FROM Student ";

            string strCondition = BaseCondition;
            db.SetCondition(strCondition);
            DataSet ds = db.GetDataSet();
            dgv2.SetDataBinding(ds.Tables[0], "Data");
            // All three columns are made visible before the school-base check, so each reload
            // starts from the same state.
            dgv2.RootTable.Columns["LevelTitle"].Visible = true;
            dgv2.RootTable.Columns["Degree"].Visible = true;
            dgv2.RootTable.Columns["FieldTitle"].Visible = true;

            SchoolBases SchoolBaseId = CF.GetSchoolBase();
            // Field hides LevelTitle and Degree, LevelAndDegree hides FieldTitle, and any other
            // value keeps all three shown.
            if (SchoolBaseId == SchoolBases.Field)
            {
                dgv2.RootTable.Columns["LevelTitle"].Visible = false;
                dgv2.RootTable.Columns["Degree"].Visible = false;
                return;
            }
            else
                if (SchoolBaseId == SchoolBases.LevelAndDegree)
                {
                    dgv2.RootTable.Columns["FieldTitle"].Visible = false;
                }

        }

        private void frmDocs_Load(object sender, EventArgs e)
        {
        }

        private long getItemId()
        {
            // Parses the displayed text of the current row's ID cell, so it needs a current row
            // with a numeric ID.
            long itemId = System.Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
            return itemId;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgv2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            if (!IsInSetGroupCheck)
            {
                // Writes each row's AbsolutePosition into the RowIndex column as the row is
                // formatted.
                e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
            }
        }

        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only non-empty FirstName and LastName filter text is rewritten through
            // RepairFarsiText before the filter applies.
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
            CF.HandleKeyDown(this, sender, e);
        }

        

        private void cmbTakingType_SelectedIndexChanged(object sender, EventArgs e)
        {
             
                LoadData();
        }

        private void dgv2_ColumnHeaderClick(object sender, ColumnActionEventArgs e)
        {
            if (e.Column == dgv2.RootTable.Columns["IsChecked"])
            {
                Screen scrn = Screen.PrimaryScreen;
                int xLoc = System.Windows.Forms.Cursor.Position.X;
                // Clamps the menu to the primary screen's working area; with a 186-pixel-wide
                // menu, a cursor at x 1850 on a 1920-wide area gives x 1734.
                if (xLoc + SelectMenu.Width > scrn.WorkingArea.Width)
                {
                    xLoc = scrn.WorkingArea.Width - SelectMenu.Width;
                }
                int yLoc = Cursor.Position.Y;
                if (yLoc + SelectMenu.Height > scrn.WorkingArea.Height)
                {
                    yLoc = scrn.WorkingArea.Height - SelectMenu.Height;
                }
                    SelectMenu.Show(xLoc, yLoc);

            }
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv2.GetRows().Length; i++)
            {
                GridEXRow dgvRow = dgv2.GetRows()[i];
                // BeginEdit and EndEdit wrap the change so the new value is committed to the row.
                dgvRow.BeginEdit();
                dgvRow.Cells["IsChecked"].Value = true;
                dgvRow.EndEdit();
            }
        }

        private void mnuUnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv2.GetRows().Length; i++)
            {
                GridEXRow dgvRow = dgv2.GetRows()[i];
                dgvRow.BeginEdit();
                dgvRow.Cells["IsChecked"].Value = false;
                dgvRow.EndEdit();
            }
        }

        private void mnuReverseSeletion_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv2.GetRows().Length; i++)
            {
                GridEXRow dgvRow = dgv2.GetRows()[i];
                dgvRow.BeginEdit();
                // A null cell counts as unchecked, so inverting it gives true.
                if (dgvRow.Cells["IsChecked"].Value == null)
                {
                    dgvRow.Cells["IsChecked"].Value = true;
                }
                else
                {
                    dgvRow.Cells["IsChecked"].Value = !((bool)dgvRow.Cells["IsChecked"].Value);
                }
                dgvRow.EndEdit();
            }
        }

        /// <summary>
        /// برگرداندن لیست دانش آموزان انتخاب شده
        /// </summary>
        public List<StudentClass> GetSelectedStudents()
        {
            List<StudentClass> list = new List<StudentClass>();

            DBAccess db = commonFunction.getDB();
            // Kept open so each CF.GetStudent call in the loop uses the same connection; db.Clear
            // runs once the loop is done.
            db.KeepConnection = true;

            foreach (GridEXRow dgvRow in dgv2.GetRows())
            {
                // Only a non-null true value counts as selected; null and false rows are skipped.
                if (dgvRow.Cells["IsChecked"].Value != null &&
                      (bool)dgvRow.Cells["IsChecked"].Value)
                {
                    StudentClass STC = CF.GetStudent(db, Convert.ToInt64(dgvRow.Cells["ID"].Value.ToString()), STVariables.FiscalYearId);
                    list.Add(STC);
                }
            }

            db.Clear();
            return list;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Counts ticked rows with the same null-or-false test as GetSelectedStudents, so OK
            // passes only when that method would return at least one student.
            int CheckCount = 0;
            foreach (GridEXRow dgvRow in dgv2.GetRows())
            {
                if (dgvRow.Cells["IsChecked"].Value != null &&
                      (bool)dgvRow.Cells["IsChecked"].Value)
                {
                    CheckCount++;
                }
            }

            if (CheckCount == 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOK, "هيج موردي انتخاب نشده است", true);
                return;
            }

            // Marks the dialog as confirmed before closing.
            winState = vars.NEXT_STATE;
            this.Close();
        }

    }
}
