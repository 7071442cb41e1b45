/*
 * Lists logged events in a grid, filtered by date range, operation and record number, and lets the
 * user clear the whole log. The constructor builds a filter panel, the grid and a clear button,
 * and hooks one handler to both the show button and the form's Load event, so the list fills when
 * the form opens. btnShow_Click builds a parameterised condition, asks EventsLogManager.getEvents
 * for the matching events and adds one row each, with date, time and operation turned into display
 * text. OperationTitle names the operations both for the combo entries and for the grid's
 * operation column. With KeyPreview on, key presses go to frmInterface.HandleKeyDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// مشاهده وقايع ثبت شده در جدول EventsLog، با فيلتر بازه تاريخ، نوع عمليات و شماره رکورد؛ پاک کردن همه وقايع
    /// فقط وقتي EventsLogManager.IsDeleteAble باشد
    /// </summary>
    public class frmShowEvents : Form
    {
        private System.FaDate fromDate;
        private System.FaDate toDate;
        private Combo.Combo cmbOperation;
        private NumberBox txtPkId;
        private Button btnShow;
        private Button btnClear;
        private DataGridView dgvEvents;

        public frmShowEvents()
        {
            Panel pnlFilter = new Panel();
            pnlFilter.Dock = DockStyle.Top;
            pnlFilter.Height = 40;
            fromDate = new System.FaDate();
            toDate = new System.FaDate();
            cmbOperation = new Combo.Combo();
            cmbOperation.btnEditVisible = false;
            // Value 0 stands for every operation; btnShow_Click filters by operation only for
            // values above zero.
            cmbOperation.Add("همه عمليات ها", 0, "0");
            // Only these seven operations are offered, each keyed by its enum number.
            foreach (EventLogOperation op in new EventLogOperation[] { EventLogOperation.Create, EventLogOperation.Edit,
                EventLogOperation.Delete, EventLogOperation.Print, EventLogOperation.Sort, EventLogOperation.SendRecieve, EventLogOperation.View })
                cmbOperation.Add(OperationTitle(op), (long)op, ((int)op).ToString());
            cmbOperation.selectedValue = 0;
            txtPkId = new NumberBox();
            txtPkId.UseAsCurrency = false;
            btnShow = new Button();
            btnShow.Text = "نمايش";
            btnShow.Click += new EventHandler(btnShow_Click);
            btnClear = new Button();
            btnClear.Text = "پاک کردن همه";
            // Read once here, so a later change to IsDeleteAble does not reach a form that is
            // already open.
            btnClear.Enabled = EventsLogManager.IsDeleteAble;
            btnClear.Click += new EventHandler(btnClear_Click);
            AddFilter(pnlFilter, new Label(), "از تاريخ", 740, 50);
            // Width 0 keeps the control's own size, so the date boxes keep their default width.
            AddFilter(pnlFilter, fromDate, null, 585, 0);
            AddFilter(pnlFilter, new Label(), "تا تاريخ", 530, 50);
            AddFilter(pnlFilter, toDate, null, 375, 0);
            AddFilter(pnlFilter, cmbOperation, null, 250, 120);
            AddFilter(pnlFilter, new Label(), "شماره رکورد", 175, 70);
            AddFilter(pnlFilter, txtPkId, null, 100, 70);
            AddFilter(pnlFilter, btnShow, null, 10, 80);
            // Docking instead of placing stretches the clear button along the bottom of the form.
            btnClear.Dock = DockStyle.Bottom;

            dgvEvents = new DataGridView();
            dgvEvents.Dock = DockStyle.Fill;
            dgvEvents.ReadOnly = true;
            dgvEvents.AllowUserToAddRows = false;
            dgvEvents.RowHeadersVisible = false;
            dgvEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEvents.Columns.Add("issueDate", "تاريخ");
            dgvEvents.Columns.Add("issueTime", "ساعت");
            dgvEvents.Columns.Add("operation", "عمليات");
            dgvEvents.Columns.Add("tableName", "بخش");
            dgvEvents.Columns.Add("title", "شرح");
            dgvEvents.Columns.Add("username", "کاربر");
            dgvEvents.Columns["title"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.Controls.Add(dgvEvents);
            this.Controls.Add(btnClear);
            // The panel is added last so it docks first at the top; the clear button then takes
            // the bottom and the grid fills the rest.
            this.Controls.Add(pnlFilter);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.RightToLeft = RightToLeft.Yes;
            this.Size = new Size(820, 450);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "مشاهده وقايع صورت گرفته";
            this.Name = "frmShowEvents";
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(frmShowEvents_KeyDown);
            // The show handler ignores its sender and arguments, so it also serves as the Load
            // handler.
            this.Load += new EventHandler(btnShow_Click);
        }

        /// <summary>
        /// Every control sits 8 pixels from the panel's top, at an absolute left position; null
        /// text keeps the control's text and width 0 keeps its size, otherwise the height is 24.
        /// </summary>
        private static void AddFilter(Panel pnl, Control ctrl, string text, int left, int width)
        {
            if (text != null) ctrl.Text = text;
            ctrl.Location = new Point(left, 8);
            if (width > 0) ctrl.Size = new Size(width, 24);
            pnl.Controls.Add(ctrl);
        }

        public static string OperationTitle(EventLogOperation op)
        {
            switch (op)
            {
                case EventLogOperation.Create: return "ايجاد";
                case EventLogOperation.Edit: return "ويرايش";
                case EventLogOperation.Delete: return "حذف";
                case EventLogOperation.Print: return "چاپ";
                case EventLogOperation.Sort: return "مرتب سازي";
                case EventLogOperation.SendRecieve: return "ارسال و دريافت";
                case EventLogOperation.View: return "مشاهده";
            }
            // An operation with no case above is shown as its number in text.
            return ((int)op).ToString();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            // Each clause takes its @p index from values.Count before its value is added, so
            // parameter names and array positions stay aligned. With both dates set the condition
            // is (issueDate>=@p0)AND(issueDate<=@p1) with values [from, to]; with only an
            // operation chosen it is (operation=@p0).
            string cond = "";
            List<object> values = new List<object>();
            // An empty or invalid date is left out of the filter without any message.
            if (!fromDate.IsEmpty() && fromDate.IsValidDate())
            {
                cond = "(issueDate>=@p" + values.Count + ")";
                values.Add(fromDate.GetDateLong());
            }
            if (!toDate.IsEmpty() && toDate.IsValidDate())
            {
                cond += (cond.Equals("") ? "" : "AND") + "(issueDate<=@p" + values.Count + ")";
                values.Add(toDate.GetDateLong());
            }
            if (cmbOperation.selectedValue > 0)
            {
                cond += (cond.Equals("") ? "" : "AND") + "(operation=@p" + values.Count + ")";
                values.Add(cmbOperation.selectedValue);
            }
            if (txtPkId.Value > 0)
            {
                cond += (cond.Equals("") ? "" : "AND") + "(pkId=@p" + values.Count + ")";
                values.Add(txtPkId.Value);
            }

            // Rows are cleared before the query, so a failed or null read leaves the grid empty.
            dgvEvents.Rows.Clear();
            EventsLogClass[] events;
            try
            {
                // With no filter set, an empty condition and an empty array are passed.
                events = EventsLogManager.getEvents(cond, values.ToArray());
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show("خطا در خواندن وقايع\n" + ex.Message);
                return;
            }
            if (events == null)
                return;
            foreach (EventsLogClass ev in events)
                dgvEvents.Rows.Add(DateTimeManager.ChangeDate(ev.issueDate), DateTimeManager.ChangeTime((int)ev.issueTime),
                    OperationTitle(ev.operation), ev.tableName, ev.title, ev.username);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (FarsiMSGBox.Show("آيا مي خواهيد همه وقايع ثبت شده پاک شوند؟", "پاک کردن وقايع",
                FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes)
                return;
            EventsLogManager.ClearEvents();
            // Reloads with the current filters so the grid shows the emptied log.
            btnShow_Click(sender, e);
        }

        private void frmShowEvents_KeyDown(object sender, KeyEventArgs e)
        {
            frmInterface.HandleKeyDown(this, sender, e);
        }
    }
}
