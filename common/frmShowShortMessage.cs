/*
 * Shows a small borderless yellow note just below a given control, without blocking the form that
 * control belongs to. ShowMessage builds the form through the private constructor. The constructor
 * sizes it from the enum value, fills it with one docked label and, if asked, starts a four-second
 * timer. A click on the label or a timer tick closes the note. ShowMessage converts the control's
 * bottom-left corner to screen coordinates, clamps that point into the working area of the
 * control's screen, and shows the note owned by the control's form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// اندازه پيغام کوتاه؛ نامهاي گوناگوني که فرمها به کار مي برند به چهار اندازه مي رسند
    /// </summary>
    public enum ShortMessageFormSize
    {
        Smallest = 1,
        /// <summary>
        /// SMALL and Small1 have the same value as Small, so the constructor's switch sizes them as
        /// Small (220 by 60 is Normal's; Small is 220 by 50).
        /// </summary>
        Small = 2, SMALL = Small, Small1 = Small,
        /// <summary>
        /// Normal and its three aliases have no case of their own and fall to the default branch,
        /// 280 by 60, as does any number cast to this enum that matches no case.
        /// </summary>
        Normal = 3, DEFAULT = Normal, Medium = Normal, MEDIUM = Normal,
        Large = 4
    }

    /// <summary>
    /// پيغام کوتاه کنار کنترلي که کاربر با آن کار مي کرد (بدون متوقف کردن فرم)؛ با کليک يا پس از چند ثانيه بسته مي شود
    /// </summary>
    public class frmShowShortMessage : Form
    {
        private Label lblMessage;
        private Timer timer;

        private frmShowShortMessage(ShortMessageFormSize size, string message, bool autoClose)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Manual is needed so that the Location that ShowMessage assigns before Show is used
            // as given.
            this.StartPosition = FormStartPosition.Manual;
            this.RightToLeft = RightToLeft.Yes;
            this.BackColor = Color.LightYellow;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            switch (size)
            {
                case ShortMessageFormSize.Smallest: this.Size = new Size(160, 40); break;
                case ShortMessageFormSize.Small: this.Size = new Size(220, 50); break;
                case ShortMessageFormSize.Large: this.Size = new Size(380, 80); break;
                default: this.Size = new Size(280, 60); break;
            }
            this.lblMessage = new Label();
            this.lblMessage.Name = "lblMessage";
            // The label fills the whole client area, so its Click handler closes the note wherever
            // the user clicks.
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.BorderStyle = BorderStyle.FixedSingle;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMessage.Text = message;
            this.lblMessage.Click += delegate { this.Close(); };
            this.Controls.Add(this.lblMessage);
            if (autoClose)
            {
                this.timer = new Timer();
                this.timer.Interval = 4000;
                // The timer is stopped before Close so that it cannot tick again once the form is
                // closed.
                this.timer.Tick += delegate { this.timer.Stop(); this.Close(); };
                this.timer.Start();
            }
        }

        /// <summary>
        /// Returns the label's text, which is the message passed to the constructor.
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
        }

        /// <summary>
        /// پيغام را زير کنترل داده شده نشان مي دهد
        /// </summary>
        public static void ShowMessage(ShortMessageFormSize size, Control control, string message, bool autoClose)
        {
            frmShowShortMessage frm = new frmShowShortMessage(size, message, autoClose);
            if (control != null)
            {
                // The point (0, Height) in the control's client coordinates is its bottom-left
                // corner, so the note opens right under the control.
                Point p = control.PointToScreen(new Point(0, control.Height));
                Rectangle screen = Screen.FromControl(control).WorkingArea;
                // Min keeps the note's far edge inside the area and Max keeps its near edge
                // inside. For example, with an area from 0 to 1920 and a width of 280, p.X = 1800
                // becomes Min(1800, 1640) = 1640. If the note is wider than the area, Max puts it
                // at the left edge.
                frm.Location = new Point(Math.Max(screen.Left, Math.Min(p.X, screen.Right - frm.Width)),
                    Math.Max(screen.Top, Math.Min(p.Y, screen.Bottom - frm.Height)));
                // Owning the note by the control's form keeps it above that form; with a null
                // control it is shown unowned at whatever Location it already has.
                frm.Show(control.FindForm());
            }
            else
                frm.Show();
        }
    }
}
