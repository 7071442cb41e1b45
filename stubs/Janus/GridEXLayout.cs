// LAYOUT STRING FORMAT of this stand-in (its own plain format; the forms' designer code reads it
// from their .resx as "<grid>_DesignTimeLayout.LayoutString"):
//
//   one column per line, fields separated by '|':   key|caption|kind|field|width|flags
//
//   key      the column key the form's code uses (Cells["key"], Columns["key"], e.Column.Key)
//   caption  the header text (empty: the key)
//   kind     text | check | link | button   (empty: text)
//              text   shows the value as text; the user can edit it unless the grid's
//                     AllowEdit is False or the column has the flag noedit
//              check  a check box; a click toggles the cell's Value between true and false
//                     (null until first clicked when the column is unbound), on the same terms
//              link   a link showing the cell's text, or the caption when it has none; a click
//                     raises LinkClicked with this column
//              button a button, otherwise as link (raises LinkClicked)
//   field    the DataTable column it shows when bound (empty: unbound, the grid keeps the values
//            that the code or the user put in, row by row)
//   width    in pixels (empty: 100)
//   flags    optional, separated by ',':
//              hidden   not shown (Visible false); the code can still read and show it
//              noedit   the user cannot edit it (EditType.NoEdit)
//              noprint  PrintMode IgnorMe (link and button columns are IgnorMe anyway)
//              sum      the total row shows the sum of the column (AggregateFunction.Sum)
//
//   Blank lines are skipped. Fields left off at the end take their defaults.
//   When the grid is bound, every field of the DataTable that no column names gets a column of
//   its own (key = field name) after the layout's columns; such columns are hidden (and
//   IgnorMe) when the layout names any column, shown when there is no layout.
//
//   Example:
//     RowIndex|رديف|text||40|noedit
//     ID|شماره|text|ID|80|noedit
//     IsChecked|انتخاب|check||50
//     btnDelete|حذف|link||50
using System;
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
    public class GridEXLayout
    {
        public string LayoutString { get; set; }

        public string Key { get; set; }

        public bool IsCurrentLayout { get; set; }

        internal GridEXTable CreateTable()
        {
            GridEXTable t = new GridEXTable();
            string[] lines = (LayoutString ?? "").Split('\n');
            foreach (string line in lines)
            {
                if (line.Trim() == "")
                    continue;
                string[] f = line.TrimEnd('\r').Split('|');
                GridEXColumn c = new GridEXColumn();
                c.Key = f[0].Trim();
                c.Caption = Field(f, 1) == "" ? c.Key : Field(f, 1);
                c.kind = ParseKind(Field(f, 2));
                c.field = Field(f, 3);
                c.Width = Field(f, 4) == "" ? 100 : int.Parse(Field(f, 4));
                if (c.kind == ColumnKind.Link || c.kind == ColumnKind.Button)
                    c.PrintMode = ColumnPrintMode.IgnorMe;
                foreach (string flag in Field(f, 5).Split(','))
                {
                    switch (flag.Trim())
                    {
                        case "": break;
                        case "hidden": c.Visible = false; break;
                        case "noedit": c.editType = EditType.NoEdit; break;
                        case "noprint": c.PrintMode = ColumnPrintMode.IgnorMe; break;
                        case "sum": c.AggregateFunction = AggregateFunction.Sum; break;
                        default: throw new FormatException("Unknown layout flag '" + flag + "' in: " + line);
                    }
                }
                t.Columns.Add(c);
            }
            return t;
        }

        static string Field(string[] f, int i)
        {
            return i < f.Length ? f[i].Trim() : "";
        }

        static ColumnKind ParseKind(string s)
        {
            switch (s)
            {
                case "":
                case "text": return ColumnKind.Text;
                case "check": return ColumnKind.Check;
                case "link": return ColumnKind.Link;
                case "button": return ColumnKind.Button;
                default: throw new FormatException("Unknown column kind '" + s + "' in a layout string");
            }
        }
    }

    public class GridEXLayoutCollection
    {
        readonly GridEX grid;
        readonly List<GridEXLayout> list = new List<GridEXLayout>();

        internal GridEXLayoutCollection(GridEX grid)
        {
            this.grid = grid;
        }

        /// <summary>Adds the layouts; the one marked IsCurrentLayout sets the grid's columns.</summary>
        public void AddRange(GridEXLayout[] layouts)
        {
            list.AddRange(layouts);
            foreach (GridEXLayout l in layouts)
                if (l.IsCurrentLayout)
                    grid.RootTable = l.CreateTable();
        }
    }
}
