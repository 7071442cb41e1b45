/*
 * A popup date picker: the year text box, the month combo and a 6x7 day grid together hold one
 * date, which GetDate packs as a yyyymmdd long and SetParentDate pushes to the owning FaDate.
 * SetDate fills the controls from such a long, and each year or month edit redraws the grid
 * through ShowDays, re-highlights currentDay through SelectDay, then pushes the new date to the
 * parent. Two flags stop programmatic changes from looping back: isFirstTime2 mutes the year and
 * month handlers while SetDate writes both, and isFirstTime mutes the grid's selection handler
 * while SelectDay moves the selection. Picking a day, pressing OK or the form losing focus hides
 * the form rather than closing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System
{
    public class frmSelectDate : Form
    {
        /// <summary>
        /// Day of month that GetDate packs; GetDate lowers it to the month's length, so it can drop
        /// but never rise on its own.
        /// </summary>
        private int currentDay = 1;
        /// <summary>
        /// Fallback written back into the year box whenever its text fails to parse as an integer.
        /// </summary>
        private int currentYear = 1300;
        /// <summary>
        /// Starts true, so the year and month handlers do nothing until the first SetDate clears
        /// it.
        /// </summary>
        private bool isFirstTime2 = true;

        public frmSelectDate(FaDate myParent)
        {
            InitializeComponent();
            this.myParent = myParent;
            // Six rows of seven cells hold the 42 slots ShowDays fills; a 31-day month starting in
            // the last column needs 37 of them.
            this.dgv1.Rows.Add(6);
            for (int i = 1; i <= 6; i++)
            {
                DataGridViewRow dataGridViewRow = this.dgv1.Rows[i - 1];
                for (int j = 1; j <= 7; j++)
                {
                    dataGridViewRow.Cells[j - 1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }

        /// <summary>
        /// Builds the date as digits: year text, two-digit month, two-digit day, so year 1402,
        /// combo index 2 and day 7 give "14020307", returned as 14020307.
        /// </summary>
        public long GetDate()
        {
            try
            {
                Convert.ToInt32(this.yy.Text.Trim());
            }
            catch
            {
                this.yy.Text = this.currentYear.ToString();
            }
            int num = Convert.ToInt32(this.yy.Text.Trim());
            // A year outside 1000..9999 yields -1, which every caller treats as "no valid date"
            // and stops on.
            if (((num > 9999) || (num < 0x3e8)))
            {
                return -1L;
            }
            string text = this.yy.Text.Trim();
            // The combo index is zero-based while the packed month is 1..12.
            int num2 = (this.cmb.SelectedIndex + 1);
            if ((num2 < 10))
            {
                text = (((text + "0") + num2.ToString()));
            }
            else
            {
                text += num2.ToString();
            }
            // A day past the end of the shown month, such as 31 after switching to a 30-day
            // month, becomes the month's last day.
            this.currentDay = Math.Min(this.currentDay, DateTimeManager.GetMonthDays(num, num2));
            if ((this.currentDay < 10))
            {
                text = (((text + "0") + this.currentDay.ToString()));
            }
            else
            {
                text += this.currentDay.ToString();
            }
            return Convert.ToInt64(text);
        }
        /// <summary>
        /// Expects an eight-digit yyyymmdd value; zero or negative means today. A shorter positive
        /// value makes the Substring calls throw.
        /// </summary>
        public void SetDate(long date)
        {
            if ((date <= 0L))
            {
                date = DateTimeManager.GetNowDateLong();
            }
            int num = Convert.ToInt32(date.ToString().Substring(0, 4));
            int num2 = Convert.ToInt32(date.ToString().Substring(4, 2));
            int day = Convert.ToInt32(date.ToString().Substring(6, 2));
            // Muting the handlers here keeps the month and year writes from each redrawing the
            // grid and pushing a half-set date to the parent.
            this.isFirstTime2 = true;
            // An out-of-range month leaves the combo on its previous month.
            if (((num2 >= 1) && (num2 <= 12)))
            {
                this.cmb.SelectedIndex = (num2 - 1);
            }
            this.yy.Text = num.ToString();
            this.isFirstTime2 = false;
            this.currentDay = day;
            this.currentYear = num;
            if (!this.ShowDays())
            {
                return;
            }
            // ShowDays has already clamped currentDay through GetDate, so a day 31 carried into a
            // 30-day month highlights 30.
            this.SelectDay(this.currentDay);
        }
        /// <summary>
        /// Takes year and month from the controls, giving the grid column (0..6) where day 1 goes.
        /// </summary>
        private int GetFirstDayIndex(int year, int month)
        {
            return DateTimeManager.GetMonthFirstDay(Convert.ToInt32(this.yy.Text.Trim()), (this.cmb.SelectedIndex + 1));
        }
        /// <summary>
        /// Returns false without touching the grid when the year box is empty or the year is out of
        /// range.
        /// </summary>
        private bool ShowDays()
        {
            if (this.yy.Text.Trim().Equals(""))
            {
                return false;
            }
            if ((this.GetDate() <= 0L))
            {
                return false;
            }
            int firstDayIndex = this.GetFirstDayIndex(Convert.ToInt32(this.yy.Text.Trim()), (this.cmb.SelectedIndex + 1));
            string str = "";
            int monthDays = DateTimeManager.GetMonthDays(Convert.ToInt32(this.yy.Text.Trim()), (this.cmb.SelectedIndex + 1));
            for (int i = 1; i <= 6; i++)
            {
                DataGridViewRow dataGridViewRow = this.dgv1.Rows[i - 1];
                for (int j = 1; j <= 7; j++)
                {
                    // Numbering starts only in the first row at the first-day column; before that
                    // cells stay blank.
                    if (((i == 1) && str.Equals("") && ((j - 1) == firstDayIndex)))
                    {
                        str = "0";
                    }
                    if (!str.Equals(""))
                    {
                        str = (Convert.ToInt32(str) + 1).ToString();
                        // Past the month's last day the counter empties, and since it restarts
                        // only in row 1, every later cell stays blank. Example: first-day column 3
                        // and 31 days put 31 in row 5, column 5, with the rest blank.
                        if ((Convert.ToInt32(str) > monthDays))
                        {
                            str = "";
                        }
                    }
                    dataGridViewRow.Cells[j - 1].Value = str;
                }
            }
            return true;
        }
        private void frmSelectDate_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// Clears every cell's highlight, then selects the one cell whose text equals dd; if no
        /// cell matches, nothing stays selected.
        /// </summary>
        private void SelectDay(int dd)
        {
            for (int i = 1; i <= 6; i++)
            {
                DataGridViewRow dataGridViewRow = this.dgv1.Rows[i - 1];
                for (int j = 1; j <= 7; j++)
                {
                    dataGridViewRow.Cells[j - 1].Style.BackColor = Color.White;
                    // Raising isFirstTime around each Selected change keeps dgv1_SelectionChanged
                    // from treating it as a user pick, which would change currentDay and hide the
                    // form.
                    this.isFirstTime = true;
                    dataGridViewRow.Cells[j - 1].Selected = false;
                    this.isFirstTime = false;
                    if (((dataGridViewRow.Cells[j - 1].Value != null) && dataGridViewRow.Cells[j - 1].Value.ToString().Equals(dd.ToString())))
                    {
                        this.isFirstTime = true;
                        dataGridViewRow.Cells[j - 1].Selected = true;
                        this.isFirstTime = false;
                    }
                }
            }
        }
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isFirstTime2)
            {
                return;
            }
            if (!this.ShowDays())
            {
                return;
            }
            this.SelectDay(this.currentDay);
            this.SetParentDate();
        }

        /// <summary>
        /// Header clicks (index -1) and blank cells are ignored; otherwise the date built from
        /// currentDay goes to the parent, whose day box gets its whole text selected and focus
        /// before the picker hides.
        /// </summary>
        private void dgv1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex == -1))
            {
                return;
            }
            if ((e.ColumnIndex == -1))
            {
                return;
            }
            if ((this.dgv1.CurrentCell.Value == null))
            {
                return;
            }
            if (this.dgv1.CurrentCell.Value.ToString().Equals(""))
            {
                return;
            }
            if ((this.GetDate() <= 0L))
            {
                return;
            }
            this.SetParentDate();
            this.myParent.dd.SelectionStart = 0;
            FaDate faDate = this.myParent;
            faDate.dd.SelectionLength = faDate.dd.Text.Length;
            this.myParent.dd.Focus();
            this.Hide();
        }
        private void dgv1_CurrentCellChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A user pick of a numbered cell becomes the new day, goes to the parent and hides the
        /// form; the final SelectDay moves the highlight back to currentDay, so picking a blank
        /// cell leaves the shown day unchanged.
        /// </summary>
        private void dgv1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.isFirstTime)
            {
                return;
            }
            if (((this.dgv1.CurrentCell.Value != null) && !this.dgv1.CurrentCell.Value.ToString().Equals("")))
            {
                this.currentDay = Convert.ToInt32(this.dgv1.CurrentCell.Value.ToString());
                this.SetParentDate();
                this.Hide();
            }
            this.SelectDay(this.currentDay);
        }
        private void SetParentDate()
        {
            if ((this.GetDate() <= 0L))
            {
                return;
            }
            this.myParent.SetDate(this.GetDate());
        }
        /// <summary>
        /// Non-numeric text is replaced by currentYear, which raises this handler again with
        /// parseable text; a parsed but out-of-range year is still stored while the grid keeps its
        /// old days.
        /// </summary>
        private void yy_TextChanged(object sender, EventArgs e)
        {
            if (this.isFirstTime2)
            {
                return;
            }
            try
            {
                Convert.ToInt32(this.yy.Text.Trim());
            }
            catch
            {
                this.yy.Text = this.currentYear.ToString();
                return;
            }
            int num = Convert.ToInt32(this.yy.Text.Trim());
            this.currentYear = num;
            if (!this.ShowDays())
            {
                return;
            }
            this.SelectDay(this.currentDay);
            this.SetParentDate();
        }
        /// <summary>
        /// Setting the text raises yy_TextChanged, which redraws and pushes the date; unparseable
        /// text is left as is by the empty catch.
        /// </summary>
        private void btnIncrease_Click(object sender, EventArgs e)
        {
            try
            {
                if ((Convert.ToInt32(this.yy.Text.Trim()) >= 9999))
                {
                    return;
                }
                this.yy.Text = Convert.ToString((Convert.ToInt32(this.yy.Text.Trim()) + 1));
            }
            catch
            {
            }
        }
        private void btnDecrease_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops at 1000, the lowest year GetDate accepts.
                if ((Convert.ToInt32(this.yy.Text.Trim()) <= 0x3e8))
                {
                    return;
                }
                this.yy.Text = Convert.ToString((Convert.ToInt32(this.yy.Text.Trim()) - 1));
            }
            catch
            {
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            if ((this.GetDate() <= 0L))
            {
                return;
            }
            this.SetParentDate();
            this.Hide();
        }
        /// <summary>
        /// Refreshes the today label on each activation.
        /// </summary>
        private void frmSelectDate_Activated(object sender, EventArgs e)
        {
            this.label1.Text = ("امروز : " + DateTimeManager.ChangeDate(DateTimeManager.GetNowDateLong()));
        }
        /// <summary>
        /// Jumps the picker to today's date and passes it to the parent.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.SetDate(DateTimeManager.GetNowDateLong());
            this.SetParentDate();
        }
        private void label1_MouseEnter(object sender, EventArgs e)
        {
            this.label1.ForeColor = Color.Red;
        }
        private void label1_MouseLeave(object sender, EventArgs e)
        {
            this.label1.ForeColor = Color.Blue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds seven fixed-width weekday columns in a read-only, single-cell-select grid without
        /// scroll bars, in a fixed-size form laid out right to left; the handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            this.btnOk = new Button();
            this.dgv1 = new DataGridView();
            this.d0 = new DataGridViewTextBoxColumn();
            this.d1 = new DataGridViewTextBoxColumn();
            this.d2 = new DataGridViewTextBoxColumn();
            this.d3 = new DataGridViewTextBoxColumn();
            this.d4 = new DataGridViewTextBoxColumn();
            this.d5 = new DataGridViewTextBoxColumn();
            this.d6 = new DataGridViewTextBoxColumn();
            this.cmb = new ComboBox();
            this.yy = new TextBox();
            this.btnDecrease = new Button();
            this.btnIncrease = new Button();
            this.label1 = new Label();
            ((ISupportInitialize)(this.dgv1)).BeginInit();
            base.SuspendLayout();
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 178);
            this.btnOk.Location = new Point(0x85, 0xc1);
            this.btnOk.Margin = new Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x35, 0x1a);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "تائيد";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.AllowUserToResizeColumns = false;
            this.dgv1.AllowUserToResizeRows = false;
            this.dgv1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Highlight;
            style.Font = new Font("Tahoma", 6F, FontStyle.Regular, GraphicsUnit.Point, 178);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dgv1.ColumnHeadersDefaultCellStyle = style;
            this.dgv1.ColumnHeadersHeight = 20;
            this.dgv1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv1.Columns.AddRange(new DataGridViewColumn[] { this.d0, this.d1, this.d2, this.d3, this.d4, this.d5, this.d6 });
            this.dgv1.Cursor = Cursors.Hand;
            this.dgv1.Location = new Point(9, 0x22);
            this.dgv1.Margin = new Padding(2);
            this.dgv1.MultiSelect = false;
            this.dgv1.Name = "dgv1";
            this.dgv1.ReadOnly = true;
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 178);
            this.dgv1.RowTemplate.Height = 20;
            this.dgv1.ScrollBars = ScrollBars.None;
            this.dgv1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgv1.Size = new Size(0xb1, 0x9b);
            this.dgv1.TabIndex = 5;
            this.dgv1.CurrentCellChanged += new EventHandler(this.dgv1_CurrentCellChanged);
            this.dgv1.SelectionChanged += new EventHandler(this.dgv1_SelectionChanged);
            this.dgv1.CellContentClick += new DataGridViewCellEventHandler(this.dgv1_CellContentClick);
            this.d0.HeaderText = "ش";
            this.d0.Name = "d0";
            this.d0.ReadOnly = true;
            this.d0.Resizable = DataGridViewTriState.False;
            this.d0.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d0.Width = 0x19;
            this.d1.HeaderText = "ي";
            this.d1.Name = "d1";
            this.d1.ReadOnly = true;
            this.d1.Resizable = DataGridViewTriState.False;
            this.d1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d1.Width = 0x19;
            this.d2.HeaderText = "د";
            this.d2.Name = "d2";
            this.d2.ReadOnly = true;
            this.d2.Resizable = DataGridViewTriState.False;
            this.d2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d2.Width = 0x19;
            this.d3.HeaderText = "س";
            this.d3.Name = "d3";
            this.d3.ReadOnly = true;
            this.d3.Resizable = DataGridViewTriState.False;
            this.d3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d3.Width = 0x19;
            this.d4.HeaderText = "چ";
            this.d4.Name = "d4";
            this.d4.ReadOnly = true;
            this.d4.Resizable = DataGridViewTriState.False;
            this.d4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d4.Width = 0x19;
            this.d5.HeaderText = "پ";
            this.d5.Name = "d5";
            this.d5.ReadOnly = true;
            this.d5.Resizable = DataGridViewTriState.False;
            this.d5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d5.Width = 0x19;
            this.d6.HeaderText = "ج";
            this.d6.Name = "d6";
            this.d6.ReadOnly = true;
            this.d6.Resizable = DataGridViewTriState.False;
            this.d6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.d6.Width = 0x19;
            this.cmb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 178);
            this.cmb.FormattingEnabled = true;
            this.cmb.Items.AddRange(new object[] { "فروردين", "ارديبهشت", "خرداد", "تير", "مرداد", "شهريور", "مهر", "آبان", "آذر", "دي", "بهمن", "اسفند" });
            this.cmb.Location = new Point(0x67, 6);
            this.cmb.Name = "cmb";
            this.cmb.Size = new Size(0x53, 0x15);
            this.cmb.TabIndex = 1;
            this.cmb.SelectedIndexChanged += new EventHandler(this.cmb_SelectedIndexChanged);
            this.yy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.yy.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 178);
            this.yy.Location = new Point(0x1a, 5);
            this.yy.MaxLength = 4;
            this.yy.Name = "yy";
            this.yy.Size = new Size(0x37, 0x17);
            this.yy.TabIndex = 3;
            this.yy.TextAlign = HorizontalAlignment.Center;
            this.yy.TextChanged += new EventHandler(this.yy_TextChanged);
            this.btnDecrease.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDecrease.Location = new Point(8, 5);
            this.btnDecrease.Margin = new Padding(0);
            this.btnDecrease.Name = "btnDecrease";
            this.btnDecrease.Size = new Size(0x11, 0x17);
            this.btnDecrease.TabIndex = 4;
            this.btnDecrease.Text = ">";
            this.btnDecrease.UseVisualStyleBackColor = true;
            this.btnDecrease.Click += new EventHandler(this.btnDecrease_Click);
            this.btnIncrease.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnIncrease.Location = new Point(0x53, 5);
            this.btnIncrease.Margin = new Padding(0);
            this.btnIncrease.Name = "btnIncrease";
            this.btnIncrease.Size = new Size(0x11, 0x17);
            this.btnIncrease.TabIndex = 2;
            this.btnIncrease.Text = "<";
            this.btnIncrease.UseVisualStyleBackColor = true;
            this.btnIncrease.Click += new EventHandler(this.btnIncrease_Click);
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label1.Cursor = Cursors.Hand;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 178);
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(12, 0xc5);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x74, 0x12);
            this.label1.TabIndex = 7;
            this.label1.Text = "-";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.MouseLeave += new EventHandler(this.label1_MouseLeave);
            this.label1.Click += new EventHandler(this.label1_Click);
            this.label1.MouseEnter += new EventHandler(this.label1_MouseEnter);
            base.AutoScaleDimensions = new SizeF(4F, 10F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            base.ClientSize = new Size(0xc6, 0xdf);
            base.ControlBox = false;
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnIncrease);
            base.Controls.Add(this.btnDecrease);
            base.Controls.Add(this.yy);
            base.Controls.Add(this.cmb);
            base.Controls.Add(this.dgv1);
            base.Controls.Add(this.btnOk);
            this.Font = new Font("Tahoma", 6F, FontStyle.Regular, GraphicsUnit.Point, 178);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Margin = new Padding(2);
            this.MaximumSize = new Size(200, 0xe1);
            this.MinimumSize = new Size(200, 0xe1);
            base.Name = "frmSelectDate";
            this.RightToLeft = RightToLeft.Yes;
            base.Deactivate += new EventHandler(this.frmSelectDate_Deactivate);
            base.Activated += new EventHandler(this.frmSelectDate_Activated);
            ((ISupportInitialize)(this.dgv1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;
        private Button btnOk;
        private DataGridView dgv1;
        private DataGridViewTextBoxColumn d0;
        private DataGridViewTextBoxColumn d1;
        private DataGridViewTextBoxColumn d2;
        private DataGridViewTextBoxColumn d3;
        private DataGridViewTextBoxColumn d4;
        private DataGridViewTextBoxColumn d5;
        private DataGridViewTextBoxColumn d6;
        private ComboBox cmb;
        /// <summary>
        /// Holds the year as text; parsed afresh on each use.
        /// </summary>
        private TextBox yy;
        private Button btnDecrease;
        private Button btnIncrease;
        private Label label1;
        /// <summary>
        /// Owning control that receives each chosen date through SetDate and whose dd box gets
        /// focus after a grid click.
        /// </summary>
        private FaDate myParent;

        /// <summary>
        /// Set by SelectDay around programmatic selection so dgv1_SelectionChanged skips those
        /// changes.
        /// </summary>
        public bool isFirstTime;

    }
}
