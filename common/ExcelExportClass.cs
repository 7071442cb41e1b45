/*
 * Reads Excel workbooks into DataSets, and writes a DataSet or a DataGridView's contents to an
 * .xls file the user picks in a save dialog. getDataSet chooses a reader by file extension: .xlsx
 * files go through the OpenXml reader with the first row as headers and are returned untouched,
 * while other files go through the binary reader and are then trimmed by repairDataSet. Both save
 * methods export through RKLib's Export, re-encode the written file from UTF-8 to UTF-16, and
 * reset the working directory to the install path, because the dialog may change it. Any exception
 * while reading yields null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Excel;
using RKLib.ExportData;
using System.IO;
using System.Text;

namespace common
{
    public class ExcelExportClass
    {
        public ExcelExportClass()
        {
           
        }

        /// <summary>
        /// Trims the first table in place. Leading rows are dropped while their first cell is null,
        /// an empty string or DBNull. Columns are then dropped where the new first row's cell is
        /// null or empty, and DBNull counts as empty because its ToString is "". Finally the last
        /// row is dropped.
        /// </summary>
        private DataSet repairDataSet(DataSet ds)
        {
            while (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0][0] == null)
                {
                    ds.Tables[0].Rows.RemoveAt(0);
                }
                else if (ds.Tables[0].Rows[0][0].Equals(""))
                {
                    ds.Tables[0].Rows.RemoveAt(0);
                }
                else if (ds.Tables[0].Rows[0][0].GetType().Equals(Type.GetType("System.DBNull")))
                {
                    ds.Tables[0].Rows.RemoveAt(0);
                }
                else break;
            }

            List<int> colNumbers = new List<int>();
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Rows[0][i] == null || ds.Tables[0].Rows[0][i].ToString().Equals(""))
                    colNumbers.Add(i);
            }

            if (colNumbers.Count > 0)
            {
                // Removal runs from the highest index down so the earlier indices stay valid. For
                // example, with columns 1 and 3 empty, removing 3 first leaves column 1 where it
                // was.
                for (int i = colNumbers.Count - 1; i >= 0; i--)
                    ds.Tables[0].Columns.RemoveAt(colNumbers[i]);
            }

            List<int> colNumbers2 = new List<int>();
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                if (ds.Tables[0].Rows[0][i] == null || ds.Tables[0].Rows[0][i].ToString().Equals(""))
                    colNumbers2.Add(i);
            }
            if (colNumbers2.Count > 0)
            {
                for (int i = colNumbers2.Count - 1; i >= 0; i--)
                    ds.Tables[0].Columns.RemoveAt(colNumbers2[i]);
            }

            // Drops the final row whatever it contains.
            if (ds.Tables[0].Rows.Count > 0)
                ds.Tables[0].Rows.RemoveAt(ds.Tables[0].Rows.Count - 1);

            return ds;
        }
        public DataSet getDataSet(string excelFileName)
        {
            try
            {
                // This matches ".xlsx" anywhere after the first character, ignoring case, so
                // "a.XLSX" takes this branch.
                if (excelFileName.ToLower().IndexOf(".xlsx") > 0)
                {
                    FileStream stream = File.Open(excelFileName, FileMode.Open, FileAccess.Read);
                    DataSet ds2;
                    IExcelDataReader  excelReader = Excel.ExcelReaderFactory.CreateOpenXmlReader(stream);
                    // The first sheet row becomes the column names rather than a data row.
                    excelReader.IsFirstRowAsColumnNames = true;
                    ds2 = excelReader.AsDataSet();
                    excelReader.Close();
                    return ds2;
                }

                FileStream fs = new FileStream(excelFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                ExcelDataReader.ExcelDataReader xlReader = new ExcelDataReader.ExcelDataReader(fs);
                
                fs.Close();
                DataSet ds = xlReader.WorkbookData;

                // Empty workbooks give null, the same result the caller gets on a read failure.
                if (commonFunction.isDataSetEmpty(ds))
                    return null;

                ds = repairDataSet(ds);
                return ds;

            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Rewrites the file in place, reading it as UTF-8 and writing it back as UTF-16 with a
        /// byte order mark. WriteAllLines also normalises the line endings.
        /// </summary>
        private void saveFileAsUnicode(string fileName)
        {
            string[] lines = System.IO.File.ReadAllLines(fileName, Encoding.UTF8);
            System.IO.File.WriteAllLines(fileName, lines, Encoding.Unicode);
        }

        /// <summary>
        /// Returns true only when the user confirms the dialog. Only the first table is exported.
        /// </summary>
        public bool SaveDataSet(DataSet ds)
        {
            string installPath = commonFunction.getInstallPath();

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel File|*.xls";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {

                RKLib.ExportData.Export exporter = new Export("Win");
                // Exports a copy, so the caller's table is not handed to the exporter.
                exporter.ExportDetails(ds.Tables[0].Copy(), Export.ExportFormat.Excel, saveDialog.FileName);
                this.saveFileAsUnicode(saveDialog.FileName);
                Directory.SetCurrentDirectory(installPath);
                return true;
            }
            else
            {
                Directory.SetCurrentDirectory(installPath);
                return false;
            }

        }
        /// <summary>
        /// Builds an all-text table with one column per grid column, named by its header text. Each
        /// cell is converted with Convert.ToString, so a null value becomes "".
        /// </summary>
        private DataTable ConvertGridToDataTable(DataGridView dgv)
        {
            DataTable data = new DataTable();

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                data.Columns.Add(column.HeaderText);
            }

            foreach (DataGridViewRow row in dgv.Rows)
            {
                object[] newRow = new object[dgv.Columns.Count];
                int i = 0;
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    newRow[i] = Convert.ToString(row.Cells[i].Value);
                    i++;
                }
                data.Rows.Add(newRow);
            }
            return data;
        }

        public bool SaveDataGridView(DataGridView dgv)
        {
            string installPath = commonFunction.getInstallPath();


            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel File|*.xls";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                RKLib.ExportData.Export exporter = new Export("Win");
                exporter.ExportDetails(ConvertGridToDataTable(dgv), Export.ExportFormat.Excel, saveDialog.FileName);
                this.saveFileAsUnicode(saveDialog.FileName);
                Directory.SetCurrentDirectory(installPath);
                return true;
            }
            else
            {
                Directory.SetCurrentDirectory(installPath);
                return false;
            }
        }
    }
}
