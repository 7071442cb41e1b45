// Part of the stand-in for the Janus GridEX grid (see GridEX.cs): rows, cells and their collections.
using System;
using System.Collections.Generic;
using System.Data;

namespace Janus.Windows.GridEX
{
    internal enum RowKind
    {
        Record,
        Filter,
        Total
    }

    /// <summary>
    /// A row of the grid: a record (a DataRow of the bound table, or an AddItem row), the filter
    /// row or the total row. Values of columns without a bound field, and texts set by the code,
    /// are kept here per column.
    /// </summary>
    public class GridEXRow
    {
        internal readonly GridEX grid;
        internal readonly RowKind kind;
        internal readonly DataRow dataRow;
        internal readonly Dictionary<GridEXColumn, object> values = new Dictionary<GridEXColumn, object>();
        internal readonly Dictionary<GridEXColumn, string> texts = new Dictionary<GridEXColumn, string>();
        internal int position = -1;     // index among the rows shown, -1 when not shown
        internal int formatted = -1;    // the grid's pass in which FormattingRow last ran for it

        internal GridEXRow(GridEX grid, RowKind kind, DataRow dataRow)
        {
            this.grid = grid;
            this.kind = kind;
            this.dataRow = dataRow;
        }

        public GridEXCellCollection Cells
        {
            get { return new GridEXCellCollection(this); }
        }

        /// <summary>0-based position among the rows shown (as MoveTo(int) takes it).</summary>
        public int RowIndex
        {
            get { return position; }
        }

        /// <summary>1-based position among the rows shown (the row number the forms display).</summary>
        public int AbsolutePosition
        {
            get { return position + 1; }
        }

        public void BeginEdit()
        {
            if (dataRow != null)
                dataRow.BeginEdit();
        }

        public void EndEdit()
        {
            if (dataRow != null)
                dataRow.EndEdit();
            formatted = -1;
            grid.InvalidateRow(this);
        }

        public void Delete()
        {
            grid.DeleteRow(this);
        }
    }

    public class GridEXCellCollection
    {
        readonly GridEXRow row;

        internal GridEXCellCollection(GridEXRow row)
        {
            this.row = row;
        }

        public GridEXCell this[string key]
        {
            get
            {
                GridEXColumn c = row.grid.RootTable.Columns[key];
                if (c == null)
                    throw new ArgumentException("The grid '" + row.grid.Name + "' has no column '" + key + "'");
                return new GridEXCell(row, c);
            }
        }

        public GridEXCell this[int index]
        {
            get { return new GridEXCell(row, row.grid.RootTable.Columns[index]); }
        }

        public int Count
        {
            get { return row.grid.RootTable.Columns.Count; }
        }
    }

    public class GridEXCell
    {
        readonly GridEXRow row;
        readonly GridEXColumn column;

        internal GridEXCell(GridEXRow row, GridEXColumn column)
        {
            this.row = row;
            this.column = column;
        }

        bool Bound
        {
            get { return row.dataRow != null && column.field != "" && row.dataRow.Table.Columns.Contains(column.field); }
        }

        /// <summary>
        /// The value: the DataRow's field (DBNull when empty) for a bound column, otherwise the
        /// value kept by the row (null until set). Setting it drops a text set by the code.
        /// </summary>
        public object Value
        {
            get
            {
                if (Bound)
                    return row.dataRow[column.field];
                object v;
                row.values.TryGetValue(column, out v);
                return v;
            }
            set
            {
                if (Bound)
                    row.dataRow[column.field] = value ?? DBNull.Value;
                else
                    row.values[column] = value;
                row.texts.Remove(column);
                row.grid.InvalidateRow(row);
            }
        }

        /// <summary>
        /// The text shown: one set by the code (FormattingRow sets row numbers this way), else the
        /// value formatted with the column's FormatString ("" for null or DBNull); on the total
        /// row, the sum of a Sum column.
        /// </summary>
        public string Text
        {
            get
            {
                string s;
                if (row.kind == RowKind.Record)
                    row.grid.EnsureFormatted(row);
                if (row.texts.TryGetValue(column, out s))
                    return s;
                if (row.kind == RowKind.Total)
                    return column.AggregateFunction == AggregateFunction.Sum ? row.grid.SumText(column) : "";
                return Format(Value, column);
            }
            set
            {
                string old;
                if (row.texts.TryGetValue(column, out old) && old == value)
                    return;
                row.texts[column] = value;
                row.grid.InvalidateRow(row);
            }
        }

        internal static string Format(object v, GridEXColumn column)
        {
            if (v == null || v is DBNull)
                return "";
            IFormattable f = v as IFormattable;
            if (f != null && !string.IsNullOrEmpty(column.FormatString))
                return f.ToString(column.FormatString, null);
            return v.ToString();
        }
    }
}
