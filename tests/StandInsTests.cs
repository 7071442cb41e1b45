/*
 * Checks both directions of ExcelExportClass. Reading: the test builds a small .xls with NPOI,
 * loads it through getDataSet and checks how the sheet is cleaned. Writing: it saves a DataSet
 * through SaveDataSet, answering the save dialog with a handler queued by TestUtil.OnForm, then
 * reads the bytes back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class StandInsTests
    {
        [Fact]
        public void ExcelImportCleansTheSheetAsTheProgramExpects()
        {
            string file = Path.Combine(TestUtil.TempFolder(), "students.xls");
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            // The header sits on the second sheet row, so the import has to look past an empty
            // first row to find it.
            sheet.CreateRow(0);   // a blank leading row
            // The middle header is empty, so no cell is created for it, while the data rows do
            // fill that column with "x" and "y". The name therefore moves to index 1 once the
            // headerless column is dropped.
            string[][] rows = { new[] { "شماره", "", "نام" }, new[] { "1001", "x", "علي" }, new[] { "1002", "y", "مريم" } };
            for (int i = 0; i < rows.Length; i++)
            {
                IRow row = sheet.CreateRow(i + 1);
                for (int j = 0; j < 3; j++)
                    if (rows[i][j] != "") row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (FileStream fs = File.Create(file))
                book.Write(fs);

            // The sheet comes back as the first table of the returned DataSet, with the header row
            // read as an ordinary data row.
            DataTable result = new ExcelExportClass().getDataSet(file).Tables[0];
            Assert.Equal(2, result.Columns.Count);   // the column without a header is dropped
            Assert.Equal(new[] { "شماره", "1001", "1002" }, result.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());   // header kept, every row of the sheet read
            Assert.Equal("مريم", result.Rows[2][1]);
            // A path that does not exist yields null instead of a DataSet.
            Assert.Null(new ExcelExportClass().getDataSet(file + ".missing.xls"));
        }

        [Fact]
        public void ExcelExportWritesUnicodeTabSeparatedText()
        {
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add("Students");
            table.Columns.Add("شماره");
            table.Columns.Add("نام");
            table.Rows.Add("1001", "علي \"کوچک\"");
            string file = Path.Combine(TestUtil.TempFolder(), "list.xls");
            vars.InstallPath = Path.GetDirectoryName(file);
            // The handler is queued before SaveDataSet runs, because the save dialog it answers is
            // modal and blocks the call.
            TestUtil.OnForm<Form>(dialog =>
            {
                // Mono's save dialog: the second plain ComboBox holds the file name
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Last().Text = file;
                dialog.AcceptButton.PerformClick();
            });
            Assert.True(new ExcelExportClass().SaveDataSet(ds));
            byte[] bytes = File.ReadAllBytes(file);
            // FF FE is the UTF-16 little-endian byte order mark, the same encoding as
            // Encoding.Unicode used to read the lines below.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2).ToArray());
            // Each value is wrapped in double quotes, embedded quotes are doubled, columns are
            // joined by a tab, and the header line comes first.
            Assert.Equal(new[] { "\"شماره\"\t\"نام\"", "\"1001\"\t\"علي \"\"کوچک\"\"\"" }, File.ReadAllLines(file, Encoding.Unicode));
        }
    }
}
