// Part of the stand-in for the Janus GridEX grid (see GridEX.cs): the exporter of a grid's rows to
// a file, with the members this project's code calls.
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Janus.Windows.GridEX.Export
{
    /// <summary>
    /// Writes the grid's rows as a sheet that Excel opens: UTF-16 text with a byte order mark, a
    /// line of the column captions, then a line per row of the cell texts, each in double quotes
    /// and separated by tabs (the shape this project's own .xls export gives). The columns are the
    /// visible ones without link and button columns; the rows those shown (filtered).
    /// </summary>
    public class GridEXExporter : Component
    {
        public GridEXExporter()
        {
        }

        public GridEXExporter(IContainer container)
        {
            container.Add(this);
        }

        public global::Janus.Windows.GridEX.GridEX GridEX { get; set; }

        /// <summary>Writes to the stream and leaves it open.</summary>
        public void Export(Stream stream)
        {
            var columns = GridEX.OutputColumns();
            StreamWriter w = new StreamWriter(stream, Encoding.Unicode);
            string[] line = new string[columns.Count];
            for (int i = 0; i < line.Length; i++)
                line[i] = Quote(columns[i].Caption);
            w.Write(string.Join("\t", line) + "\r\n");
            foreach (GridEXRow r in GridEX.GetRows())
            {
                for (int i = 0; i < line.Length; i++)
                    line[i] = Quote(r.Cells[columns[i].Index].Text);
                w.Write(string.Join("\t", line) + "\r\n");
            }
            w.Flush();
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}
