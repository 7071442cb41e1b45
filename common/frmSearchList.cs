/*
 * Shows a filterable pick list for a SearchBox in a top-most tool window, with a text box above a
 * read-only grid. loadData copies the owner's font and headers, reloads the owner's data through
 * SearchInDB when both a DB setting and a db handle exist, then clears the filter and lists the
 * items. Every text change queries owner.SearchInDataTable again and binds the result. Enter or a
 * double-click copies the current row into owner.SelectedItem, hides the form, then calls
 * ShowCurrentItem and RaisItemSelectedEvent. Escape, picking a row and losing activation all hide
 * the form rather than close it, so the same instance can be shown again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// ليست بازشوي SearchBox: اقلام آن را نشان مي دهد، با متن تايپ شده (از MinCharSearch حرف يا
    /// MinDigitSearch رقم به بعد) بر اساس عنوان يا کد فيلتر مي کند و قلم انتخاب شده را به SearchBox مي دهد
    /// </summary>
    public class frmSearchList : Form
    {
        public TextBox textBox1;
        public DataGridView dgv1;
        /// <summary>
        /// Supplies the search limits, font, settings and data, and receives the chosen row.
        /// </summary>
        private SearchBox owner;

        public frmSearchList(SearchBox owner)
        {
            this.owner = owner;
            textBox1 = new TextBox();
            textBox1.Dock = DockStyle.Top;
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            dgv1 = new DataGridView();
            dgv1.Dock = DockStyle.Fill;
            dgv1.ReadOnly = true;
            dgv1.AllowUserToAddRows = false;
            dgv1.AllowUserToDeleteRows = false;
            dgv1.RowHeadersVisible = false;
            dgv1.MultiSelect = false;
            dgv1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With generation off, only the three columns below appear; their names must match the
            // columns of the table SearchInDataTable returns, since SelectCurrentRow reads the
            // same three names.
            dgv1.AutoGenerateColumns = false;
            dgv1.Columns.Add(Column("Code", "کد", 80));
            dgv1.Columns.Add(Column("Title", "عنوان", 220));
            dgv1.Columns.Add(Column("ID", "ID", 40));
            // ID stays bound but hidden so SelectCurrentRow can still read it from the row.
            dgv1.Columns["ID"].Visible = false;
            dgv1.CellDoubleClick += new DataGridViewCellEventHandler(dgv1_CellDoubleClick);
            dgv1.KeyDown += new KeyEventHandler(dgv1_KeyDown);
            this.Controls.Add(dgv1);
            // The fill grid is added first so the top-docked text box takes its strip and the grid
            // fills the rest instead of sitting under it.
            this.Controls.Add(textBox1);
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Size = new Size(330, 250);
            // Clicking outside the list hides it, so it behaves like a drop-down.
            this.Deactivate += new EventHandler(frmSearchList_Deactivate);
        }

        /// <summary>
        /// DataPropertyName equals Name, so each column binds to the data column of the same name.
        /// </summary>
        private DataGridViewTextBoxColumn Column(string name, string header, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            return col;
        }

        /// <summary>
        /// بارگذاري اقلام؛ اقلام پايگاه داده دوباره با شرط پايه خوانده مي شوند تا ليست کامل باشد
        /// </summary>
        public void loadData()
        {
            this.Font = owner.Font;
            if (owner.DBSetting != null)
            {
                // An empty setting keeps the header given in the constructor.
                if (!owner.DBSetting.dgvCode.Equals("")) dgv1.Columns["Code"].HeaderText = owner.DBSetting.dgvCode;
                if (!owner.DBSetting.dgvTitle.Equals("")) dgv1.Columns["Title"].HeaderText = owner.DBSetting.dgvTitle;
                if (owner.db != null)
                    owner.SearchInDB(owner.DBSetting.baseCondition);
            }
            // The code column hides only in TitleOnly mode.
            dgv1.Columns["Code"].Visible = owner.ShowItemMode != ShowSearchItemMode.TitleOnly;
            // TextChanged fires only when the text actually changes, so the explicit ShowItems
            // call covers a text box that was already empty.
            textBox1.Text = "";
            ShowItems();
        }

        private void ShowItems()
        {
            string text = commonFunction.RepairFarsiText(textBox1.Text.Trim());
            long number;
            // Numeric text goes in the third argument, other text in the second; text below its
            // minimum length lists everything. With MinDigitSearch 2, "1" lists all items and "12"
            // filters. "-5" also parses as a number, while digits beyond the long range fail to
            // parse and count as text.
            bool isNumber = long.TryParse(text, out number);
            if (isNumber && text.Length >= owner.MinDigitSearch)
                dgv1.DataSource = owner.SearchInDataTable("", "", text);
            else if (!isNumber && text.Length >= owner.MinCharSearch)
                dgv1.DataSource = owner.SearchInDataTable("", text, "");
            else
                dgv1.DataSource = owner.SearchInDataTable("", "", "");
        }

        private void SelectCurrentRow()
        {
            // An empty grid has no current row, so Enter does nothing and the list stays open.
            if (dgv1.CurrentRow == null)
                return;
            // The cast holds only while the grid is bound to a DataTable or DataView.
            DataRowView row = (DataRowView)dgv1.CurrentRow.DataBoundItem;
            owner.SelectedItem.ID = Convert.ToInt64(row["ID"].ToString());
            owner.SelectedItem.Code = row["Code"].ToString();
            owner.SelectedItem.Title = row["Title"].ToString();
            // Hiding comes before the owner update, so event handlers see the list already closed.
            this.Hide();
            owner.ShowCurrentItem();
            owner.RaisItemSelectedEvent();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            ShowItems();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SelectCurrentRow();
            else if (e.KeyCode == Keys.Down)
                dgv1.Focus();
            else if (e.KeyCode == Keys.Escape)
                this.Hide();
        }

        private void dgv1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key handled keeps the grid from acting on Enter itself, such as
                // moving to the next row, so the row picked is the one highlighted.
                e.Handled = true;
                SelectCurrentRow();
            }
            else if (e.KeyCode == Keys.Escape)
                this.Hide();
        }

        private void dgv1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a header picks nothing.
            if (e.RowIndex >= 0)
                SelectCurrentRow();
        }

        private void frmSearchList_Deactivate(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
