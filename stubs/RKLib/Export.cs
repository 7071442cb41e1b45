// Stand-in for the RKLib.ExportData exporter (not on NuGet), written from this project's callers
// (common/ExcelExportClass.cs and ReaportGenerator/frmDesignReaport.cs), with only
// what they call. Both callers pass ExportFormat.Excel and then re-read the file with
// File.ReadAllLines(UTF-8) and write the lines back as UTF-16 under the .xls name, so the file
// written here is UTF-8 text: a header line of the column names, then one line per row, each
// value in double quotes (a quote inside is doubled) and the values separated by tabs, which
// Excel opens as a sheet.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace RKLib.ExportData
{
    public class Export
    {
        public enum ExportFormat
        {
            Excel
        }

        // The callers pass "Win" (a desktop program); the export is the same for any value.
        public Export(string application)
        {
        }

        public void ExportDetails(DataTable table, ExportFormat format, string fileName)
        {
            using (StreamWriter w = new StreamWriter(fileName, false, new UTF8Encoding(true)))
            {
                string[] values = new string[table.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = Quote(table.Columns[i].ColumnName);
                w.Write(string.Join("\t", values));
                foreach (DataRow row in table.Rows)
                {
                    for (int i = 0; i < values.Length; i++)
                        values[i] = Quote(Convert.ToString(row[i]));
                    w.Write("\r\n");
                    w.Write(string.Join("\t", values));
                }
                w.Write("\r\n");
            }
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}
