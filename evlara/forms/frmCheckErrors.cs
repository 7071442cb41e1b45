/*
 * Lists document errors, one read-only grid row per errorDetail, and opens the faulty document for
 * editing on a double-click. The constructor fills the grid only after InitializeComponent has
 * created the four named columns. It stores each errorDetail in its row's Tag, and the
 * double-click handler reads that Tag back to pass its docId to frmCreateDoc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace evlara.forms
{
    /// <summary>
    /// فهرست خطاهاي اسناد (CheckErrors.getErrors)؛ دوبار کليک روي يک رديف سند آن را براي اصلاح باز مي کند
    /// </summary>
    public class frmCheckErrors : Form
    {
        private DataGridView dgvErrors;
        private Button btnClose;
        private errorDetail[] errors;

        public frmCheckErrors(errorDetail[] errors)
        {
            this.errors = errors;
            InitializeComponent();
            foreach (errorDetail error in errors)
            {
                DataGridViewRow row = dgvErrors.Rows[dgvErrors.Rows.Add()];
                row.Cells["docNo"].Value = error.docNo.ToString();
                row.Cells["docDate"].Value = DateTimeManager.ChangeDate(error.docDate);
                row.Cells["accountTitle"].Value = error.accountTitle;
                row.Cells["msg"].Value = error.msg;
                row.Tag = error;
            }
        }

        private void InitializeComponent()
        {
            this.dgvErrors = new DataGridView();
            this.btnClose = new Button();
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.Columns.Add("docNo", "شماره سند");
            this.dgvErrors.Columns.Add("docDate", "تاريخ");
            this.dgvErrors.Columns.Add("accountTitle", "سرفصل");
            this.dgvErrors.Columns.Add("msg", "شرح خطا");
            this.dgvErrors.Columns["msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvErrors.ReadOnly = true;
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvErrors.Location = new Point(12, 12);
            this.dgvErrors.Size = new Size(760, 340);
            this.dgvErrors.CellDoubleClick += new DataGridViewCellEventHandler(dgvErrors_CellDoubleClick);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "بستن";
            this.btnClose.Location = new Point(12, 360);
            this.btnClose.Click += delegate { this.Close(); };
            this.Controls.Add(this.dgvErrors);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.ClientSize = new Size(784, 395);
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "خطاهاي اسناد (براي اصلاح سند روي آن دوبار کليک کنيد)";
            this.Name = "frmCheckErrors";
        }

        private void dgvErrors_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header row, which has no Tag to cast.
            if (e.RowIndex < 0)
                return;
            errorDetail error = (errorDetail)dgvErrors.Rows[e.RowIndex].Tag;
            frmCreateDoc frm = new frmCreateDoc(error.docId);
            frm.ShowDialog();
        }
    }
}
