/*
 * Builds a dialog for choosing how students from earlier years enter the current year. One group
 * of radio buttons sets how level and grade are handled, and another sets how field and terms are
 * handled. A search box, a grade number and term check boxes supply the extra input some options
 * need. The caller reads the public controls and winState after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;
using Common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// نحوه ثبت نام دانش آموزان سالهاي قبل در سال جاري: مقطع و پايه (بدون ثبت، بدون تغيير، پايه بعد، مقطع و پايه جديد)
    /// و رشته (بدون ثبت، بدون تغيير، فقط نوبتها، رشته جديد)
    /// </summary>
    public class frmAddOtherYearStudentOption : Form
    {
        /// <summary>
        /// STForms.AddButtons makes Cancel close the form and leave CANCEL_STATE; btnOk_Click sets
        /// NEXT_STATE once its checks pass.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        public RadioButton rdoLevelNone, rdoLevelNotChange, rdoLevelChange, rdoLevelNew;
        public RadioButton rdoFieldNone, rdoFieldNotChange, rdoFieldOnlyTerm, rdoFieldNew;
        public SearchBox Levels, Fields;
        public NumberBox Degree;
        public CheckBox IsInTerm1, IsInTerm2, IsInTerm3, IsInTerm1_2, IsInTerm2_2, IsInTerm3_2;
        private Button btnOk = new Button(), btnCancel = new Button();

        public frmAddOtherYearStudentOption()
        {
            this.Text = "ثبت نام دانش آموزان سالهاي قبل";
            GroupBox grpLevel = new GroupBox();
            grpLevel.Text = "مقطع و پايه تحصيلي";
            rdoLevelNone = Radio(grpLevel, "rdoLevelNone", "ثبت نشود", 20);
            rdoLevelNotChange = Radio(grpLevel, "rdoLevelNotChange", "همان مقطع و پايه سال قبل", 44);
            rdoLevelChange = Radio(grpLevel, "rdoLevelChange", "همان مقطع، پايه بعدي", 68);
            rdoLevelNew = Radio(grpLevel, "rdoLevelNew", "مقطع و پايه زير", 92);
            Levels = new SearchBox(); Levels.Name = "Levels";
            Degree = new NumberBox(); Degree.Name = "Degree";
            Place(grpLevel, Levels, 116, 200);
            Place(grpLevel, Degree, 146, 60);
            // Radio buttons inside one GroupBox exclude each other, so each group holds one
            // choice, and the keep-unchanged option starts selected in both.
            rdoLevelNotChange.Checked = true;
            grpLevel.Size = new Size(360, 180);

            GroupBox grpField = new GroupBox();
            grpField.Text = "رشته تحصيلي";
            rdoFieldNone = Radio(grpField, "rdoFieldNone", "ثبت نشود", 20);
            rdoFieldNotChange = Radio(grpField, "rdoFieldNotChange", "همان رشته و نوبتهاي سال قبل", 44);
            rdoFieldOnlyTerm = Radio(grpField, "rdoFieldOnlyTerm", "همان رشته با نوبتهاي:", 68);
            IsInTerm1 = Check(grpField, "IsInTerm1", "نوبت 1", 92, 0);
            IsInTerm2 = Check(grpField, "IsInTerm2", "نوبت 2", 92, 1);
            IsInTerm3 = Check(grpField, "IsInTerm3", "نوبت 3", 92, 2);
            rdoFieldNew = Radio(grpField, "rdoFieldNew", "رشته و نوبتهاي زير", 116);
            Fields = new SearchBox(); Fields.Name = "Fields";
            Place(grpField, Fields, 140, 200);
            IsInTerm1_2 = Check(grpField, "IsInTerm1_2", "نوبت 1", 170, 0);
            IsInTerm2_2 = Check(grpField, "IsInTerm2_2", "نوبت 2", 170, 1);
            IsInTerm3_2 = Check(grpField, "IsInTerm3_2", "نوبت 3", 170, 2);
            rdoFieldNotChange.Checked = true;
            grpField.Size = new Size(360, 200);

            // AddRow gives each group a row with an empty label. Its first call resizes the client
            // area to 380x100, and each call returns y plus the box height plus 8, so y runs 8,
            // then 196 (level box 180 high), then 404 (field box 200 high).
            int y = STForms.AddRow(this, "", grpLevel, 8);
            y = STForms.AddRow(this, "", grpField, y);
            this.ClientSize = new Size(390, y);
            // Set after the rows because AddRow sized each box to the client width minus 140,
            // which was 240 then; 366 reaches from x 12 to 378.
            grpLevel.Width = grpField.Width = 366;
            // The buttons are placed against the 390 width just set: OK at x 298, Cancel at 210,
            // both at y 408. The client height then becomes 404 + 44 = 448.
            STForms.AddButtons(this, btnOk, btnCancel, y);
            btnOk.Click += new EventHandler(btnOk_Click);
            Levels.FillFromDb(commonFunction.getDB(), CF.GetLevelsSearchSetting());
            Fields.FillFromDb(commonFunction.getDB(), CF.GetStudentFieldsSearchSetting());
        }

        private static RadioButton Radio(GroupBox box, string name, string text, int y)
        {
            RadioButton r = new RadioButton();
            r.Name = name; r.Text = text; r.AutoSize = true;
            r.Location = new Point(10, y);
            box.Controls.Add(r);
            return r;
        }

        private static CheckBox Check(GroupBox box, string name, string text, int y, int col)
        {
            CheckBox c = new CheckBox();
            c.Name = name; c.Text = text; c.AutoSize = true;
            // Columns step by 80 from x 30, giving 30, 110 and 190.
            c.Location = new Point(30 + col * 80, y);
            box.Controls.Add(c);
            return c;
        }

        private static void Place(GroupBox box, Control c, int y, int width)
        {
            c.Location = new Point(30, y);
            c.Size = new Size(width, 24);
            box.Controls.Add(c);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // These checks apply only when the new-level option is chosen. A level ID of zero or
            // less, or a grade outside 1 to 12 such as 13, shows a message and keeps the dialog
            // open.
            if (rdoLevelNew.Checked && (Levels.SelectedItem.ID <= 0 || Degree.Value <= 0 || Degree.Value > 12))
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, btnOk, "مقطع و پايه تحصيلي را مشخص کنيد", true);
                return;
            }
            if (rdoFieldNew.Checked && Fields.SelectedItem.ID <= 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, btnOk, "رشته تحصيلي را مشخص کنيد", true);
                return;
            }
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
