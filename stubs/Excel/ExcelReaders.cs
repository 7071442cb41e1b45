// Stand-in for the two old Excel-reading APIs that common/ExcelExportClass.cs calls,
// written from that caller: `Excel.ExcelReaderFactory.CreateOpenXmlReader(Stream)` with
// IsFirstRowAsColumnNames/AsDataSet/Close (for .xlsx), and
// `new ExcelDataReader.ExcelDataReader(Stream).WorkbookData` (for .xls). Both are a thin layer
// over the served NuGet package ExcelDataReader 3.6.0, which reads the files; the DataSet is
// built here from its reader (the package's own DataSet extension is not served).
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader
    {
        bool IsFirstRowAsColumnNames { get; set; }
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new OpenXmlReader(global::ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }
    }

    class OpenXmlReader : IExcelDataReader
    {
        readonly global::ExcelDataReader.IExcelDataReader reader;

        public OpenXmlReader(global::ExcelDataReader.IExcelDataReader reader)
        {
            this.reader = reader;
        }

        public bool IsFirstRowAsColumnNames { get; set; }

        public DataSet AsDataSet()
        {
            return WorkbookReader.Read(reader, IsFirstRowAsColumnNames);
        }

        public void Close()
        {
            reader.Close();
        }
    }

    /// <summary>
    /// One DataTable per sheet, named after the sheet. Cells keep the type the package reads
    /// (double, string, DateTime, bool); an empty cell is DBNull. With firstRowAsNames the first
    /// row gives the column names (a blank or repeated name gets the default ColumnN name),
    /// otherwise every row is data.
    /// </summary>
    static class WorkbookReader
    {
        internal static DataSet Read(global::ExcelDataReader.IExcelDataReader reader, bool firstRowAsNames)
        {
            DataSet ds = new DataSet();
            do
            {
                DataTable table = new DataTable(reader.Name);
                bool first = true;
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                        table.Columns.Add(null, typeof(object));
                    if (first && firstRowAsNames)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = System.Convert.ToString(reader.GetValue(i));
                            if (name != "" && !table.Columns.Contains(name))
                                table.Columns[i].ColumnName = name;
                        }
                    }
                    else
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[i] = reader.GetValue(i) ?? System.DBNull.Value;
                        table.Rows.Add(row);
                    }
                    first = false;
                }
                ds.Tables.Add(table);
            } while (reader.NextResult());
            return ds;
        }
    }
}

namespace ExcelDataReader
{
    /// <summary>
    /// Reads the whole workbook in the constructor (the caller closes the stream right after),
    /// every row as data, and gives each sheet that has rows one blank row after its last, as
    /// the caller expects the table: it drops blank leading rows and columns and that last row.
    /// </summary>
    public class ExcelDataReader
    {
        public ExcelDataReader(Stream stream)
        {
            using (global::ExcelDataReader.IExcelDataReader reader = global::ExcelDataReader.ExcelReaderFactory.CreateReader(stream))
                WorkbookData = global::Excel.WorkbookReader.Read(reader, false);
            foreach (DataTable table in WorkbookData.Tables)
                if (table.Rows.Count > 0)
                    table.Rows.Add(table.NewRow());
        }

        public DataSet WorkbookData { get; private set; }
    }
}
