/*
 * Shows a small topmost box with a caption and a bar while long work runs on the UI thread.
 * ShowProgress creates and shows it with a caption and a maximum; the caller then calls Increase
 * once per step and closes the form itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// فرم نمايش پيشرفت کارهاي طولاني
    /// </summary>
    public class frmProgress : Form
    {
        public ProgressBar progressBar1;
        private Label lblCaption;

        public frmProgress()
        {
            lblCaption = new Label();
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 28;
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            lblCaption.Text = "لطفا صبر کنيد...";
            progressBar1 = new ProgressBar();
            progressBar1.Dock = DockStyle.Bottom;
            progressBar1.Height = 24;
            this.Controls.Add(progressBar1);
            this.Controls.Add(lblCaption);
            this.Font = new Font("Tahoma", 8.25F);
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With no control box the user cannot close the window; only the caller closes it.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(360, 60);
            this.TopMost = true;
            this.Text = "";
        }

        /// <summary>
        /// نمايش فرم با متن و بيشترين مقدار داده شده
        /// </summary>
        public static frmProgress ShowProgress(string caption, int maximum)
        {
            frmProgress frm = new frmProgress();
            frm.lblCaption.Text = caption;
            frm.progressBar1.Maximum = maximum;
            frm.Show();
            // DoEvents handles pending messages so the form paints even though the caller's loop
            // is holding the UI thread.
            Application.DoEvents();
            return frm;
        }

        /// <summary>
        /// يک گام پيشرفت؛ از بيشترين مقدار بالاتر نمي رود
        /// </summary>
        public void Increase()
        {
            // This keeps Value in range: with Maximum 3, a fourth call leaves Value at 3 instead
            // of throwing.
            if (progressBar1.Value < progressBar1.Maximum)
                progressBar1.Value += 1;
            Application.DoEvents();
        }
    }
}
