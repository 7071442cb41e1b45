/*
 * A modal login dialog: the caller shows it, checks winState once it closes, and only then reads
 * GetUsername and GetHashedPassword.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// نام کاربر و کلمه عبور آموزشگاه در پرتال را مي گيرد؛ کلمه عبور فقط به صورت درهم شده (HashCode) به سرويس مي رود.
    /// winState پس از بسته شدن: vars.NEXT_STATE (تاييد) يا vars.CANCEL_STATE
    /// </summary>
    public class frmGetPortalPassword : Form
    {
        /// <summary>
        /// Starts at cancel, so closing the window any way other than the OK button counts as
        /// cancelled.
        /// </summary>
        public int winState = vars.CANCEL_STATE;

        private Label lblUsername;
        private Label lblPassword;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public frmGetPortalPassword()
        {
            InitializeComponent();
        }

        public string GetUsername()
        {
            return txtUsername.Text.Trim();
        }

        public int GetHashedPassword()
        {
            // Uses the password text untrimmed, unlike the username.
            return txtPassword.Text.GetHashCode();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            winState = vars.NEXT_STATE;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            winState = vars.CANCEL_STATE;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblUsername = new Label();
            this.lblPassword = new Label();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblUsername.Location = new Point(190, 18);
            this.lblUsername.Size = new Size(90, 20);
            this.lblUsername.Text = "نام کاربر :";
            this.txtUsername.Location = new Point(20, 15);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(165, 21);
            this.txtUsername.TabIndex = 0;

            this.lblPassword.Location = new Point(190, 48);
            this.lblPassword.Size = new Size(90, 20);
            this.lblPassword.Text = "کلمه عبور :";
            this.txtPassword.Location = new Point(20, 45);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(165, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;

            this.btnOK.Location = new Point(150, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "تاييد";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(60, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 122);
            this.Controls.AddRange(new Control[] { this.lblUsername, this.txtUsername, this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel });
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetPortalPassword";
            this.RightToLeft = RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ورود به پرتال آموزشگاه";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
