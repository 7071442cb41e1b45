/*
 * Builds, in code, a small dialog for a report's arguments: an optional item combo, optional start
 * and end dates stacked from the top, and a print button. Callers read cmbItem, startDate and
 * endDate only after ShowDialog and only when winState equals NEXT_STATE. Controls for rows that
 * were not asked for stay null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace accounting.report
{
    /// <summary>
    /// فرم کوچک دريافت آرگومانهاي گزارشهاي حسابداري: يک مورد از فهرست (حساب، چک يا جلسه) و بازه تاريخ.
    /// winState پس از تائيد NEXT_STATE مي شود
    /// </summary>
    public class frmReportArguments : Form
    {
        /// <summary>
        /// Stays CANCEL_STATE unless btnOk_Click accepts the input.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        public Combo.Combo cmbItem;
        public System.FaDate startDate;
        public System.FaDate endDate;
        public Button btnOk;
        /// <summary>
        /// Vertical position of the next row. AddRow moves it down by 32, and the button position
        /// and form height depend on its final value.
        /// </summary>
        private int rowTop = 12;

        /// <param name="itemTitle">عنوان فهرست؛ null يعني بدون فهرست</param>
        public frmReportArguments(string title, string itemTitle, bool hasStartDate, bool hasEndDate)
        {
            if (itemTitle != null)
            {
                cmbItem = new Combo.Combo();
                cmbItem.btnEditVisible = false;
                AddRow(itemTitle, cmbItem, 300);
            }
            long fiscalYearId = SchoolAccounting.Properties.Settings.Default.currentFiscalYearId;
            if (hasStartDate)
            {
                startDate = new System.FaDate();
                AddRow("از تاريخ", startDate, 0);
                // The start date defaults to the first day of the current fiscal year.
                startDate.SetDate(AccountingEngin.FiscalYears.getFiscalYearStartDate(fiscalYearId));
            }
            if (hasEndDate)
            {
                endDate = new System.FaDate();
                AddRow("تا تاريخ", endDate, 0);
                // The end date defaults to the smaller of today and the fiscal-year end, compared
                // as long values.
                endDate.SetDate(Math.Min(DateTimeManager.GetNowDateLong(), AccountingEngin.FiscalYears.getFiscalYearEndDate(fiscalYearId)));
            }
            btnOk = new Button();
            btnOk.Text = "چاپ";
            btnOk.Location = new Point(20, rowTop + 8);
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.Add(btnOk);

            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.RightToLeft = RightToLeft.Yes;
            // For example, with a combo and two dates rowTop ends at 12 + 3 × 32 = 108, the button
            // sits at y 116, and the client height is 152.
            this.ClientSize = new Size(430, rowTop + 44);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = title;
            this.Name = "frmReportArguments";
            this.AcceptButton = btnOk;
            this.KeyPreview = true;
            this.KeyDown += delegate(object sender, KeyEventArgs e) { frmInterface.HandleKeyDown(this, sender, e); };
        }

        private void AddRow(string text, Control ctrl, int width)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.Location = new Point(330, rowTop + 4);
            lbl.Size = new Size(90, 20);
            // Controls end at x 320, left of their label. A width of 0 keeps the control's own
            // width.
            ctrl.Location = new Point(320 - (width > 0 ? width : ctrl.Width), rowTop);
            if (width > 0) ctrl.Width = width;
            this.Controls.Add(lbl);
            this.Controls.Add(ctrl);
            rowTop += 32;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Checks run in order — item chosen, dates valid, start not after end — and the dialog
            // stays open on the first failure.
            if (cmbItem != null && !cmbItem.isSelected())
            {
                FarsiMSGBox.Show("لطفا يک مورد را از فهرست انتخاب نمائيد");
                return;
            }
            if ((startDate != null && !startDate.IsValidDate()) || (endDate != null && !endDate.IsValidDate()))
            {
                FarsiMSGBox.Show("تاريخ وارد شده معتبر نمي باشد");
                return;
            }
            if (startDate != null && endDate != null && startDate.GetDateLong() > endDate.GetDateLong())
            {
                FarsiMSGBox.Show("تاريخ شروع بايد قبل از تاريخ پايان باشد");
                return;
            }
            winState = vars.NEXT_STATE;
            this.Close();
        }
    }
}
