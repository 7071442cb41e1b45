// Part of the stand-in for the Janus GridEX grid (see GridEX.cs): the event handlers and arguments
// of the grid events this project's forms handle.
using System;

namespace Janus.Windows.GridEX
{
    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    /// <summary>FormattingRow: the row about to be shown (handlers set Cells[..].Text).</summary>
    public class RowLoadEventArgs : EventArgs
    {
        internal RowLoadEventArgs(GridEXRow row)
        {
            Row = row;
        }

        public GridEXRow Row { get; private set; }
    }

    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);

    /// <summary>LinkClicked, CellEdited, ColumnHeaderClick: the column acted on.</summary>
    public class ColumnActionEventArgs : EventArgs
    {
        internal ColumnActionEventArgs(GridEXColumn column)
        {
            Column = column;
        }

        public GridEXColumn Column { get; private set; }
    }

    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

    /// <summary>RowDoubleClick. The handlers read the grid's CurrentRow, not the arguments.</summary>
    public class RowActionEventArgs : EventArgs
    {
    }

    public delegate void GroupsChangedEventHandler(object sender, GroupsChangedEventArgs e);

    /// <summary>GroupsChanged. The handler reads RootTable.Groups, not the arguments.</summary>
    public class GroupsChangedEventArgs : EventArgs
    {
    }
}
