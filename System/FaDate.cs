/*
 * Provides a right-to-left date entry control that splits year, month and day across three text
 * boxes, yy, mm and dd, with a button that opens a frmSelectDate popup. Dates go in and out as
 * text, as a long in yyyymmdd form, or as a DateTime through DateTimeManager, and GetDate,
 * GetDateLong and GetDateString each check IsValidDate first. Each text change raises DateChanged
 * and, unless the isFirstTime flag is set, moves focus on once a box is full. SetDate and
 * repairTexts set that flag while they write the boxes, so updates from code don't move focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System
{
    [DefaultEvent("DateChanged")]
    public class FaDate : UserControl
    {
        #region Component Designer generated code
        private IContainer components = null;
        private Label label1;
        private Label label2;
        public Button btnSelectDate;
        public TextBox yy;
        public TextBox mm;
        public TextBox dd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FaDate));
            this.btnSelectDate = new Button();
            this.yy = new TextBox();
            this.mm = new TextBox();
            this.dd = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // btnSelectDate
            // 
            this.btnSelectDate.BackColor = Color.White;
            this.btnSelectDate.BackgroundImage = ((Image)(resources.GetObject("btnSelectDate.BackgroundImage")));
            this.btnSelectDate.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSelectDate.FlatStyle = FlatStyle.Flat;
            this.btnSelectDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnSelectDate.Location = new Point(0, 0);
            this.btnSelectDate.Margin = new Padding(0);
            this.btnSelectDate.Name = "btnSelectDate";
            this.btnSelectDate.Size = new Size(20, 21);
            this.btnSelectDate.TabIndex = 3;
            this.btnSelectDate.TabStop = false;
            this.btnSelectDate.UseVisualStyleBackColor = false;
            this.btnSelectDate.Click += new EventHandler(this.btnSelectDate_Click);
            this.btnSelectDate.MouseDown += new MouseEventHandler(this.btnSelectDate_MouseDown);
            this.btnSelectDate.KeyDown += new KeyEventHandler(this.btnSelectDate_KeyDown);
            // 
            // yy
            // 
            this.yy.BorderStyle = BorderStyle.None;
            this.yy.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.yy.Location = new Point(25, 3);
            this.yy.MaxLength = 4;
            this.yy.Name = "yy";
            this.yy.Size = new Size(25, 14);
            this.yy.TabIndex = 0;
            this.yy.TextChanged += new EventHandler(this.yy_TextChanged);
            this.yy.KeyDown += new KeyEventHandler(this.yy_KeyDown);
            this.yy.Enter += new EventHandler(this.yy_Enter);
            // 
            // mm
            // 
            this.mm.BorderStyle = BorderStyle.None;
            this.mm.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mm.Location = new Point(59, 3);
            this.mm.MaxLength = 2;
            this.mm.Name = "mm";
            this.mm.Size = new Size(19, 14);
            this.mm.TabIndex = 1;
            this.mm.TextAlign = HorizontalAlignment.Center;
            this.mm.TextChanged += new EventHandler(this.mm_TextChanged);
            this.mm.KeyDown += new KeyEventHandler(this.mm_KeyDown);
            this.mm.Enter += new EventHandler(this.mm_Enter);
            // 
            // dd
            // 
            this.dd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dd.BorderStyle = BorderStyle.None;
            this.dd.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dd.Location = new Point(87, 3);
            this.dd.MaxLength = 2;
            this.dd.Name = "dd";
            this.dd.Size = new Size(23, 14);
            this.dd.TabIndex = 2;
            this.dd.TextAlign = HorizontalAlignment.Right;
            this.dd.TextChanged += new EventHandler(this.dd_TextChanged);
            this.dd.KeyDown += new KeyEventHandler(this.dd_KeyDown);
            this.dd.Enter += new EventHandler(this.dd_Enter);
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(52, 3);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(9, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "/";
            // 
            // label2
            // 
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(79, 3);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(9, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "/";
            // 
            // FaDate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.yy);
            this.Controls.Add(this.dd);
            this.Controls.Add(this.mm);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectDate);
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(635, 23);
            this.MinimumSize = new Size(116, 21);
            this.Name = "FaDate";
            this.RightToLeft = RightToLeft.Yes;
            this.Size = new Size(116, 21);
            this.Load += new EventHandler(this.FaDate_Load);
            this.BackColorChanged += new EventHandler(this.FaDate_BackColorChanged);
            this.RightToLeftChanged += new EventHandler(this.FaDate_RightToLeftChanged);
            this.FontChanged += new EventHandler(this.FaDate_FontChanged);
            this.Resize += new EventHandler(this.FaDate_Resize);
            this.Enter += new EventHandler(this.FaDate_Enter);
            this.EnabledChanged += new EventHandler(this.FaDate_EnabledChanged);
            this.KeyDown += new KeyEventHandler(this.FaDate_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public FaDate()
        {
            InitializeComponent();
            ToolTip t = new ToolTip();
            t.SetToolTip(btnSelectDate, "انتخاب تاريخ");
            // The field initializer leaves isFirstTime true until this point, so TextChanged
            // handlers only start moving focus once construction has finished.
            isFirstTime = false;
            yy.Focus();
        }

        #region DateChangedCompletedEvent-Handlers-Delegates
        public delegate void DateChangedCompletedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Backing delegate for DateChanged; it is null until a handler is added, and each raise
        /// below sits inside an empty catch.
        /// </summary>
        event DateChangedCompletedEventHandler dateChangedCompletedEvent;

        /// <summary>
        /// Handlers are stored as given, so removing the same method still matches.
        /// </summary>
        public event DateChangedCompletedEventHandler DateChanged
        {
            add
            {
                dateChangedCompletedEvent += value;
            }
            remove
            {
                dateChangedCompletedEvent -= value;
            }
        }

        private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dateChangedCompletedEvent(this, e);
            }
            catch { }
        }
        #endregion

        #region calendar
        /// <summary>
        /// Created on the first button click and reused afterwards, so the popup keeps its instance
        /// between openings.
        /// </summary>
        private frmSelectDate frmSelDate = null;
        /// <summary>
        /// Holds where inside the button the mouse went down, recorded by btnSelectDate_MouseDown.
        /// The click handler subtracts it so the popup lines up with the button's edge rather than
        /// with the cursor.
        /// </summary>
        private int btnMouseX;
        private int btnMouseY;
        private void btnSelectDate_Click(object sender, EventArgs e)
        {

            if (frmSelDate == null)
                frmSelDate = new frmSelectDate(this);

            // A partial or invalid entry is replaced with today's date before the popup opens, so
            // the popup always receives a real date and never -1.
            if (!IsValidDate())
                SetDate(DateTimeManager.GetNowDateLong());

            frmSelDate.SetDate(GetDateLong());
            frmSelDate.TopLevel = true;
            Screen scr = Screen.PrimaryScreen;

            frmSelDate.StartPosition = FormStartPosition.Manual;

            // If the popup would run past the bottom of the working area, it opens above the
            // cursor instead. For example, with cursor Y 900, a button height of 21, a popup
            // height of 200 and a working-area height of 1040: 900 + 21 + 200 = 1121 > 1040, so
            // Top = 900 - 21 - 200 - btnMouseY.
            if (Cursor.Position.Y + btnSelectDate.Height + frmSelDate.Height > scr.WorkingArea.Height)
            {
                frmSelDate.Top = Cursor.Position.Y - btnSelectDate.Height - frmSelDate.Height - btnMouseY;
            }
            else
            {
                frmSelDate.Top = Cursor.Position.Y + btnSelectDate.Height - btnMouseY;
            }

            // The same flip is applied horizontally: if the popup would extend past the right
            // edge, it is placed to the left of the cursor.
            if (Cursor.Position.X + frmSelDate.Width > scr.WorkingArea.Width)
            {
                frmSelDate.Left = Cursor.Position.X - frmSelDate.Width - btnMouseX;
            }
            else
            { frmSelDate.Left = Cursor.Position.X - btnMouseX; }
            frmSelDate.Show();
        }
        private void btnSelectDate_MouseDown(object sender, MouseEventArgs e)
        {
            btnMouseX = e.X;
            btnMouseY = e.Y;
        }
        #endregion

        #region functions
        /// <summary>
        /// Only the getter is overridden, so reads return the year box's font while writes still go
        /// to the base control and raise FontChanged.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return yy.Font;
            }
        }
        private bool isFirstTime = true;
        /// <summary>
        /// Remembers the enabled background colour, so re-enabling the control restores it after
        /// the grey used while disabled.
        /// </summary>
        private Color enabledColor = Color.White;
        private void FaDate_EnabledChanged(object sender, EventArgs e)
        {
            btnSelectDate.Enabled = this.Enabled;
            dd.Enabled = this.Enabled;
            mm.Enabled = this.Enabled;
            yy.Enabled = this.Enabled;
            if (this.Enabled)
            {
                this.BackColor = enabledColor;
                btnSelectDate.BackColor = enabledColor;
                dd.BackColor = enabledColor;
                mm.BackColor = enabledColor;
                yy.BackColor = enabledColor;
                label1.BackColor = enabledColor;
                label2.BackColor = enabledColor;
            }
            else
            {
                // Assigning this.BackColor raises FaDate_BackColorChanged, which returns early
                // while the control is disabled. That keeps the grey from being stored in
                // enabledColor.
                this.BackColor = Color.FromArgb(235, 235, 235);
                btnSelectDate.BackColor = this.BackColor;
                dd.BackColor = this.BackColor;
                mm.BackColor = this.BackColor;
                yy.BackColor = this.BackColor;
                label1.BackColor = this.BackColor;
                label2.BackColor = this.BackColor;
            }
        }
        /// <summary>
        /// Copies the new background to every child control and records it as the colour to
        /// restore. It does nothing while disabled, as explained in FaDate_EnabledChanged.
        /// </summary>
        private void FaDate_BackColorChanged(object sender, EventArgs e)
        {
            if (!this.Enabled)
                return;
            btnSelectDate.BackColor = this.BackColor;
            dd.BackColor = this.BackColor;
            mm.BackColor = this.BackColor;
            yy.BackColor = this.BackColor;
            label1.BackColor = this.BackColor;
            label2.BackColor = this.BackColor;
            enabledColor = this.BackColor;
        }
        /// <summary>
        /// Accepts "yyyy/mm/dd" (10 characters) or "yy/mm/dd" (8 characters), read at fixed
        /// positions. The separator characters are never checked. The day is checked only against
        /// 1–31, not against the month's real length. Any parse failure is rethrown as the same
        /// general exception.
        /// </summary>
        public void SetDate(string date)
        {
            if (date.Length != 8 && date.Length != 10)
                throw new Exception("تاريخ نامعتبر است");
            int iYear, mm, dd;
            try
            {
                if (date.Length == 10)
                {
                    iYear = Convert.ToInt32(date.Substring(0, 4));
                    mm = Convert.ToInt32(date.Substring(5, 2));
                    dd = Convert.ToInt32(date.Substring(8, 2));
                }
                else
                {
                    iYear = Convert.ToInt32(date.Substring(0, 2));
                    mm = Convert.ToInt32(date.Substring(3, 2));
                    dd = Convert.ToInt32(date.Substring(6, 2));
                }
            }
            catch
            {
                throw new Exception("تاريخ نامعتبر است");
            }

            if (mm <= 0 || mm > 12)
                throw new Exception("تاريخ نامعتبر است");
            if (dd <= 0 || dd > 31)
                throw new Exception("تاريخ نامعتبر است");
            // Suppresses focus jumps while the boxes are written. DateChanged is still raised once
            // for each box that changes. For example, "1402/7/5" fails to parse because of the
            // fixed offsets, whereas "1402/07/05" fills the boxes with 1402, 07 and 05.
            isFirstTime = true;
            yy.Text = iYear.ToString();
            if (mm < 10)
                this.mm.Text = "0" + mm.ToString();
            else
                this.mm.Text = mm.ToString();
            if (dd < 10)
                this.dd.Text = "0" + dd.ToString();
            else
                this.dd.Text = dd.ToString();
            isFirstTime = false;
        }
        public void SetDate(long date)
        {
            // Allows only 6-digit or 8-digit values: the check rejects 99999 and below, 100000000
            // and above, and every 7-digit value. For example, 14020715 becomes "1402/07/15" and
            // 990715 becomes "99/07/15", and both are passed to the string overload.
            if (date <= 99999 || date >= 100000000 || (date > 999999 && date <= 9999999))
                throw new Exception("تاريخ نامعتبر است");

            string sDate = date.ToString();
            if (sDate.Length == 6)
            {
                sDate = sDate.Substring(0, 2) + "/" + sDate.Substring(2, 2) + "/" + sDate.Substring(4, 2);
            }
            else
            {
                sDate = sDate.Substring(0, 4) + "/" + sDate.Substring(4, 2) + "/" + sDate.Substring(6, 2);
            }
            SetDate(sDate);
        }
        public void SetDate(DateTime date)
        {
            SetDate(DateTimeManager.GetDateLong(date));
        }

        public DateTime GetDate()
        {
            if (!IsValidDate())
                return DateTime.MinValue;
            return DateTimeManager.GetDate(GetDateLong());
        }

        /// <summary>
        /// True only when all three boxes are blank after trimming. A partly filled date is neither
        /// empty nor valid.
        /// </summary>
        public bool IsEmpty()
        {
            if (yy.Text.Trim().Equals("") && mm.Text.Trim().Equals("") && dd.Text.Trim().Equals(""))
                return true;
            else
                return false;
        }
        public bool IsValidDate()
        {
            try
            {
                int i = Convert.ToInt32(yy.Text.Trim());
                i = Convert.ToInt32(mm.Text.Trim());
                i = Convert.ToInt32(dd.Text.Trim());
            }
            catch
            {
                return false;
            }
            int iYear = Convert.ToInt32(yy.Text.Trim());
            int iMonth = Convert.ToInt32(mm.Text.Trim());
            int iDay = Convert.ToInt32(dd.Text.Trim());
            // A year is accepted only with two digits (10–99) or four digits (1000–9999). Years
            // 0–9, three-digit years and negative years are rejected. The day limit comes from
            // DateTimeManager.GetMonthDays for the given year and month.
            if (iYear <= 9 || iYear > 9999 || (iYear >= 100 && iYear <= 999))
                return false;
            if (iMonth <= 0 || iMonth > 12)
                return false;
            if (iDay <= 0 || iDay > DateTimeManager.GetMonthDays(iYear, iMonth))
                return false;
            return true;
        }

        /// <summary>
        /// Normalises short input. For example, a year of "02" becomes "1302", and a month or day
        /// of "7" becomes "07". Like SetDate, it sets isFirstTime so these writes don't move focus.
        /// </summary>
        public void repairTexts()
        {
            isFirstTime = true;
            if (yy.Text.Trim().Length == 2)
                yy.Text = "13" + yy.Text.Trim();
            if (mm.Text.Trim().Length == 1)
                mm.Text = "0" + mm.Text.Trim();
            if (dd.Text.Trim().Length == 1)
                dd.Text = "0" + dd.Text.Trim();
            isFirstTime = false;
        }

        /// <summary>
        /// Builds the date as digits, with the month and day zero-padded. For example, the boxes
        /// "1402", "7" and "5" give 14020705. A two-digit year gives six digits, so "99" gives
        /// 990705. Returns -1 when the date is invalid.
        /// </summary>
        public long GetDateLong()
        {
            if (!IsValidDate())
                return -1;
            int iYear = Convert.ToInt32(yy.Text.Trim());
            int iMonth = Convert.ToInt32(mm.Text.Trim());
            int iDay = Convert.ToInt32(dd.Text.Trim());
            string sDate = iYear.ToString();
            if (iMonth < 10)
                sDate += "0" + iMonth.ToString();
            else
                sDate += iMonth.ToString();
            if (iDay < 10)
                sDate += "0" + iDay.ToString();
            else
                sDate += iDay.ToString();
            return Convert.ToInt64(sDate);
        }
        /// <summary>
        /// Joins the raw box texts without padding, so the boxes "1402", "7" and "5" give
        /// "1402/7/5". This output is not always accepted by SetDate(string), and an invalid date
        /// yields the string "-1".
        /// </summary>
        public string GetDateString()
        {
            if (!IsValidDate())
                return "-1";
            return yy.Text + "/" + mm.Text + "/" + dd.Text;
        }

        private void dd_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 37 and 39 are the left and right arrow keys. Focus moves to the next
            // control only when the caret is already at the matching edge of the text. Across the
            // four key handlers, the arrows cycle through yy, mm, dd and the button.
            if (e.KeyValue == 37)
            {
                if (dd.SelectionStart == 0)
                {
                    mm.Focus();
                }
            }
            else if (e.KeyValue == 39)
            {
                if (dd.SelectionStart == dd.Text.Trim().Length)
                    btnSelectDate.Focus();
            }
        }

        private void mm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 37)
            {
                if (mm.SelectionStart == 0)
                {
                    yy.Focus();
                }
            }
            else if (e.KeyValue == 39)
            {
                if (mm.SelectionStart == mm.Text.Trim().Length)
                    dd.Focus();
            }
        }

        private void yy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 37)
            {
                if (yy.SelectionStart == 0)
                {
                    btnSelectDate.Focus();
                }
            }
            else if (e.KeyValue == 39)
            {
                if (yy.SelectionStart == yy.Text.Trim().Length)
                    mm.Focus();
            }
        }

        private void btnSelectDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 37)
            {
                dd.Focus();
            }
            else if (e.KeyValue == 39)
            {
                yy.Focus();
            }
        }

        /// <summary>
        /// Selecting all the text on entry means typing replaces the whole value instead of
        /// appending to it. The mm and dd Enter handlers do the same.
        /// </summary>
        private void yy_Enter(object sender, EventArgs e)
        {
            yy.SelectionStart = 0;
            yy.SelectionLength = yy.Text.Length;
        }

        private void mm_Enter(object sender, EventArgs e)
        {
            mm.SelectionStart = 0;
            mm.SelectionLength = mm.Text.Length;
        }

        private void dd_Enter(object sender, EventArgs e)
        {
            dd.SelectionStart = 0;
            dd.SelectionLength = dd.Text.Length;
        }

        private void yy_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // DateChanged fires on every keystroke, including incomplete dates, so subscribers
                // should check IsValidDate. Any exception from this call, including the one raised
                // when no handler is attached, is swallowed.
                dateChangedCompletedEvent(this, e);
            }
            catch { }
            if (isFirstTime)
                return;
            // Once four year digits are typed, focus moves on to the month box.
            if (yy.Text.Trim().Length == 4)
                mm.Focus();
        }

        private void dd_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dateChangedCompletedEvent(this, e);
            }
            catch { }
            if (isFirstTime)
                return;
            // This jump applies only when a day is typed before any month. In that case, focus
            // goes to the empty month box once the day has two characters.
            if (!dd.Text.Trim().Equals("") && mm.Text.Trim().Equals(""))
            {
                if (dd.Text.Trim().Length == 2)
                    mm.Focus();
            }
        }

        private void mm_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dateChangedCompletedEvent(this, e);
            }
            catch { }
            if (isFirstTime)
                return;
            if (mm.Text.Trim().Length == 2)
            {
                // After two month digits, focus goes to the day box, unless the day is already
                // filled and the year is still empty, in which case it goes to the year box.
                if (dd.Text.Trim().Equals("") || !yy.Text.Trim().Equals(""))
                    dd.Focus();
                else
                    yy.Focus();
            }
        }

        private void FaDate_Load(object sender, EventArgs e)
        {
            yy.Focus();
        }
        private void FaDate_FontChanged(object sender, EventArgs e)
        {
            // Any font change is replaced with a fixed font, and the height is pinned to 23. The font
            // is set only when it differs, so setting it does not raise this handler again.
            Font fixedFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            if (!fixedFont.Equals(base.Font))
                this.Font = fixedFont;
            // The control's height is held at 23 here and on every resize, so only its width can
            // change.
            this.Height = 23;
        }
        private void FaDate_Resize(object sender, EventArgs e)
        {
            this.Height = 23;
        }
        #endregion

        private void FaDate_Enter(object sender, EventArgs e)
        {
            yy.Focus();
        }

        private void FaDate_RightToLeftChanged(object sender, EventArgs e)
        {
            // Any change to RightToLeft is overridden, so the control always lays out its boxes
            // right to left.
            this.RightToLeft = RightToLeft.Yes;
        }

        private void FaDate_KeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
