/*
 * Lets the user choose which columns of a list are printed, with each column's title, width and
 * sum flag, plus the report and page titles and footers. Each constructor fills the options grid
 * from a DataGridView, a GridEX or the first table of a DataSet, and LoadOptions then lays saved
 * options over those rows. On OK the rows are validated, a PrintedOption is built and saved to the
 * options file, and winState becomes Accepted. getPrintedOptions returns that object, or null when
 * the dialog was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace common
{
    /// <summary>
    /// گزينه هاي چاپ يک ليست: ستونهاي چاپي (عنوان، عرض، جمع) و عنوانها و پانويسهاي گزارش و صفحه.
    /// گزينه ها از فايل .prt همان فرم و جدول خوانده و با تائيد در آن ذخيره مي شوند
    /// </summary>
    public class frmGetPrintOption : Form
    {
        public enum WindowsState
        {
            Canceled = 0,
            Accepted = 1
        }

        /// <summary>Accepted only after a confirmed, saved choice.</summary>
        public WindowsState winState = WindowsState.Canceled;

        /// <summary>
        /// Computed once in the constructor, this file is used both to load the options and to save
        /// them on OK.
        /// </summary>
        private string fileName;
        private PrintedOption option;
        private DataGridView dgvColumns;
        private DataGridViewCheckBoxColumn colPrint;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colWidth;
        private DataGridViewCheckBoxColumn colSum;
        /// <summary>
        /// This hidden column holds the source column key, and saved options are matched to rows by
        /// this value, not by title or position.
        /// </summary>
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colIndex;
        private TextBox txtReportTitle;
        private TextBox txtPageTitle;
        private TextBox txtPageFooter;
        private TextBox txtReportFooter;
        private Button btnOK;
        private Button btnCancel;

        public frmGetPrintOption(Form callerForm, DataGridView dgv)
        {
            InitializeComponent();
            fileName = PrintManagment.GetPrintOptionFileName(callerForm, dgv, null);
            foreach (DataGridViewColumn c in dgv.Columns)
                if (c.Visible)
                    AddColumn(c.Index, c.Name, c.HeaderText, c.Width, false);
            LoadOptions(PrintManagment.GetPrintedOptions(fileName));
        }

        public frmGetPrintOption(Form callerForm, GridEX dgv)
        {
            InitializeComponent();
            fileName = PrintManagment.GetPrintOptionFileName(callerForm, null, dgv);
            foreach (GridEXColumn c in dgv.RootTable.Columns)
                if (c.Visible && c.PrintMode != ColumnPrintMode.IgnorMe && c.ColumnType != ColumnType.ImageFail)
                    AddColumn(c.Index, c.Key, c.Caption, c.Width, c.AggregateFunction == AggregateFunction.Sum);
            LoadOptions(PrintManagment.GetPrintedOptions(fileName));
        }

        /// <summary>The options passed in (if any) come before the form's saved ones.</summary>
        public frmGetPrintOption(Form callerForm, DataSet ds, PrintedOption option)
        {
            InitializeComponent();
            fileName = PrintManagment.GetPrintOptionFileName(callerForm, null, null);
            foreach (DataColumn c in ds.Tables[0].Columns)
                AddColumn(c.Ordinal, c.ColumnName, c.Caption, 100, false);
            LoadOptions(option ?? PrintManagment.GetPrintedOptions(fileName));
        }

        private void AddColumn(int index, string name, string title, int width, bool hasSum)
        {
            // The argument order follows the grid's column order: print, title, width, sum, name,
            // index. Every row starts checked for printing.
            dgvColumns.Rows.Add(true, title, width, hasSum, name, index);
        }

        /// <summary>Without saved options every column prints; with them, only the saved ones, with their title, width and sum.</summary>
        private void LoadOptions(PrintedOption saved)
        {
            if (saved == null)
                return;
            txtReportTitle.Text = saved.reprotTitle;
            txtPageTitle.Text = saved.pageTitle;
            txtPageFooter.Text = saved.pageFooter;
            txtReportFooter.Text = saved.reportFooter;
            foreach (DataGridViewRow r in dgvColumns.Rows)
            {
                // When saved options exist, a row whose name is absent from them is unchecked.
                // Example: if the saved options list only A and C, rows A, B and C end up checked,
                // unchecked and checked.
                PrintedListOption o = saved.listOptions == null ? null :
                    Array.Find(saved.listOptions, x => x.colName == r.Cells[colName.Index].Value.ToString());
                r.Cells[colPrint.Index].Value = o != null;
                if (o == null)
                    continue;
                r.Cells[colTitle.Index].Value = o.title;
                r.Cells[colWidth.Index].Value = o.width;
                r.Cells[colSum.Index].Value = o.HasSum;
            }
        }

        public PrintedOption getPrintedOptions()
        {
            return option;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so the loop reads the value just typed.
            dgvColumns.EndEdit();
            List<PrintedListOption> l = new List<PrintedListOption>();
            foreach (DataGridViewRow r in dgvColumns.Rows)
            {
                if (!Convert.ToBoolean(r.Cells[colPrint.Index].Value))
                    continue;
                int width;
                // An empty, non-numeric, zero or negative width moves the current cell to that row
                // and keeps the dialog open. Nothing is written until every checked row passes.
                if (!int.TryParse(Convert.ToString(r.Cells[colWidth.Index].Value), out width) || width <= 0)
                {
                    dgvColumns.CurrentCell = r.Cells[colWidth.Index];
                    FarsiMSGBox.Show("عرض ستون را وارد نمائيد");
                    return;
                }
                l.Add(new PrintedListOption(Convert.ToInt32(r.Cells[colIndex.Index].Value), Convert.ToString(r.Cells[colTitle.Index].Value),
                    width, r.Cells[colName.Index].Value.ToString(), Convert.ToBoolean(r.Cells[colSum.Index].Value)));
            }
            // With no column checked nothing is saved, and winState stays Canceled.
            if (l.Count == 0)
            {
                FarsiMSGBox.Show("حداقل يک ستون را براي چاپ انتخاب نمائيد");
                return;
            }
            option = new PrintedOption();
            option.listOptions = l.ToArray();
            option.reprotTitle = txtReportTitle.Text;
            option.pageTitle = txtPageTitle.Text;
            option.pageFooter = txtPageFooter.Text;
            option.reportFooter = txtReportFooter.Text;
            // Saving comes before Accepted is set, so if the save throws, winState remains
            // Canceled.
            PrintManagment.SavePrintedOptions(fileName, option);
            winState = WindowsState.Accepted;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Places a right-aligned caption to the right of a 40-pixel-high multiline box at the
        /// given top. The callers space these boxes 45 pixels apart.
        /// </summary>
        private TextBox AddTitleBox(string caption, int top)
        {
            Label lbl = new Label();
            lbl.Text = caption;
            lbl.SetBounds(400, top + 4, 110, 20);
            lbl.TextAlign = ContentAlignment.MiddleRight;
            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.AcceptsReturn = true;
            txt.ScrollBars = ScrollBars.Vertical;
            txt.SetBounds(10, top, 385, 40);
            Controls.Add(lbl);
            Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.dgvColumns = new DataGridView();
            this.colPrint = new DataGridViewCheckBoxColumn();
            this.colTitle = new DataGridViewTextBoxColumn();
            this.colWidth = new DataGridViewTextBoxColumn();
            this.colSum = new DataGridViewCheckBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colIndex = new DataGridViewTextBoxColumn();
            this.btnOK = new Button();
            this.btnCancel = new Button();

            this.colPrint.HeaderText = "چاپ";
            this.colPrint.Width = 45;
            this.colTitle.HeaderText = "عنوان ستون";
            this.colTitle.Width = 250;
            this.colWidth.HeaderText = "عرض";
            this.colWidth.Width = 70;
            this.colSum.HeaderText = "جمع";
            this.colSum.Width = 45;
            this.colName.Visible = false;
            this.colIndex.Visible = false;
            this.dgvColumns.Columns.AddRange(new DataGridViewColumn[] { colPrint, colTitle, colWidth, colSum, colName, colIndex });
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.AllowUserToAddRows = false;
            this.dgvColumns.AllowUserToDeleteRows = false;
            this.dgvColumns.RowHeadersVisible = false;
            this.dgvColumns.SetBounds(10, 10, 500, 220);

            this.txtReportTitle = AddTitleBox("عنوان گزارش", 240);
            this.txtPageTitle = AddTitleBox("عنوان صفحه", 285);
            this.txtPageFooter = AddTitleBox("پانويس صفحه", 330);
            this.txtReportFooter = AddTitleBox("پانويس گزارش", 375);
            this.txtReportTitle.Name = "txtReportTitle";
            this.txtPageTitle.Name = "txtPageTitle";
            this.txtPageFooter.Name = "txtPageFooter";
            this.txtReportFooter.Name = "txtReportFooter";

            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "تائيد";
            this.btnOK.Image = PrintingManager.Properties.Resources.OK_16;
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.SetBounds(410, 425, 100, 28);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Image = PrintingManager.Properties.Resources.Delete__Cancel_16;
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.SetBounds(300, 425, 100, 28);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.Add(this.dgvColumns);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(520, 462);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetPrintOption";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "گزينه هاي چاپ";
        }
    }
}
