/*
 * Edits how a student is taught in the current fiscal year: by level and grade, or by field and
 * terms. The constructor loads the student and builds both groups of controls. It preselects the
 * group that matches the stored data, and the radio buttons switch which group is enabled.
 * btnOk_Click checks the chosen group and writes it to StudentFiscalYears with the other group's
 * columns set to null. It rebuilds units for a field student, recalculates tuition and closes with
 * NEXT_STATE.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;
using Common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// نحوه آموزش يک دانش آموز در سال مالي جاري: مقطع و پايه يا رشته و نوبتها؛ پس از ثبت، واحدها و شهريه او بازسازي مي شود
    /// </summary>
    public class frmStudentEducationEdit : Form
    {
        public int winState = vars.CANCEL_STATE;
        private long StudentId;
        public RadioButton rdoLevel = new RadioButton(), rdoField = new RadioButton();
        public SearchBox Levels = new SearchBox(), Fields = new SearchBox();
        public NumberBox Degree = new NumberBox();
        public CheckBox IsInTerm1 = new CheckBox(), IsInTerm2 = new CheckBox(), IsInTerm3 = new CheckBox();
        private Button btnOk = new Button(), btnCancel = new Button();

        public frmStudentEducationEdit(long studentId)
        {
            this.StudentId = studentId;
            // The student is read once and used for the title and for the initial selections
            // below.
            StudentClass stu = CF.GetStudent(studentId);
            this.Text = "نحوه آموزش " + stu.FirstName + " " + stu.LastName;
            rdoLevel.Name = "rdoLevel"; rdoLevel.Text = "بر اساس مقطع و پايه";
            rdoField.Name = "rdoField"; rdoField.Text = "بر اساس رشته";
            Levels.Name = "Levels"; Fields.Name = "Fields"; Degree.Name = "Degree";
            IsInTerm1.Name = "IsInTerm1"; IsInTerm1.Text = "نوبت 1";
            IsInTerm2.Name = "IsInTerm2"; IsInTerm2.Text = "نوبت 2";
            IsInTerm3.Name = "IsInTerm3"; IsInTerm3.Text = "نوبت 3";
            int y = STForms.AddRow(this, "", rdoLevel, 12);
            y = STForms.AddRow(this, "مقطع تحصيلي", Levels, y);
            y = STForms.AddRow(this, "پايه تحصيلي", Degree, y);
            y = STForms.AddRow(this, "", rdoField, y);
            y = STForms.AddRow(this, "رشته تحصيلي", Fields, y);
            // AutoSize lets the three boxes sit side by side in the 26-pixel flow panel without
            // clipping their captions.
            IsInTerm1.AutoSize = IsInTerm2.AutoSize = IsInTerm3.AutoSize = true;
            FlowLayoutPanel terms = new FlowLayoutPanel();
            terms.Height = 26;
            terms.Controls.AddRange(new Control[] { IsInTerm1, IsInTerm2, IsInTerm3 });
            y = STForms.AddRow(this, "نوبتها", terms, y);
            STForms.AddButtons(this, btnOk, btnCancel, y);
            btnOk.Click += new EventHandler(btnOk_Click);
            // Both radio buttons are wired, so the enabled group follows every change of choice.
            rdoLevel.CheckedChanged += delegate { SetControlsEnabled(); };
            rdoField.CheckedChanged += delegate { SetControlsEnabled(); };
            Levels.FillFromDb(commonFunction.getDB(), CF.GetLevelsSearchSetting());
            Fields.FillFromDb(commonFunction.getDB(), CF.GetStudentFieldsSearchSetting());

            // A stored FieldId above zero wins: the form opens in field mode even if a level is
            // also stored. Otherwise level mode is chosen, and Levels and Degree are filled only
            // when LevelId is above zero.
            if (stu.FieldId > 0)
            {
                rdoField.Checked = true;
                Fields.SelectedValue = stu.FieldId;
                IsInTerm1.Checked = stu.IsInTerm1;
                IsInTerm2.Checked = stu.IsInTerm2;
                IsInTerm3.Checked = stu.IsInTerm3;
            }
            else
            {
                rdoLevel.Checked = true;
                if (stu.LevelId > 0)
                {
                    Levels.SelectedValue = stu.LevelId;
                    Degree.Value = stu.Degree;
                }
            }
            SetControlsEnabled();
        }

        /// <summary>
        /// Only the group of the checked radio button is enabled. If neither button is checked,
        /// both groups are disabled.
        /// </summary>
        void SetControlsEnabled()
        {
            Levels.Enabled = Degree.Enabled = rdoLevel.Checked;
            Fields.Enabled = IsInTerm1.Enabled = IsInTerm2.Enabled = IsInTerm3.Enabled = rdoField.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Level mode needs a level above zero and a grade from 1 to 12, the same range
            // frmSelectLevelDegree enforces.
            if (rdoLevel.Checked && (Levels.SelectedItem.ID <= 0 || Degree.Value <= 0 || Degree.Value > 12))
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnOk, "مقطع و پايه تحصيلي را مشخص کنيد", true);
                return;
            }
            // Field mode needs a field and at least one ticked term. A field with no term is
            // rejected, and the form stays open.
            if (rdoField.Checked && (Fields.SelectedItem.ID <= 0 || !(IsInTerm1.Checked || IsInTerm2.Checked || IsInTerm3.Checked)))
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnOk, "رشته تحصيلي و حداقل يکي از نوبتها را مشخص کنيد", true);
                return;
            }
            DBAccess db = commonFunction.getDB("StudentFiscalYears");
            // فقط يک نحوه آموزش ذخيره مي شود و ستونهاي ديگري خالي مي شود (مانند ثبت دانش آموز در frmStudents)
            if (rdoLevel.Checked)
            {
                db.AddLong("LevelId", Levels.SelectedItem.ID);
                db.AddLong("Degree", Degree.Value);
                db.AddNull("FieldId");
                db.AddNull("IsInTerm1");
                db.AddNull("IsInTerm2");
                db.AddNull("IsInTerm3");
            }
            else
            {
                db.AddLong("FieldId", Fields.SelectedItem.ID);
                db.AddBoolean("IsInTerm1", IsInTerm1.Checked);
                db.AddBoolean("IsInTerm2", IsInTerm2.Checked);
                db.AddBoolean("IsInTerm3", IsInTerm3.Checked);
                db.AddNull("LevelId");
                db.AddNull("Degree");
            }
            // SaveStudentYear writes the columns queued above for this student. db is cleared only
            // after that call.
            STForms.SaveStudentYear(db, StudentId);
            db.Clear();
            // Units are rebuilt only for field students, and before RepairShahrie, so that tuition
            // is computed from the new units.
            if (rdoField.Checked)
                CF.RestoreStudentUnits(Fields.SelectedItem.ID, StudentId);
            STForms.RepairShahrie(StudentId);
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
