/*
 * Shows the ledger of one student picked in a search box. The constructor places the search row
 * and stretches it across the form, then adds a close button and a grid with fixed columns. It
 * fills the search box with active students. Each ItemSelected event rebinds the grid to
 * CF.GetStudentBill for the chosen student, or empties the grid when no student is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// صورتحساب يک دانش آموز در سال مالي جاري (CF.GetStudentBill): شهريه ها، تخفيفها، پرداختها و مانده
    /// </summary>
    public class frmStudentBill : Form
    {
        public SearchBox Student;
        private DataGridView dgvBill;

        public frmStudentBill()
        {
            this.Text = "صورتحساب دانش آموز";
            this.Student = new SearchBox();
            this.Student.Name = "Student";
            this.dgvBill = STForms.Grid("dgvBill", true);
            int y = STForms.AddRow(this, "دانش آموز", Student, 12);
            // ClientSize is set after AddRow, so the search box and its caption are repositioned
            // by hand against the final width.
            this.ClientSize = new Size(620, 420);
            Student.Size = new Size(this.ClientSize.Width - 140, 24);
            Student.Location = new Point(12, 12);
            // Controls[0] is the first control AddRow added; it goes 122 pixels in from the right
            // edge. The search box spans 12 to 492 (width 620 - 140), so this control sits at 498,
            // in the freed strip.
            this.Controls[0].Location = new Point(this.ClientSize.Width - 122, 12);
            Button btnClose = new Button();
            btnClose.Name = "btnClose";
            btnClose.Text = "بستن";
            btnClose.Size = new Size(80, 28);
            btnClose.Location = new Point(12, this.ClientSize.Height - 40);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.Click += delegate { Close(); };
            this.Controls.Add(btnClose);
            this.CancelButton = btnClose;
            dgvBill.Location = new Point(12, y);
            // The grid starts at the y that AddRow returned and ends 52 pixels above the bottom
            // (368 of 420). This clears the 28-pixel close button placed at 380.
            dgvBill.Size = new Size(this.ClientSize.Width - 24, this.ClientSize.Height - y - 52);
            // Each column is given as key|header with an optional third part, and StudentId is
            // marked hidden.
            STForms.Columns(dgvBill, "StudentId||hidden;DocNo|شماره;IssueDate|تاريخ;DocTitle|شرح;Debtor|بدهکار;Creditor|بستانکار;Remain|مانده;State|وضعيت");
            dgvBill.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(dgvBill);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            Student.FillFromDb(commonFunction.getDB(), CF.GetActiveStudentSearchSetting());
            Student.ItemSelected += new SearchBox.ItemSelectedCompletedEventHandler(Student_ItemSelected);
        }

        private void Student_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            // An ID of zero or less counts as no student: the grid is cleared and nothing is
            // queried.
            if (Student.SelectedItem.ID <= 0)
            {
                dgvBill.DataSource = null;
                return;
            }
            DBAccess db = commonFunction.getDB();
            dgvBill.DataSource = CF.GetStudentBill(db, Student.SelectedItem.ID);
            db.Clear();
        }
    }
}
