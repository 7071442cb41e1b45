/*
 * A right-to-left message dialog that shows text in a read-only multiline text box beside an icon,
 * with OK, OK/Cancel, Yes/No or Yes/No/Cancel buttons. Each constructor builds the controls, then
 * showMsg rejoins the message lines with CR LF and calls repairSize, which sizes the form from the
 * text and the button set. Only then does showButtons place the buttons, because it reads the form
 * size repairSize just set. ButtonTypes has to be assigned before showMsg, since calcWidth reads
 * it. Each button carries a DialogResult, so the caller learns which one closed the dialog.
 */
namespace common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FarsiMSGBoxForm : Form
    {
        private Button btnCancel;
        private Button btnNo;
        private Button btnOk;
        private Button btnYes;
        private int buttonDistance = 6;
        private int buttonHeight = 0x1a;
        /// <summary>
        /// Matched against the FarsiMSGBoxButtons values in calcWidth and showButtons; the
        /// constructors that don't take it keep OK.
        /// </summary>
        private int ButtonTypes = FarsiMSGBoxButtons.OK;
        private int bottomMargin = 0x19;
        private IContainer components;
        /// <summary>
        /// Only Cancel and NO are tested; any other value selects OK or Yes as the first button in
        /// tab order.
        /// </summary>
        private int DefaultButton = FarsiMSGBoxDefaultButtons.OK;
        private Label label1;
        private int leftMargin = 15;
        private int minHeight = 50;
        /// <summary>
        /// calcWidth overwrites this for each of the four known button types, so only an unknown
        /// type keeps the last value.
        /// </summary>
        private int minWidth = 370;
        private PictureBox picOk;
        private PictureBox picOk_Cancel;
        private PictureBox picYes_No_Cancel;
        private PictureBox picYesNo;
        private TextBox textBox1;
        /// <summary>
        /// Approximates the caption bar, because the form's Height is its outer size but the button
        /// Top is a client coordinate.
        /// </summary>
        private int titleHeight = 20;
        private int topMargin = 15;
        public FarsiMSGBoxForm(string msg)
        {
            // Must come first because showMsg and showButtons write to controls that are created
            // here.
            this.InitializeComponent();
            this.showMsg(msg);
            this.showButtons();
            this.Text = "";
        }

        public FarsiMSGBoxForm(string msg, string caption)
        {
            this.InitializeComponent();
            this.showMsg(msg);
            this.showButtons();
            this.Text = caption;
        }

        public FarsiMSGBoxForm(string msg, string caption, int ButtonTypes, int DefaultButton)
        {
            this.InitializeComponent();
            // Assigned before showMsg, because showMsg runs repairSize, and calcWidth inside it
            // chooses the minimum width from ButtonTypes.
            this.ButtonTypes = ButtonTypes;
            this.DefaultButton = DefaultButton;
            this.showMsg(msg);
            this.showButtons();
            this.Text = caption;
        }

        public FarsiMSGBoxForm(string msg, int ButtonTypes, int DefaultButton)
        {
            this.InitializeComponent();
            this.ButtonTypes = ButtonTypes;
            this.DefaultButton = DefaultButton;
            this.showMsg(msg);
            this.showButtons();
            this.Text = "";
        }

        /// <summary>
        /// Returns the larger of minHeight and one label1 line height per message line. For
        /// example, with a 16-pixel label and 5 lines this gives 80, and with 2 lines it falls back
        /// to 50.
        /// </summary>
        private int calcHeight()
        {
            if (this.textBox1.Lines == null)
            {
                return this.minHeight;
            }
            if (this.textBox1.Lines.Length == 0)
            {
                return this.minHeight;
            }
            int minHeight = this.minHeight;
            if (minHeight < (this.label1.Height * this.textBox1.Lines.Length))
            {
                return (this.label1.Height * this.textBox1.Lines.Length);
            }
            return minHeight;
        }

        /// <summary>
        /// Starts from a minimum width for the button set (200, 280, 280 or 370), then widens it to
        /// the longest message line as measured by the hidden label.
        /// </summary>
        private int calcWidth()
        {
            if (this.ButtonTypes == FarsiMSGBoxButtons.OK)
            {
                this.minWidth = 200;
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.OK_Cancel)
            {
                this.minWidth = 280;
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.YES_NO)
            {
                this.minWidth = 280;
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.YES_NO_CANCEL)
            {
                this.minWidth = 370;
            }
            if (this.textBox1.Lines == null)
            {
                return this.minWidth;
            }
            if (this.textBox1.Lines.Length == 0)
            {
                return this.minWidth;
            }
            int minWidth = this.minWidth;
            for (int i = 0; i < this.textBox1.Lines.Length; i++)
            {
                // label1 is AutoSize, so its Width follows the assigned text; this makes it a
                // measuring tool and leaves it holding the last line.
                this.label1.Text = this.textBox1.Lines[i];
                if (this.label1.Width > minWidth)
                {
                    minWidth = this.label1.Width;
                }
            }
            return minWidth;
        }

        /// <summary>
        /// Close ends the dialog; the DialogResult set on each button in InitializeComponent gives
        /// the value the caller receives.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Form2_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All four pictures are stacked at (12,12) and hidden until showButtons reveals one;
        /// label1 stays hidden and is used only to measure text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FarsiMSGBoxForm));
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.picYes_No_Cancel = new PictureBox();
            this.picYesNo = new PictureBox();
            this.picOk = new PictureBox();
            this.picOk_Cancel = new PictureBox();
            ((ISupportInitialize) this.picYes_No_Cancel).BeginInit();
            ((ISupportInitialize) this.picYesNo).BeginInit();
            ((ISupportInitialize) this.picOk).BeginInit();
            ((ISupportInitialize) this.picOk_Cancel).BeginInit();
            base.SuspendLayout();
            this.textBox1.BackColor = SystemColors.GradientInactiveCaption;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(0x69, 0x12);
            this.textBox1.Margin = new Padding(3, 4, 3, 4);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(0x155, 0x1f);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Tag = "";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0xcc, 0x65);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2a, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(0x7c, 0x65);
            this.btnOk.Margin = new Padding(3, 4, 3, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x57, 0x1c);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "تائيد";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.button1_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x1d, 0x65);
            this.btnCancel.Margin = new Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x57, 0x1c);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(0x139, 0x65);
            this.btnYes.Margin = new Padding(3, 4, 3, 4);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(0x57, 0x1c);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "بله";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(0xda, 0x65);
            this.btnNo.Margin = new Padding(3, 4, 3, 4);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(0x57, 0x1c);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "خير";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            this.picYes_No_Cancel.Image = (Image) resources.GetObject("picYes_No_Cancel.Image");
            this.picYes_No_Cancel.Location = new Point(12, 12);
            this.picYes_No_Cancel.Name = "picYes_No_Cancel";
            this.picYes_No_Cancel.Size = new Size(50, 50);
            this.picYes_No_Cancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picYes_No_Cancel.TabIndex = 4;
            this.picYes_No_Cancel.TabStop = false;
            this.picYes_No_Cancel.Visible = false;
            this.picYesNo.Image = (Image) resources.GetObject("picYesNo.Image");
            this.picYesNo.Location = new Point(12, 12);
            this.picYesNo.Name = "picYesNo";
            this.picYesNo.Size = new Size(50, 50);
            this.picYesNo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picYesNo.TabIndex = 5;
            this.picYesNo.TabStop = false;
            this.picYesNo.Visible = false;
            this.picOk.Image = (Image) resources.GetObject("picOk.Image");
            this.picOk.Location = new Point(12, 12);
            this.picOk.Name = "picOk";
            this.picOk.Size = new Size(50, 50);
            this.picOk.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picOk.TabIndex = 6;
            this.picOk.TabStop = false;
            this.picOk.Visible = false;
            this.picOk_Cancel.Image = (Image) resources.GetObject("picOk_Cancel.Image");
            this.picOk_Cancel.Location = new Point(12, 12);
            this.picOk_Cancel.Name = "picOk_Cancel";
            this.picOk_Cancel.Size = new Size(50, 50);
            this.picOk_Cancel.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picOk_Cancel.TabIndex = 7;
            this.picOk_Cancel.TabStop = false;
            this.picOk_Cancel.Visible = false;
            base.AutoScaleDimensions = new SizeF(7f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x1c9, 0x8e);
            base.Controls.Add(this.picOk_Cancel);
            base.Controls.Add(this.picOk);
            base.Controls.Add(this.picYesNo);
            base.Controls.Add(this.picYes_No_Cancel);
            base.Controls.Add(this.btnNo);
            base.Controls.Add(this.btnYes);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Margin = new Padding(3, 4, 3, 4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FarsiMSGBoxForm";
            this.RightToLeft = RightToLeft.Yes;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Load += new EventHandler(this.Form2_Load);
            ((ISupportInitialize) this.picYes_No_Cancel).EndInit();
            ((ISupportInitialize) this.picYesNo).EndInit();
            ((ISupportInitialize) this.picOk).EndInit();
            ((ISupportInitialize) this.picOk_Cancel).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Form width = 3 × leftMargin + text width + icon width. With the OK set and short lines:
        /// 45 + 200 + 50 = 295. Form height = 20 + 15 + text height + 25 + 26 + 25, which is 161
        /// for a 50-pixel text.
        /// </summary>
        private void repairSize()
        {
            int num = this.calcHeight();
            int num2 = this.calcWidth();
            base.Width = ((this.leftMargin * 3) + num2) + this.picOk.Width;
            base.Height = ((((this.titleHeight + this.topMargin) + num) + this.bottomMargin) + this.buttonHeight) + this.bottomMargin;
            this.textBox1.Width = num2;
            this.textBox1.Height = num;
            this.textBox1.Top = this.topMargin;
            // Puts the text box one margin to the right of the 50-pixel icon, at 30 + 50 = 80.
            this.textBox1.Left = (this.leftMargin * 2) + this.picOk.Width;
        }

        private void showButtons()
        {
            this.btnCancel.Visible = false;
            this.btnNo.Visible = false;
            this.btnOk.Visible = false;
            this.btnYes.Visible = false;
            // Puts every button 71 pixels above the form's outer bottom; for a 161-pixel form that
            // is Top 90, below a text box ending at 65.
            this.btnCancel.Top = ((base.Height - this.bottomMargin) - this.buttonHeight) - this.titleHeight;
            this.btnNo.Top = ((base.Height - this.bottomMargin) - this.buttonHeight) - this.titleHeight;
            this.btnOk.Top = ((base.Height - this.bottomMargin) - this.buttonHeight) - this.titleHeight;
            this.btnYes.Top = ((base.Height - this.bottomMargin) - this.buttonHeight) - this.titleHeight;
            if (this.ButtonTypes == FarsiMSGBoxButtons.OK)
            {
                this.picOk.Visible = true;
                this.btnOk.Visible = true;
                this.btnOk.Left = (base.Width - this.btnOk.Width) / 2;
                this.btnOk.TabIndex = 0;
                this.btnOk.Focus();
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.OK_Cancel)
            {
                this.picOk_Cancel.Visible = true;
                this.btnOk.Visible = true;
                this.btnCancel.Visible = true;
                // Centres the pair: with a 375-wide form, two 87-wide buttons and a gap of 6, (375
                // − 87 − 87 − 6) / 2 = 97 for Cancel and 97 + 87 + 6 = 190 for OK, so Cancel sits
                // on the left.
                this.btnCancel.Left = ((base.Width - this.btnOk.Width) - this.btnCancel.Width) - this.buttonDistance;
                this.btnCancel.Left /= 2;
                this.btnOk.Left = (this.btnCancel.Left + this.btnCancel.Width) + this.buttonDistance;
                // The chosen default gets TabIndex 0 and the focus call; the other button follows
                // it in tab order.
                if (this.DefaultButton == FarsiMSGBoxDefaultButtons.Cancel)
                {
                    this.btnCancel.TabIndex = 0;
                    this.btnOk.TabIndex = 1;
                    this.btnCancel.Focus();
                }
                else
                {
                    this.btnOk.TabIndex = 0;
                    this.btnCancel.TabIndex = 1;
                    this.btnOk.Focus();
                }
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.YES_NO)
            {
                this.picYesNo.Visible = true;
                this.btnYes.Visible = true;
                this.btnNo.Visible = true;
                this.btnNo.Left = ((base.Width - this.btnYes.Width) - this.btnNo.Width) - this.buttonDistance;
                this.btnNo.Left /= 2;
                this.btnYes.Left = (this.btnNo.Left + this.btnNo.Width) + this.buttonDistance;
                if (this.DefaultButton == FarsiMSGBoxDefaultButtons.NO)
                {
                    this.btnNo.TabIndex = 0;
                    this.btnYes.TabIndex = 1;
                    this.btnNo.Focus();
                }
                else
                {
                    this.btnYes.TabIndex = 0;
                    this.btnNo.TabIndex = 1;
                    this.btnYes.Focus();
                }
            }
            else if (this.ButtonTypes == FarsiMSGBoxButtons.YES_NO_CANCEL)
            {
                this.picYes_No_Cancel.Visible = true;
                this.btnYes.Visible = true;
                this.btnNo.Visible = true;
                this.btnCancel.Visible = true;
                // Centres three buttons with two gaps: for a 465-wide form, (465 − 261 − 6 − 6) /
                // 2 = 96 for Cancel, then No at 189 and Yes at 282.
                this.btnCancel.Left = (((base.Width - this.btnYes.Width) - this.btnNo.Width) - this.btnCancel.Width) - this.buttonDistance;
                this.btnCancel.Left = (this.btnCancel.Left - this.buttonDistance) / 2;
                this.btnNo.Left = (this.btnCancel.Left + this.btnCancel.Width) + this.buttonDistance;
                this.btnYes.Left = (this.btnNo.Left + this.btnNo.Width) + this.buttonDistance;
                // Whichever button is the default is first in the tab order. The rest follow in a
                // fixed cycle: Cancel, Yes, No.
                if (this.DefaultButton == FarsiMSGBoxDefaultButtons.Cancel)
                {
                    this.btnCancel.TabIndex = 0;
                    this.btnYes.TabIndex = 1;
                    this.btnNo.TabIndex = 2;
                    this.btnCancel.Focus();
                }
                else if (this.DefaultButton == FarsiMSGBoxDefaultButtons.NO)
                {
                    this.btnNo.TabIndex = 0;
                    this.btnCancel.TabIndex = 1;
                    this.btnYes.TabIndex = 2;
                    this.btnNo.Focus();
                }
                else
                {
                    this.btnYes.TabIndex = 0;
                    this.btnNo.TabIndex = 1;
                    this.btnCancel.TabIndex = 2;
                    this.btnYes.Focus();
                }
            }
        }

        /// <summary>
        /// Splits on "\n" alone, so a "\r" before a newline stays in its piece. A null msg throws
        /// at the first IndexOf.
        /// </summary>
        private void showMsg(string msg)
        {
            List<string> list = new List<string>();
            int index = msg.IndexOf("\n");
            while (index >= 0)
            {
                list.Add(msg.Substring(0, index));
                msg = msg.Substring(index + 1);
                index = msg.IndexOf("\n");
            }
            // The text after the last "\n" is always added, so a message without newlines yields a
            // one-element list and list[0] is never out of range.
            list.Add(msg);
            this.textBox1.Text = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                TextBox local1 = this.textBox1;
                // Rejoins the pieces with CR LF so TextBox.Lines, which calcHeight and calcWidth
                // count, sees each piece as its own line; "a\nb" becomes "a\r\nb".
                local1.Text = local1.Text + char.ConvertFromUtf32(13) + char.ConvertFromUtf32(10) + list[i];
            }
            // Sizing runs only after the text is set, because both size calculations read
            // textBox1.Lines.
            this.repairSize();
        }
    }
}
