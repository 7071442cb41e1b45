// Part of the stand-in for the Janus GridEX grid (see GridEX.cs): the table, its columns and groups.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
    /// <summary>The grid's column set (RootTable): columns and group columns.</summary>
    public class GridEXTable
    {
        internal GridEX grid;

        public GridEXTable()
        {
            Columns = new GridEXColumnCollection(this);
            Groups = new GridEXGroupCollection(this);
        }

        public GridEXColumnCollection Columns { get; private set; }

        public GridEXGroupCollection Groups { get; private set; }
    }

    /// <summary>What a column shows and does, set by the layout string.</summary>
    internal enum ColumnKind
    {
        Text,
        Check,
        Link,
        Button
    }

    public class GridEXColumn
    {
        internal GridEXTable table;
        internal ColumnKind kind;
        internal string field;          // the DataTable column it shows; "" = the grid keeps the values
        internal EditType editType;
        internal bool auto;             // added by SetDataBinding for a field the layout does not name
        internal System.Windows.Forms.DataGridViewColumn view;
        internal int width = 100;       // also follows the user's resizing
        string key = "", caption = "";
        bool visible = true;

        public string Key
        {
            get { return key; }
            set { key = value; Changed(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public int Index
        {
            get { return table == null ? -1 : table.Columns.IndexOf(this); }
        }

        public ColumnType ColumnType { get; set; }

        public ColumnPrintMode PrintMode { get; set; }

        public AggregateFunction AggregateFunction { get; set; }

        public string FormatString { get; set; }

        public InheritableBoolean AllowRemove { get; set; }

        void Changed()
        {
            if (table != null && table.grid != null)
                table.grid.ColumnChanged(this);
        }
    }

    public class GridEXColumnCollection : IEnumerable
    {
        readonly GridEXTable table;
        readonly List<GridEXColumn> list = new List<GridEXColumn>();

        internal GridEXColumnCollection(GridEXTable table)
        {
            this.table = table;
        }

        public GridEXColumn this[int index]
        {
            get { return list[index]; }
        }

        /// <summary>The column with this key, or null.</summary>
        public GridEXColumn this[string key]
        {
            get { return list.Find(c => c.Key == key); }
        }

        /// <summary>A text column bound to the data field of the same name as its key.</summary>
        public GridEXColumn Add(string key, ColumnType columnType, EditType editType)
        {
            GridEXColumn c = new GridEXColumn();
            c.Key = key;
            c.Caption = key;
            c.field = key;
            c.ColumnType = columnType;
            c.editType = editType;
            Add(c);
            return c;
        }

        public void Clear()
        {
            foreach (GridEXColumn c in list)
                c.table = null;
            list.Clear();
            Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }

        internal int Count
        {
            get { return list.Count; }
        }

        internal int IndexOf(GridEXColumn c)
        {
            return list.IndexOf(c);
        }

        internal void Add(GridEXColumn c)
        {
            c.table = table;
            list.Add(c);
            Changed();
        }

        internal void RemoveAuto()
        {
            list.RemoveAll(c => c.auto);
        }

        void Changed()
        {
            if (table.grid != null)
                table.grid.ColumnsChanged();
        }
    }

    public class GridEXGroup
    {
        internal GridEXGroup(GridEXColumn column)
        {
            Column = column;
        }

        public GridEXColumn Column { get; private set; }
    }

    /// <summary>Group columns. The grid shows the rows ordered by them (it draws no group headers).</summary>
    public class GridEXGroupCollection : IEnumerable
    {
        readonly GridEXTable table;
        readonly List<GridEXGroup> list = new List<GridEXGroup>();

        internal GridEXGroupCollection(GridEXTable table)
        {
            this.table = table;
        }

        public void Add(GridEXColumn column)
        {
            list.Add(new GridEXGroup(column));
            if (table.grid != null)
                table.grid.RebuildRows();
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }
    }
}
