/*
 * A WinForms user control wraps a borderless TextBox and keeps a long value parsed from what the
 * user types. Each text change passes the text through removeNonNumericChar and parses it to a
 * long. It raises ValueChanged when that number differs, then rewrites the text either with comma
 * group separators or as plain digits, and applies the zero-display rule. Two flags, checkCurency
 * and TextChangeMustBeDetect, stop these rewrites from re-entering the handlers. Font, colors and
 * the enabled state are copied to the inner TextBox from the control's change events, and KeyDown
 * is passed on through OnKeyPressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    [DefaultEvent("ValueChanged")]
    public class NumberBox : UserControl
    {
        public delegate void ValueChangedCompletedEventHandler(object sender, ValueChangedEventArgs e);
        private bool _ShowZeroValue;
        /// <summary>
        /// Currency formatting is on unless a caller turns it off.
        /// </summary>
        bool _useAsCurrency=true;
        /// <summary>
        /// Holds the last value reported to ValueChanged subscribers, which becomes OldValue in the
        /// next event.
        /// </summary>
        long _oldvalue;
        long _value;
        private IContainer components = null;
        private TextBox txtValue;
        #region properties
        /// <summary>
        /// Only a getter is declared, and it returns the displayed text, so with formatting on a
        /// caller gets "1,234" rather than "1234".
        /// </summary>
        public override string Text
        {
            get
            {
                return txtValue.Text;
            }
        }
        public HorizontalAlignment TextAlign
        {
            get 
            {
                return txtValue.TextAlign;
            }
            set 
            {
                txtValue.TextAlign = value;
            }
        }
        public Int32 MaxLength
        {
            get
            {
                return txtValue.MaxLength;
            }
            set
            {
                txtValue.MaxLength = value;
            }
        }
        public bool ReadOnly
        {
            get
            {
                return txtValue.ReadOnly;
            }
            set
            {
                txtValue.ReadOnly = value;
                // Copying the TextBox's color to the control keeps the padding around it the same
                // color, and BackColorChanged then copies it back to the TextBox.
                BackColor = txtValue.BackColor;
            }
        }
        public bool ShowZeroValue
        {
            get { return _ShowZeroValue; }
            // Only a zero value changes the text here; a nonzero value keeps its current display.
            set
            {
                _ShowZeroValue = value;
                if (value == true)
                {
                    if (_value == 0)
                        txtValue.Text = "0";
                    return;
                }
                if (_value == 0)
                {
                    txtValue.Text = "";
                    return;
                }
            }
        }
        public long Value
        {
            get
            {
                return _value;
            }
            // The setter never writes _value itself; assigning Text runs txtValue_TextChanged,
            // which parses, stores, raises ValueChanged and formats.
            set
            {
                txtValue.Text = value.ToString();
            }
        }
        public bool UseAsCurrency
        {
            get { return _useAsCurrency; }
            set
            {
                _useAsCurrency = value;
                if (value)
                {
                    repairTextBoxToCurency(txtValue);
                    return;

                }
                // Plain digits are written through Text, so the TextChanged handler reformats
                // using the new setting.
                txtValue.Text = _value.ToString();
            }
        }
        
        #endregion
        public NumberBox()
        {
            InitializeComponent();

        }
        private void NumberBox_Resize(object sender, EventArgs e)
        {
            // The height always follows the TextBox height plus 7 pixels of padding, so a height
            // set by a caller is replaced; the width leaves 4 pixels on the left and 5 on the
            // right.
            Height = txtValue.Height + 7 ;
            txtValue.Left = 4;
            txtValue.Top = 3;
            txtValue.Width = Width - 9;
        }

        private void NumberBox_ForeColorChanged(object sender, EventArgs e)
        {
            txtValue.ForeColor = ForeColor;
        }

        private void NumberBox_BackColorChanged(object sender, EventArgs e)
        {
            txtValue.BackColor = BackColor;
        }

        private void NumberBox_EnabledChanged(object sender, EventArgs e)
        {
            txtValue.Enabled = Enabled;
        }
        private event ValueChangedCompletedEventHandler ValueChangedCompleted;
        public event ValueChangedCompletedEventHandler ValueChanged
        {
            add { ValueChangedCompleted += value; }
            remove { ValueChangedCompleted -= value; }
        }
        /// <summary>
        /// Sends _oldvalue and _value to subscribers and then records _value as the old value; any
        /// exception from the call is swallowed.
        /// </summary>
        public void RaisValueChangedEvent()
        {
            try
            {
                ValueChangedEventArgs ReturnEventArgs = new ValueChangedEventArgs();
                ReturnEventArgs.OldValue = _oldvalue;
                ReturnEventArgs.NewValue = _value;
                ValueChangedCompleted(this, ReturnEventArgs);
                _oldvalue = _value;
            }
            catch
            {
            }
        }

        private void NumberBox_FontChanged(object sender, EventArgs e)
        {
            txtValue.Font = Font;
        }
        public delegate void KeyDownCompletedEventHandler(object sender, KeyEventArgs e);
        private event KeyDownCompletedEventHandler OnKeyPressedCompleted;
        public event KeyDownCompletedEventHandler OnKeyPressed
        {
            add { OnKeyPressedCompleted += value; }
            remove { OnKeyPressedCompleted -= value; }
        }

        #region change Text to Curency
        /// <summary>
        /// Cleared while repairTextBoxToCurency rewrites the text, so a nested call returns at
        /// once.
        /// </summary>
        bool checkCurency = true;
        public void repairTextBoxToCurency(TextBox textbox)
        {
            if (!checkCurency)
                return;
            checkCurency = false;
            int textboxSelectionStart = textbox.SelectionStart;
            int textboxLength = textbox.Text.Length;
            string str = removeNonNumericChar(textbox.Text);
            textbox.Text = changeToCurencyText(str);
            // Keeps the caret the same distance from the end: "1234" with the caret at 4 becomes
            // "1,234", and the caret moves to 4 + 5 - 4 = 5.
            textboxSelectionStart = textboxSelectionStart + textbox.Text.Length - textboxLength;
            if (textboxSelectionStart >= 0)
                textbox.SelectionStart = textboxSelectionStart;
            checkCurency = true;
        }
        /// <summary>
        /// Example: "1234567" goes through Convert.ToDecimal unchanged and the loop builds
        /// "1,234,567" from the right. An empty string skips the conversion and returns "". Text
        /// that fails to convert is returned with no separators.
        /// </summary>
        public string changeToCurencyText(string str)
        {
            if (!str.Equals(""))
            {
                try
                {
                    str = Convert.ToString(Convert.ToDecimal(str));
                }
                catch
                {
                    return str;
                }
            }
            string curencyValue = "";
            int j = 0;
            for (int i = str.Length - 1; i >= 0; i--)
            {
                j++;
                curencyValue = str.Substring(i, 1) + curencyValue;
                // The i > 0 test stops a leading comma, so "123" stays "123".
                if (j == 3 && i > 0)
                {
                    curencyValue = "," + curencyValue;
                    j = 0;
                }
            }
            return curencyValue;
        }
        //removeNonNumericChar
        public static string removeNonNumericChar(string str)
        {
            return commonFunction.removeNonNumericChar(str);
        }
        #endregion
        /// <summary>
        /// Cleared while this handler rewrites the text itself, so the TextChanged events caused by
        /// those rewrites return immediately.
        /// </summary>
        bool TextChangeMustBeDetect = true;
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (!TextChangeMustBeDetect)
                return;
            string str = "";
            long valueLong = 0;
            try
            {
                str = removeNonNumericChar(txtValue.Text);
                // When cleaning leaves nothing, the value stays 0.
                if (!str.Equals(""))
                    valueLong = Convert.ToInt64(str);
            }
            catch (OverflowException)
            {
                // A number too large for a long is not accepted; the current value is shown again.
                txtValue.Text = _value.ToString();
                return;
            }
            // The event is raised only when the number really changes, so adding separators alone
            // does not raise it.
            if(valueLong!=_value)
            {
                _value = valueLong;
                RaisValueChangedEvent();
            }
            TextChangeMustBeDetect = false;
            if (UseAsCurrency)
                repairTextBoxToCurency(txtValue);
            else
                txtValue.Text = str;
            // A zero value overrides the formatting and is shown as "0" or as an empty box,
            // depending on ShowZeroValue.
            if (_value == 0)
            {                
                if (_ShowZeroValue)
                    txtValue.Text = "0";
                else
                    txtValue.Text = "";
            }
            TextChangeMustBeDetect = true;
        }

        /// <summary>
        /// Passes every KeyDown to OnKeyPressed subscribers; any exception from the call is
        /// swallowed.
        /// </summary>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                OnKeyPressedCompleted(this, e);
            }
            catch
            {
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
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
            this.txtValue.Location = new System.Drawing.Point(4, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(110, 15);
            this.txtValue.TabIndex = 0;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            // 
            // NumberBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txtValue);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Name = "NumberBox";
            this.Size = new System.Drawing.Size(119, 22);
            this.BackColorChanged += new System.EventHandler(this.NumberBox_BackColorChanged);
            this.FontChanged += new System.EventHandler(this.NumberBox_FontChanged);
            this.Resize += new System.EventHandler(this.NumberBox_Resize);
            this.ForeColorChanged += new System.EventHandler(this.NumberBox_ForeColorChanged);
            this.EnabledChanged += new System.EventHandler(this.NumberBox_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
    }
    /// <summary>
    /// Carries the value from before the change and the value after it.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public long OldValue;
        public long NewValue;
    }

}
