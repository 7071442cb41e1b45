/*
 * Shows an example of the spreadsheet layout the import expects: a help label at the top and a
 * grid bound to an in-memory table. Only the Students sample gets columns and rows. For any other
 * sample, the grid binds to an empty table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace StudentTeacherManagment
{
    /// <summary>
    /// نمونه ساختار فايل اکسل ورود اطلاعات: سطر اول عنوان ستونهاست و دو ستون آخر (کد مقطع و پايه) اختياري است
    /// </summary>
    public class frmShowSampleExcelFile : Form
    {
        private DataGridView dgvSample;
        private Label lblHelp;

        public frmShowSampleExcelFile(ExcelFileSamples sample)
        {
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(560, 200);
            this.lblHelp = new Label();
            this.lblHelp.Dock = DockStyle.Top;
            this.lblHelp.Height = 40;
            this.dgvSample = STForms.Grid("dgvSample", true);
            this.dgvSample.Dock = DockStyle.Fill;
            // The Fill grid is added before the Top label. WinForms docks later-added controls
            // first, so the label takes the top strip and the grid fills the rest.
            this.Controls.Add(dgvSample);
            this.Controls.Add(lblHelp);
            DataTable dt = new DataTable();
            if (sample == ExcelFileSamples.Students)
            {
                lblHelp.Text = "فايل اکسل (xls) با 4 ستون (شماره، نام، نام خانوادگي، نام پدر) يا 6 ستون (به همراه کد مقطع و پايه)؛ سطر اول عنوان ستونهاست";
                foreach (string c in new string[] { "شماره دانش آموزي", "نام", "نام خانوادگي", "نام پدر", "کد مقطع", "پايه" })
                    dt.Columns.Add(c);
                // The columns were created without a type, so they hold strings, and the values
                // are given as text.
                dt.Rows.Add("1001", "علي", "احمدي", "محمد", "3", "2");
                dt.Rows.Add("1002", "زهرا", "کريمي", "حسن", "3", "4");
            }
            dgvSample.DataSource = dt;
        }
    }
}
