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
        public void GridFilledFromATableIsEditedAndReadByTheProgramsGridHelpers()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(long));
            table.Columns.Add("Title");
            table.Columns.Add("IsChecked", typeof(bool));
            foreach (object[] row in new[] { new object[] { 1L, "الف", false }, new object[] { 2L, "ب", false }, new object[] { 3L, "پ", false } })
                table.Rows.Add(row);
            using (Form host = new Form())
            {
                GridEX bound = new GridEX();
                bound.DesignTimeLayout = new GridEXLayout { LayoutString = "ID|شماره|text|ID|60\nTitle|عنوان|text|Title|120\nIsChecked|انتخاب|check|IsChecked|50\nbtnDelete|حذف|link||40" };
                GridEX list = new GridEX();
                list.DesignTimeLayout = new GridEXLayout { LayoutString = "ID|شماره|text||60\nTitle|عنوان|text||120" };
                host.Controls.Add(bound);
                host.Controls.Add(list);
                host.Show();

                bound.SetDataBinding(table, "");
                Assert.Equal(3, bound.RowCount);
                CF.SetGridCheckValue(bound, 1, "IsChecked", true);
                Assert.Equal(true, table.Rows[1]["IsChecked"]);
                CF.MoveToRow(bound, 2);
                CF.MoveToRow(bound, 7);   // past the end: stays
                Assert.Equal(2, bound.CurrentRow.RowIndex);

                foreach (GridEXRow r in bound.GetRows())
                    list.AddItem(CF.GetGrixEXRowValues(r).Take(2).ToArray());
                CF.DeleteRow(list, 1);
                Assert.Equal(new object[] { 3L, "پ" }, CF.GetGrixEXRowValues(list.GetRow(1)));
                CF.DeleteRow(list, 1);   // the last row: the selection moves back
                Assert.Equal(1, list.RowCount);
                Assert.Equal(0, list.CurrentRow.RowIndex);
            }
        }

        [Fact]
        public void ExcelImportCleansTheSheetAsTheProgramExpects()
        {
            string file = Path.Combine(TestUtil.TempFolder(), "students.xls");
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            sheet.CreateRow(0);   // a blank leading row
            string[][] rows = { new[] { "شماره", "", "نام" }, new[] { "1001", "x", "علي" }, new[] { "1002", "y", "مريم" } };
            for (int i = 0; i < rows.Length; i++)
            {
                IRow row = sheet.CreateRow(i + 1);
                for (int j = 0; j < 3; j++)
                    if (rows[i][j] != "") row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (FileStream fs = File.Create(file))
                book.Write(fs);

            DataTable result = new ExcelExportClass().getDataSet(file).Tables[0];
            Assert.Equal(2, result.Columns.Count);   // the column without a header is dropped
            Assert.Equal(new[] { "شماره", "1001", "1002" }, result.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());   // header kept, every row of the sheet read
            Assert.Equal("مريم", result.Rows[2][1]);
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
            TestUtil.OnForm<Form>(dialog =>
            {
                // Mono's save dialog: the second plain ComboBox holds the file name
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Last().Text = file;
                dialog.AcceptButton.PerformClick();
            });
            Assert.True(new ExcelExportClass().SaveDataSet(ds));
            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2).ToArray());
            Assert.Equal(new[] { "\"شماره\"\t\"نام\"", "\"1001\"\t\"علي \"\"کوچک\"\"\"" }, File.ReadAllLines(file, Encoding.Unicode));
        }
    }
}
