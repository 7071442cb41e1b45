/*
 * A Windows Forms user control that wraps a borderless TextBox and keeps a double parsed from
 * whatever is typed into it. Each text change passes the text through
 * commonFunction.removeNonNumericChar, converts it to _value and raises DoubelValueChanged if the
 * number changed. It then rewrites the text, either grouped with commas (currency mode) or as the
 * bare result, and shows "0" or nothing when the value is zero. Two flags stop the rewrite from
 * re-entering the handlers, since setting Text fires TextChanged again. Font, colour, enabled
 * state and size of the control are forwarded to the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace common
{
    [DefaultEvent("DoubelValueChanged")]
    public class DoubleNumberBox : System.Windows.Forms.UserControl
    {
        #region Feald
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtValue;
        private bool _useAsCurrency = true;
        private bool _ShowZeroValue;
        /// <summary>
        /// The value reported as OldValue on the next raise; it is updated only after the handlers
        /// have run without throwing.
        /// </summary>
        private double _oldvalue;
        private double _value;
        /// <summary>
        /// Re-entry guard for repairTextBoxToCurency, whose own Text assignment would otherwise
        /// call it again through TextChanged.
        /// </summary>
        private bool checkCurency = true;
        /// <summary>
        /// Cleared while txtValue_TextChanged rewrites the text, so the nested TextChanged returns
        /// at once instead of parsing and raising again.
        /// </summary>
        private bool TextChangeMustBeDetect = true;
        #endregion
        public DoubleNumberBox()
        {
            this.InitializeComponent();
        }
        #region Property
        public override string Text
        {
            get
            {
                return txtValue.Text;
            }
        }
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get
            {
                return txtValue.TextAlign ;
            }
            set
            {
                txtValue.TextAlign = value; 
            }
        }
        public int MaxLength
        {
            get {
                return txtValue.MaxLength ;
            }
            set {
                txtValue.MaxLength = value;
            }
        }
        public bool ReadOnly
        {
            get {
                return txtValue.ReadOnly; }
            set {
                txtValue.ReadOnly = value;
                // Changing ReadOnly can change the inner box's BackColor; copying it to the
                // control keeps the frame matching, and BackColorChanged then writes it back to
                // txtValue.
                BackColor = txtValue.BackColor;
            }
        }
        public bool ShowZeroValue
        {
            get {
                return _ShowZeroValue;
            }
            set
            {
                _ShowZeroValue = value;
                if (value)
                {
                    if (_value == 0)
                        txtValue.Text = "0";
                }
                else
                    if (_value == 0)
                        txtValue.Text = "";
            }
        }
        public double Value
        {
            get {
                return _value;
            }
            set {
                // Only the text is written here; _value is updated, and the event raised, by
                // txtValue_TextChanged from the parsed text.
                txtValue.Text =  value.ToString() ;
            }
        }
        public bool UseAsCurrency
        {
            get {
                return _useAsCurrency ;
            }
            set {
                _useAsCurrency = value;
                if (value)
                {
                    repairTextBoxToCurency(txtValue);
                }
                else 
                    txtValue.Text = _value.ToString();
            }
        }
        #endregion
        #region Function
        private void DoubleNumberBox_Resize(object sender, EventArgs e)
        {
            // Height is always derived from the text height, so vertical resizing is overridden;
            // the 4 px left offset plus a 5 px right margin give Width - 9.
            Height = txtValue.Height + 7;
            txtValue.Left = 4;
            txtValue.Top = 3;
            txtValue.Width = Width - 9;
        }
        private void DoubleNumberBox_ForeColorChanged(object sender, EventArgs e)
        {
            txtValue.ForeColor = ForeColor;
        }
        private void DoubleNumberBox_BackColorChanged(object sender, EventArgs e)
        {
            txtValue.BackColor = BackColor;
        }
        private void DoubleNumberBox_EnabledChanged(object sender, EventArgs e)
        {
            txtValue.Enabled = Enabled;
        }
        public event DoubelValueChangedCompletedEventHandler DoubelValueChanged;
        public delegate void DoubelValueChangedCompletedEventHandler(object sender, DoubelValueChangedEventArgs e);
        /// <summary>
        /// Any exception from the call is swallowed, including when no handler is attached;
        /// _oldvalue then stays as it was, so the next raise reports the older value.
        /// </summary>
        public void RaisDoubelValueChangedEvent()
        {
            try
            {
                DoubelValueChangedEventArgs arg = new DoubelValueChangedEventArgs();
                arg.OldValue = _oldvalue;
                arg.NewValue = _value;

                DoubelValueChanged(this, arg);
                _oldvalue = _value;
            }
            catch
            { }
        }
        private void DoubleNumberBox_FontChanged(object sender, EventArgs e)
        {
            txtValue.Font = Font;
        }
        public event KeyDownCompletedEventHandler OnKeyPressed;
        public delegate void KeyDownCompletedEventHandler(object sender, KeyEventArgs e);
        #endregion
        #region Device And Method
        public void repairTextBoxToCurency(System.Windows.Forms.TextBox textbox)
        {
            if (!checkCurency)
                return;
            checkCurency = false;
            // The caret is moved by the change in length so that it stays at the same digit:
            // "1234" with caret 4 becomes "1,234" with caret 5.
            int sstart = textbox.SelectionStart ;
            int len = textbox.Text.Length ;
            string str = removeNonNumericChar(textbox.Text);
            textbox.Text = changeToCurencyText(str);
            sstart = sstart + textbox.Text.Length - len;
            if(sstart>=0)
                textbox.SelectionStart = sstart;

            checkCurency = true;
        }
        /// <summary>
        /// A conversion through decimal normalises the text, for example "007" to "7"; if the
        /// conversion fails, the input is returned unchanged. Empty input skips the conversion and
        /// the loop, and "" is returned.
        /// </summary>
        public string changeToCurencyText(string str)
        {
            if (str.Equals(""))
            { }
            else
            {
                try
                {
                    str = Convert.ToString (Convert.ToDecimal(str));
                }
                catch
                {
                    return str;
                } 
            }
            string tstr = "";
            int len = 0;
           
            // The loop walks from the right and puts a comma before every third character except
            // at the start: "1234567" gives "1,234,567". It counts every character, not only
            // digits.
            for (int i = str.Length - 1; i >= 0; i--)
            {
                len++;
                tstr = str.Substring(i, 1) + tstr;
                if (len == 3 && i > 0)
                {
                    tstr = "," + tstr;
                    len = 0;
                }
            }
            return tstr;
        }
        public static string removeNonNumericChar(string str)
        {
            return commonFunction.removeNonNumericChar(str);
        }
        #endregion
        #region Method
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (!TextChangeMustBeDetect)
                return;
            string str_number = DoubleNumberBox.removeNonNumericChar(txtValue.Text);
            // Text with nothing left after removeNonNumericChar counts as zero.
            double newvalue = 0;
            if(!str_number.Equals ("") )
                newvalue = Convert.ToDouble(str_number);
            if ( newvalue != _value)
            {
                _value = newvalue;
                RaisDoubelValueChangedEvent();
            }
            // Detection is switched off before the rewrite below, because each Text assignment
            // fires this handler again.
            TextChangeMustBeDetect = false;
            if (UseAsCurrency)
            {
                repairTextBoxToCurency(txtValue);
            }
            else
            {
                txtValue.Text = str_number;
            }
            // The zero rule runs last, so it overrides any formatting above.
            if (_value == 0)
            {
                if (_ShowZeroValue)
                    txtValue.Text = "0";
                else
                    txtValue.Text = "";
            }
            TextChangeMustBeDetect = true;
        }
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same pattern as the value event: the call is wrapped so that a missing
                // subscriber or a failing handler is ignored.
                OnKeyPressed(this, e);
            }
            catch
            { }
        }
        #endregion
        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtValue.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtValue.Location = new System.Drawing.Point(4, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(110, 15);
            this.txtValue.TabIndex = 0;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.KeyDown += new KeyEventHandler(txtValue_KeyDown);
            // 
            // DoubleNumberBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txtValue);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "DoubleNumberBox";
            this.Size = new System.Drawing.Size(119, 22);
            this.BackColorChanged += new System.EventHandler(this.DoubleNumberBox_BackColorChanged);
            this.EnabledChanged += new System.EventHandler(this.DoubleNumberBox_EnabledChanged);
            this.FontChanged += new System.EventHandler(this.DoubleNumberBox_FontChanged);
            this.ForeColorChanged += new System.EventHandler(this.DoubleNumberBox_ForeColorChanged);
            this.Resize += new System.EventHandler(this.DoubleNumberBox_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    /// <summary>
    /// Carries the previous and the current parsed value for DoubelValueChanged.
    /// </summary>
    public class DoubelValueChangedEventArgs : System.EventArgs
    {
        public double OldValue;
        public double NewValue;
    }
}
