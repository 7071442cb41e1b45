using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// پايه فرمهاي کوچک گزارش ساز: دکمه هاي تاييد و انصراف در پايين فرم؛ تاييد (اگر CanAccept بپذيرد)
    /// winState را NEXT_STATE مي کند و فرم را مي بندد
    /// </summary>
    public class frmDialog : Form
    {
        public int winState = common.vars.CANCEL_STATE;
        protected Button btnOk;
        protected Button btnCancel;

        public frmDialog(string title, int width, int height)
        {
            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "تاييد";
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "انصراف";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);
            this.Controls.Add(buttons);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.Text = title;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(width, height + buttons.Height);
        }

        /// <summary>
        /// درستي ورودي پيش از تاييد؛ اگر نادرست باشد پيام مي دهد و false برمي گرداند
        /// </summary>
        protected virtual bool CanAccept()
        {
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!CanAccept())
                return;
            winState = common.vars.NEXT_STATE;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            winState = common.vars.CANCEL_STATE;
            Close();
        }
    }
}
