// Stand-in for the commercial Janus GridEX grid (not on NuGet), written from this project's
// callers (the 28 files that use it), on System.Windows.Forms.DataGridView. It has only the
// types and members those files call. The grid is a control holding a DataGridView in virtual
// mode; the rows, values and texts live here and the DataGridView only shows them:
//   - SetDataBinding(DataTable, member) shows the table's rows; AddItem/ClearItems keep rows of
//     their own (unbound). The columns come from the layout string (see GridEXLayout.cs), from
//     RootTable.Columns.Add, and for bound fields that no column names, from the data.
//   - With a FilterMode set, row 0 is a filter row: text typed in a cell raises ApplyingFilter
//     (whose handler may rewrite FilterRow.Cells[..].Value), then shows only the rows whose value
//     in that column, as text, contains it. With TotalRow True, the last row shows the sums of
//     the Sum columns.
//   - Events come from the DataGridView's own: FormattingRow before a row is first shown after a
//     change, CellEdited after the user commits an edit or toggles a check box, LinkClicked on a
//     link or button cell, ColumnHeaderClick, RowDoubleClick, RowCountChanged.
// Positions: GridEXRow.RowIndex and MoveTo(int) count the rows shown from 0, AbsolutePosition
// from 1 (the row number the forms display).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : Control, ISupportInitialize
    {
        readonly DataGridView dgv = new DataGridView();
        readonly GridEXRow filterRow, totalRow;
        readonly Dictionary<DataRow, GridEXRow> boundRows = new Dictionary<DataRow, GridEXRow>();
        readonly List<GridEXRow> items = new List<GridEXRow>();     // AddItem rows
        readonly List<GridEXRow> rows = new List<GridEXRow>();      // the rows shown, in order
        GridEXTable rootTable;
        DataView view;                  // the bound table, null when unbound
        bool updatingColumns;
        bool formatting;                // FormattingRow runs: its texts show in the same paint
        int formatPass;
        int offset;                     // 1 when row 0 of the DataGridView is the filter row
        bool totalShown;
        FilterMode filterMode;
        InheritableBoolean totalRowShown;

        public GridEX()
        {
            filterRow = new GridEXRow(this, RowKind.Filter, null);
            totalRow = new GridEXRow(this, RowKind.Total, null);
            rootTable = new GridEXTable();
            rootTable.grid = this;
            Layouts = new GridEXLayoutCollection(this);
            AlternatingRowFormatStyle = new GridEXFormatStyle();
            TotalRowFormatStyle = new GridEXFormatStyle();
            GroupTotalRowFormatStyle = new GridEXFormatStyle();

            dgv.Dock = DockStyle.Fill;
            dgv.VirtualMode = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.BackgroundColor = SystemColors.Window;
            dgv.CellValueNeeded += OnCellValueNeeded;
            dgv.CellValuePushed += OnCellValuePushed;
            dgv.CellBeginEdit += OnCellBeginEdit;
            dgv.CellClick += OnCellClick;
            dgv.CellContentClick += OnCellContentClick;
            dgv.CellDoubleClick += OnCellDoubleClick;
            dgv.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            dgv.CellFormatting += OnCellFormatting;
            dgv.CellPainting += OnCellPainting;
            dgv.ColumnWidthChanged += OnColumnWidthChanged;
            dgv.HandleCreated += (s, e) => BeginInvoke((MethodInvoker)MoveToMoved);
            Controls.Add(dgv);
        }

        public event RowLoadEventHandler FormattingRow;
        public event ColumnActionEventHandler CellEdited;
        public event ColumnActionEventHandler LinkClicked;
        public event ColumnActionEventHandler ColumnHeaderClick;
        public event RowActionEventHandler RowDoubleClick;
        public event CancelEventHandler ApplyingFilter;
        public event EventHandler RowCountChanged;
        /// <summary>Raised when the user changes the grouping; this stand-in has no grouping UI, and
        /// RootTable.Groups.Add by code does not raise it.</summary>
#pragma warning disable 67
        public event GroupsChangedEventHandler GroupsChanged;
#pragma warning restore 67

        // ---------------------------------------------------------------- columns and layout

        public GridEXTable RootTable
        {
            get { return rootTable; }
            set
            {
                rootTable.grid = null;
                rootTable = value;
                rootTable.grid = this;
                ColumnsChanged();
            }
        }

        /// <summary>Setting it replaces the columns with those of its layout string.</summary>
        public GridEXLayout DesignTimeLayout
        {
            get { return designTimeLayout; }
            set
            {
                designTimeLayout = value;
                RootTable = value.CreateTable();
            }
        }
        GridEXLayout designTimeLayout;

        public GridEXLayoutCollection Layouts { get; private set; }

        /// <summary>Builds the DataGridView columns again and adds the columns of bound fields.</summary>
        internal void ColumnsChanged()
        {
            if (updatingColumns)
                return;
            updatingColumns = true;
            rootTable.Columns.RemoveAuto();
            if (view != null)
            {
                bool layoutGiven = rootTable.Columns.Count > 0;
                foreach (DataColumn dc in view.Table.Columns)
                {
                    if (Names(dc.ColumnName))
                        continue;
                    GridEXColumn c = new GridEXColumn();
                    c.auto = true;
                    c.field = dc.ColumnName;
                    c.Key = dc.ColumnName;
                    c.Caption = dc.Caption;
                    c.Visible = !layoutGiven;
                    c.PrintMode = layoutGiven ? ColumnPrintMode.IgnorMe : ColumnPrintMode.Default;
                    rootTable.Columns.Add(c);
                }
            }
            updatingColumns = false;

            dgv.Rows.Clear();
            dgv.Columns.Clear();
            foreach (GridEXColumn c in rootTable.Columns)
            {
                DataGridViewColumn v;
                switch (c.kind)
                {
                    // read-only for the DataGridView: a click toggles the row's value here (OnCellClick)
                    // and the box is drawn from it, not from an edit value of the DataGridView's own
                    case ColumnKind.Check: v = new DataGridViewCheckBoxColumn(); v.ReadOnly = true; break;
                    case ColumnKind.Link: v = new DataGridViewLinkColumn(); break;
                    default: v = new DataGridViewTextBoxColumn(); break;    // text; button (drawn in OnCellPainting)
                }
                v.SortMode = DataGridViewColumnSortMode.NotSortable;
                v.Tag = c;
                c.view = v;
                ShowColumn(c);
                dgv.Columns.Add(v);
            }
            RebuildRows();
        }

        bool Names(string field)
        {
            foreach (GridEXColumn c in rootTable.Columns)
                if (string.Equals(c.field, field, StringComparison.OrdinalIgnoreCase) || c.Key == field)
                    return true;
            return false;
        }

        internal void ColumnChanged(GridEXColumn c)
        {
            if (c.view != null && c.view.DataGridView == dgv)
                ShowColumn(c);
        }

        static void ShowColumn(GridEXColumn c)
        {
            c.view.Name = c.Key;
            c.view.HeaderText = c.Caption;
            c.view.Width = Math.Max(c.Width, c.view.MinimumWidth);
            c.view.Visible = c.Visible;
        }

        void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridEXColumn c = (GridEXColumn)e.Column.Tag;
            c.width = e.Column.Width;
        }

        // ---------------------------------------------------------------- data and rows

        /// <summary>
        /// Shows the rows of a DataTable (null: no rows). The member name the callers pass ("Data")
        /// names no table inside a DataTable, so only the table is used.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            DataTable table = dataSource as DataTable;
            view = table == null ? null : new DataView(table);
            boundRows.Clear();
            items.Clear();
            totalRow.texts.Clear();
            ColumnsChanged();
        }

        /// <summary>Removes all rows; the grid is unbound from then on and AddItem adds rows.</summary>
        public void ClearItems()
        {
            view = null;
            boundRows.Clear();
            items.Clear();
            RebuildRows();
        }

        /// <summary>Adds an unbound row, its values given in column order (or none).</summary>
        public GridEXRow AddItem(params object[] values)
        {
            GridEXRow r = new GridEXRow(this, RowKind.Record, null);
            for (int i = 0; i < values.Length && i < rootTable.Columns.Count; i++)
                r.values[rootTable.Columns[i]] = values[i];
            items.Add(r);
            RebuildRows();
            return r;
        }

        internal void DeleteRow(GridEXRow r)
        {
            if (r.dataRow != null)
            {
                boundRows.Remove(r.dataRow);
                r.dataRow.Delete();
            }
            else
                items.Remove(r);
            RebuildRows();
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public GridEXRow[] GetRows()
        {
            return rows.ToArray();
        }

        public GridEXRow GetRow(int index)
        {
            return rows[index];
        }

        /// <summary>The row of the current cell, null when there is none (or it is the filter or total row).</summary>
        public GridEXRow CurrentRow
        {
            get
            {
                DataGridViewCell cc = dgv.CurrentCell;
                GridEXRow r = cc == null ? null : RowAt(cc.RowIndex);
                return r != null && r.kind == RowKind.Record ? r : null;
            }
        }

        public GridEXRow FilterRow
        {
            get { return filterRow; }
        }

        public GridEXRow GetTotalRow()
        {
            return totalRow;
        }

        /// <summary>Makes the row at this 0-based position current; throws when there is none.</summary>
        public void MoveTo(int index)
        {
            if (index < 0 || index >= rows.Count)
                throw new ArgumentOutOfRangeException("index", index, "The grid has " + rows.Count + " rows");
            moved = rows[index];
            foreach (DataGridViewColumn v in dgv.Columns)
            {
                if (v.Visible)
                {
                    dgv.CurrentCell = dgv[v.Index, index + offset];
                    return;
                }
            }
        }

        public void MoveTo(GridEXRow row)
        {
            MoveTo(row.position);
        }

        /// <summary>
        /// The DataGridView puts its current cell on its first row when its window is made, which
        /// may be the filter row; the row last moved to (as the binding does) is made current again.
        /// </summary>
        void MoveToMoved()
        {
            if (moved != null && moved.position >= 0)
                MoveTo(moved.position);
        }
        GridEXRow moved;

        /// <summary>Works out the rows shown (filter, group order) and hands their count to the DataGridView.</summary>
        internal void RebuildRows()
        {
            GridEXRow current = CurrentRow;
            int oldCount = rows.Count;
            foreach (GridEXRow r in rows)
                r.position = -1;
            rows.Clear();
            foreach (GridEXRow r in Records())
            {
                if (Passes(r))
                {
                    r.position = rows.Count;
                    rows.Add(r);
                }
            }
            formatPass++;
            offset = filterMode != 0 ? 1 : 0;
            totalShown = totalRowShown == InheritableBoolean.True;

            dgv.Rows.Clear();
            if (dgv.Columns.Count > 0)
            {
                dgv.RowCount = offset + rows.Count + (totalShown ? 1 : 0);
                if (offset == 1)
                    dgv.Rows[0].Frozen = true;
                if (current != null && current.position >= 0)
                    MoveTo(current.position);
                else if (rows.Count > 0)
                    MoveTo(0);
            }
            if (rows.Count != oldCount && RowCountChanged != null)
                RowCountChanged(this, EventArgs.Empty);
        }

        IEnumerable<GridEXRow> Records()
        {
            if (view == null)
                return items;
            string sort = "";
            foreach (GridEXGroup g in rootTable.Groups)
                if (g.Column.field != "" && view.Table.Columns.Contains(g.Column.field))
                    sort += (sort == "" ? "[" : ", [") + g.Column.field + "]";
            view.Sort = sort;
            List<GridEXRow> list = new List<GridEXRow>();
            foreach (DataRowView drv in view)
            {
                GridEXRow r;
                if (!boundRows.TryGetValue(drv.Row, out r))
                {
                    r = new GridEXRow(this, RowKind.Record, drv.Row);
                    boundRows.Add(drv.Row, r);
                }
                list.Add(r);
            }
            return list;
        }

        /// <summary>True when the row's value, as text, contains in every column the text of its filter cell.</summary>
        bool Passes(GridEXRow r)
        {
            if (filterMode == 0)
                return true;
            foreach (KeyValuePair<GridEXColumn, object> f in filterRow.values)
            {
                string s = Convert.ToString(f.Value);
                if (s != "" && f.Key.table == rootTable
                    && GridEXCell.Format(new GridEXCell(r, f.Key).Value, f.Key).IndexOf(s, StringComparison.CurrentCultureIgnoreCase) < 0)
                    return false;
            }
            return true;
        }

        void ApplyFilter()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ApplyingFilter != null)
                ApplyingFilter(this, e);
            if (!e.Cancel)
                RebuildRows();
        }

        GridEXRow RowAt(int index)
        {
            if (offset == 1 && index == 0)
                return filterRow;
            int p = index - offset;
            if (p >= 0 && p < rows.Count)
                return rows[p];
            if (totalShown && p == rows.Count)
                return totalRow;
            return null;
        }

        /// <summary>
        /// Raises FormattingRow for a record row once after each change of the rows shown (and
        /// after its EndEdit), before its texts are shown, printed or read.
        /// </summary>
        internal void EnsureFormatted(GridEXRow r)
        {
            if (r.formatted == formatPass || r.position < 0)
                return;
            r.formatted = formatPass;
            if (FormattingRow == null)
                return;
            formatting = true;
            try { FormattingRow(this, new RowLoadEventArgs(r)); }
            finally { formatting = false; }
        }

        internal void InvalidateRow(GridEXRow r)
        {
            if (formatting)
                return;
            int i = r.kind == RowKind.Filter ? 0
                : r.kind == RowKind.Total ? dgv.RowCount - 1
                : r.position < 0 ? -1 : r.position + offset;
            if (i >= 0 && i < dgv.RowCount)
                dgv.InvalidateRow(i);
            if (r.kind == RowKind.Record && totalShown && dgv.RowCount > 0)
                dgv.InvalidateRow(dgv.RowCount - 1);
        }

        internal string SumText(GridEXColumn c)
        {
            decimal sum = 0, d;
            foreach (GridEXRow r in rows)
                if (decimal.TryParse(Convert.ToString(new GridEXCell(r, c).Value), out d))
                    sum += d;
            return GridEXCell.Format(sum, c);
        }

        /// <summary>The columns printed and exported: the visible ones, without link and button columns.</summary>
        internal List<GridEXColumn> OutputColumns()
        {
            List<GridEXColumn> list = new List<GridEXColumn>();
            foreach (GridEXColumn c in rootTable.Columns)
                if (c.Visible && c.kind != ColumnKind.Link && c.kind != ColumnKind.Button)
                    list.Add(c);
            return list;
        }

        internal bool TotalShown
        {
            get { return totalShown; }
        }

        // ---------------------------------------------------------------- DataGridView events

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridEXRow r = RowAt(e.RowIndex);
            if (r == null)
                return;
            GridEXColumn c = (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            GridEXCell cell = new GridEXCell(r, c);
            if (c.kind == ColumnKind.Text)
                e.Value = cell.Text;
            else if (r.kind != RowKind.Record)
                return;     // the filter and total rows show only text (see OnCellPainting)
            else if (c.kind == ColumnKind.Check)
                e.Value = cell.Value is bool && (bool)cell.Value;
            else
                e.Value = cell.Text == "" ? c.Caption : cell.Text;
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridEXRow r = RowAt(e.RowIndex);
            GridEXColumn c = (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            e.Cancel = c.kind != ColumnKind.Text
                || !(r.kind == RowKind.Filter || (r.kind == RowKind.Record && Editable(c)));
        }

        bool Editable(GridEXColumn c)
        {
            return AllowEdit != InheritableBoolean.False && c.editType != EditType.NoEdit;
        }

        void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridEXRow r = RowAt(e.RowIndex);
            GridEXColumn c = (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            string s = Convert.ToString(e.Value);
            if (r.kind == RowKind.Filter)
            {
                r.values[c] = s;
                BeginInvoke((MethodInvoker)ApplyFilter);    // after the DataGridView has finished the edit
                return;
            }
            GridEXCell cell = new GridEXCell(r, c);
            if (s == cell.Text)
                return;     // left without a change
            object value = s;
            if (s == "" && r.dataRow != null && r.dataRow.Table.Columns.Contains(c.field)
                && r.dataRow.Table.Columns[c.field].DataType != typeof(string))
                value = DBNull.Value;
            try
            {
                cell.Value = value;
            }
            catch (ArgumentException)
            {
                return;     // text the field's type cannot hold: the old value stays
            }
            r.formatted = -1;
            if (CellEdited != null)
                CellEdited(this, new ColumnActionEventArgs(c));
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            GridEXRow r = RowAt(e.RowIndex);
            GridEXColumn c = (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (r.kind == RowKind.Record && c.kind == ColumnKind.Button)
                OnLinkClicked(e, c);
            if (r.kind != RowKind.Record || c.kind != ColumnKind.Check || !Editable(c))
                return;
            GridEXCell cell = new GridEXCell(r, c);
            cell.Value = !(cell.Value is bool && (bool)cell.Value);
            if (CellEdited != null)
                CellEdited(this, new ColumnActionEventArgs(c));
        }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            GridEXRow r = RowAt(e.RowIndex);
            GridEXColumn c = (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (r.kind == RowKind.Record && c.kind == ColumnKind.Link)
                OnLinkClicked(e, c);
        }

        void OnLinkClicked(DataGridViewCellEventArgs e, GridEXColumn c)
        {
            if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex != e.RowIndex)
                dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
            if (LinkClicked != null)
                LinkClicked(this, new ColumnActionEventArgs(c));
        }

        void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            GridEXRow r = e.RowIndex < 0 ? null : RowAt(e.RowIndex);
            if (r != null && r.kind == RowKind.Record && RowDoubleClick != null)
                RowDoubleClick(this, new RowActionEventArgs());
        }

        void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (ColumnHeaderClick != null)
                ColumnHeaderClick(this, new ColumnActionEventArgs((GridEXColumn)dgv.Columns[e.ColumnIndex].Tag));
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridEXRow r = RowAt(e.RowIndex);
            if (r == null)
                return;
            if (r.kind == RowKind.Filter)
                e.CellStyle.BackColor = SystemColors.Info;
            else if (r.kind == RowKind.Total)
                e.CellStyle.BackColor = TotalRowFormatStyle.BackColor.IsEmpty ? SystemColors.Control : TotalRowFormatStyle.BackColor;
            else if (AlternatingColors && r.position % 2 == 1)
                e.CellStyle.BackColor = AlternatingRowFormatStyle.BackColor.IsEmpty ? Color.FromArgb(235, 240, 248) : AlternatingRowFormatStyle.BackColor;
        }

        /// <summary>Draws button cells; the filter and total rows show no check box, link or button.</summary>
        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridEXRow r = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : RowAt(e.RowIndex);
            GridEXColumn c = r == null ? null : (GridEXColumn)dgv.Columns[e.ColumnIndex].Tag;
            if (c == null || c.kind == ColumnKind.Text || (r.kind == RowKind.Record && c.kind != ColumnKind.Button))
                return;
            e.PaintBackground(e.ClipBounds, false);
            if (r.kind == RowKind.Record)
            {
                Rectangle b = e.CellBounds;
                b.Inflate(-2, -2);
                ControlPaint.DrawButton(e.Graphics, b, ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font, b, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            e.Handled = true;
        }

        // ---------------------------------------------------------------- settings

        /// <summary>False: the user cannot edit cells (links still work). Not set or True: text cells are editable.</summary>
        public InheritableBoolean AllowEdit { get; set; }

        /// <summary>True: the last row shows the sums of the Sum columns.</summary>
        public InheritableBoolean TotalRow
        {
            get { return totalRowShown; }
            set { totalRowShown = value; RebuildRows(); }
        }

        /// <summary>Manual or Automatic: row 0 is the filter row.</summary>
        public FilterMode FilterMode
        {
            get { return filterMode; }
            set { filterMode = value; RebuildRows(); }
        }

        public SelectionMode SelectionMode
        {
            get { return dgv.MultiSelect ? SelectionMode.MultipleSelection : 0; }
            set { dgv.MultiSelect = value == SelectionMode.MultipleSelection; }
        }

        public bool AllowColumnDrag
        {
            get { return dgv.AllowUserToOrderColumns; }
            set { dgv.AllowUserToOrderColumns = value; }
        }

        public bool AlternatingColors { get; set; }

        public GridEXFormatStyle AlternatingRowFormatStyle { get; private set; }

        public GridEXFormatStyle TotalRowFormatStyle { get; private set; }

        // Kept as set; this stand-in draws neither group rows nor a group-by box, nor the other
        // styles below.
        public GridEXFormatStyle GroupTotalRowFormatStyle { get; private set; }

        public InheritableBoolean HideColumnsWhenGrouped { get; set; }

        public bool GroupByBoxVisible { get; set; }

        public GroupMode GroupMode { get; set; }

        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }

        public FilterRowUpdateMode FilterRowUpdateMode { get; set; }

        public HideSelection HideSelection { get; set; }

        public TotalRowPosition TotalRowPosition { get; set; }

        public VisualStyle VisualStyle { get; set; }

        public Office2007ColorScheme Office2007ColorScheme { get; set; }

        public BoundMode BoundMode { get; set; }

        public bool UseCompatibleTextRendering { get; set; }

        public ImageList ImageList { get; set; }

        public string BuiltInTextsData { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>Row styles; the grid uses BackColor of the alternating and total rows.</summary>
    public class GridEXFormatStyle
    {
        public Appearance Appearance { get; set; }

        public Color BackColor { get; set; }

        public Color BackColorGradient { get; set; }

        public BackgroundGradientMode BackgroundGradientMode { get; set; }

        public float FontSize { get; set; }

        public TextAlignment LineAlignment { get; set; }

        public TextAlignment TextAlignment { get; set; }
    }
}
