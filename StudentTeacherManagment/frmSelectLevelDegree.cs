/*
 * A modal picker for one education level and one grade. The constructor lays out the two input
 * rows and the buttons with STForms, then fills Levels from the database. btnOk_Click checks both
 * values before it sets winState to NEXT_STATE and closes. frmLevelShahrie.btnAdd_Click checks
 * that state before it reads Levels and Degree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;
using Common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// انتخاب يک مقطع و پايه تحصيلي (افزودن رديف به شهريه ثابت مقطع و پايه)
    /// </summary>
    public class frmSelectLevelDegree : Form
    {
        public int winState = vars.CANCEL_STATE;
        public SearchBox Levels;
        public NumberBox Degree;
        private Button btnOk;
        private Button btnCancel;

        public frmSelectLevelDegree()
        {
            this.Text = "انتخاب مقطع و پايه تحصيلي";
            this.Levels = new SearchBox();
            this.Levels.Name = "Levels";
            this.Degree = new NumberBox();
            this.Degree.Name = "Degree";
            this.btnOk = new Button();
            this.btnCancel = new Button();
            // AddRow returns the next free y, so each row is placed below the previous one.
            int y = STForms.AddRow(this, "مقطع تحصيلي", Levels, 12);
            y = STForms.AddRow(this, "پايه تحصيلي", Degree, y);
            STForms.AddButtons(this, btnOk, btnCancel, y);
            this.btnOk.Click += new EventHandler(btnOk_Click);
            Levels.FillFromDb(commonFunction.getDB(), CF.GetLevelsSearchSetting());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (Levels.SelectedItem.ID <= 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, btnOk, "مقطع تحصيلي را مشخص کنيد", true);
                return;
            }
            // Grades 1 through 12 pass. Zero, negative values and 13 or more are rejected, and the
            // form stays open.
            if (Degree.Value <= 0 || Degree.Value > 12)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, btnOk, "پايه تحصيلي را  تصحیح کنید", true);
                return;
            }
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
