/*
 * Reads and writes a UTF-8 text format in which each field is followed by "|" and each record by
 * ";". An instance handles one file: openFileForWrite recreates it for the writeRecord methods,
 * while openFileForRead loads all text into memory for hasNexRecord and readRecord, which advance
 * fsInd. The static helpers run a query, replace null or empty values with "??" and save the rows
 * as a ".acf" file. They return a createrdFileCode with the row count and a hash of the text, and
 * repairNullValueToSaveInDB turns "??" back into empty strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace common
{
    
    public class filing
    {
        private string filename;
        private FileStream fs;
        /// <summary>
        /// Whole file text for reading; fsInd is the index of the next unread character.
        /// </summary>
        private String content;
        private int fsInd;
        /// <summary>
        /// Set by either open method and not cleared afterwards, not even by closeFile.
        /// </summary>
        private bool isOpen;
        private string field_seperator = "|";
        private string record_seperator = ";";

        public filing(string path,string filename)
        {
            this.filename = path + "\\" + filename;
            isOpen = false;
        }

        /// <summary>
        /// Only the write stream is closed; after openFileForRead fs is unset and the resulting
        /// exception is swallowed. Because isOpen stays true, a later openFileForWrite on this
        /// instance returns without reopening.
        /// </summary>
        public void closeFile()
        {
            if (!isOpen)
            {
                return;
            }

            try
            {
                fs.Close();
            }
            catch
            {
            }
        }

        public void openFileForWrite()
        {
            if (isOpen)
            {
                return;
            }
            // An existing file is deleted first, so writing starts from an empty file.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            fs = File.Create(filename);
            isOpen = true;
        }

        public void openFileForRead()
        {
            if (!File.Exists(filename))
            {
                throw new Exception("فایل برای خواندن وجود ندارد");
            }
            // The true flag affects only the preamble; GetString keeps a leading byte order mark
            // as U+FEFF in content, and the GetBytes calls in this class write none.
            UTF8Encoding temp = new UTF8Encoding(true);
            byte[] data = File.ReadAllBytes(filename);
            content = temp.GetString(data);

            isOpen = true;
            fsInd = 0;
        }

        /// <summary>
        /// Builds all text first and writes once; values are not escaped, so a "|" inside a value
        /// adds a field and "|;" ends the record early when read back.
        /// </summary>
        public void writeRecords(List<string[]> records)
        {
            if (!isOpen)
            {
                throw new Exception("فایل برای نوشتن باز نشده است");
            }
            string textToWrite = "";
            foreach (string[] record in records)
            {
                for (int i = 0; i < record.Length; i++)
                {
                    textToWrite += record[i] + field_seperator;
                }
                
                textToWrite += record_seperator;
            }
            byte[] data = new System.Text.UTF8Encoding(true).GetBytes(textToWrite);
            fs.Write(data, 0, data.Length);
            
        }

        public void writeRecord(string[] record)
        {
            if (!isOpen)
            {
                throw new Exception("فایل برای نوشتن باز نشده است");
            }
            string textToWrite = "";

            for (int i = 0; i < record.Length; i++)
            {
                textToWrite += record[i] + field_seperator;
            }

            textToWrite += record_seperator;

            byte[] data = new System.Text.UTF8Encoding(true).GetBytes(textToWrite);
            fs.Write(data, 0, data.Length);

        }

        /// <summary>
        /// Each cell goes through ToString, so DBNull becomes an empty field.
        /// </summary>
        public void writeRecord(DataRow dr)
        {
            if (!isOpen)
            {
                throw new Exception("فایل برای نوشتن باز نشده است");
            }
            string textToWrite = "";

            for (int i = 0; i < dr.ItemArray.Length; i++)
            {
                textToWrite += dr[i].ToString() + field_seperator;
            }

            textToWrite += record_seperator;

            byte[] data = new System.Text.UTF8Encoding(true).GetBytes(textToWrite);
            fs.Write(data, 0, data.Length);

        }

        /// <summary>
        /// True while unread characters remain, without checking that they form a full record;
        /// throws when nothing is open.
        /// </summary>
        public bool hasNexRecord()
        {
            if (!isOpen)
            {
                throw new Exception("فایل برای خواندن باز نشده است");
            }
            if (fsInd >= content.Length)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null at end of text. Characters are gathered until the text ends with "|;", the
        /// record terminator, so a lone ";" inside a field does not end it; if the rest of content
        /// lacks "|;", indexing past the end throws IndexOutOfRangeException.
        /// </summary>
        public string[] readRecord()
        {
            if (!hasNexRecord())
            {
                return null;
            }
            bool chk = true;
            string temp = "";
            while (chk)
            {
                temp = temp + content[fsInd];
                fsInd++;
                if (temp.LastIndexOf(field_seperator + record_seperator) >= 0)
                {
                    chk = false;
                }
            }
            // Sizing rec as c - 1 assumes the tokenizer yields each field plus a final ";" token,
            // which the extra next() call skips; "a|b|;" gives {"a", "b"}.
            StringTokenizer tk = new StringTokenizer(temp,field_seperator);
            int c = tk.getCount();
            string[] rec = new string[c - 1];
            int i = 0;
            while (tk.hasNext())
            {
                rec[i] = tk.next();
                i++;
                if (i == c - 1)
                {
                    tk.next();
                }
            }
            return rec;
        }

        /// <summary>
        /// Same encoding as writeRecords, with the separators written as literals, returning the
        /// bytes instead of writing them.
        /// </summary>
        private static byte[] getAllBytes(List<string[]> records)
        {
            string textToWrite = "";
            foreach (string[] record in records)
            {
                for (int i = 0; i < record.Length; i++)
                {
                    textToWrite += record[i] + "|";
                }

                textToWrite += ";";
            }
            byte[] data = new System.Text.UTF8Encoding(true).GetBytes(textToWrite);
            return data;
        }
        
        public static createrdFileCode getFileCode(string tableName, string code, long count)
        {
            createrdFileCode res = new createrdFileCode();
            res.tableName = tableName;
            res.code = code;
            res.count = count.ToString();
            return res;
        }

        /// <summary>
        /// Overwrites pathToCreateFiles\fileName.acf with the query result. An empty result writes
        /// the single record "empty|;" with count 0; otherwise each row becomes one record and the
        /// progress bar, if given, advances per row. The returned code is string.GetHashCode of the
        /// written text, which .NET does not promise to keep stable across runtimes or, on .NET
        /// Core, across processes.
        /// </summary>
        public static createrdFileCode saveDbTableInFile(string pathToCreateFiles, string sql, DBAccess db, string fileName,ProgressBar progress)
        {
            DataSet ds;
            List<string[]> values = new List<string[]>();
            string recordsToFile;
            long count = 0;
            db.SelectSql = sql;
            ds = db.GetDataSet();
            count = 0;
            if (commonFunction.isDataSetEmpty(ds))
            {
                string[] temp = { "empty" };
                recordsToFile = "";
                values.Add(temp);
                foreach (string str in temp)
                {
                    recordsToFile += str + "|";
                }
                recordsToFile += ";";
            }
            else
            {
                count = ds.Tables[0].Rows.Count;
                if (progress != null)
                {
                    progress.Value = 0;
                    progress.Maximum = ds.Tables[0].Rows.Count;
                }

                recordsToFile = "";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    recordsToFile += repairNullValueToSaveInFileToString(dr);

                    if (progress != null)
                    {
                        progress.Value++;
                    }
                }
            }
            File.WriteAllBytes(pathToCreateFiles + "\\" + fileName + ".acf", new System.Text.UTF8Encoding(true).GetBytes(recordsToFile));

            return getFileCode(fileName, recordsToFile.GetHashCode() + "", count);
        }

        /// <summary>
        /// The table name doubles as the file name. condition and orderByFields are appended as raw
        /// SQL and must not be null; "" skips the clause, so table "T", condition "id&gt;5" and no
        /// order give "SELECT * FROM T WHERE id&gt;5".
        /// </summary>
        public static createrdFileCode saveDbTableInFile(string pathToCreateFiles, string tableName, DBAccess db, string condition, string orderByFields, ProgressBar progress)
        {
            string sql = "SELECT * FROM " + tableName;
            if (!condition.Equals(""))
            {
                sql += " WHERE " + condition;
            }
            if (!orderByFields.Equals(""))
            {
                sql += " ORDER BY " + orderByFields;
            }

            return saveDbTableInFile(pathToCreateFiles, sql, db, tableName, progress);

        }

      

        /// <summary>
        /// Changes the given array in place and returns it; null and empty entries become "??" so
        /// no field is written as empty text.
        /// </summary>
        public static string[] repairNullValueToSaveInFile(string[] record)
        {
            for (int i = 0; i < record.Length; i++)
            {
                if (record[i] == null)
                {
                    record[i] = "??";
                }
                if (record[i].Equals(""))
                {
                    record[i] = "??";
                }
            }

            return record;
        }

        /// <summary>
        /// Reverse of the above, also in place: null and "??" become "".
        /// </summary>
        public static string[] repairNullValueToSaveInDB(string[] record)
        {
            for (int i = 0; i < record.Length; i++)
            {
                if (record[i] == null)
                {
                    record[i] = "";
                }
                if (record[i].Equals("??"))
                {
                    record[i] = "";
                }
            }

            return record;
        }

        /// <summary>
        /// Returns a new array; DataRow cells hold DBNull rather than null for database nulls, and
        /// DBNull's ToString is "", so those also become "??".
        /// </summary>
        public static string[] repairNullValueToSaveInFile(DataRow record)
        {
            string[] res = new string[record.ItemArray.Length];
            for (int i = 0; i < record.ItemArray.Length; i++)
            {
                if (record[i] == null)
                {
                    res[i] = "??";
                }
                else if (record[i].ToString().Equals(""))
                {
                    res[i] = "??";
                }
                else
                {
                    res[i] = record[i].ToString();
                }
            }
            return res;
        }

        /// <summary>
        /// Same rule as the array form but builds one finished record; a row (5, DBNull, "x") gives
        /// "5|??|x|;".
        /// </summary>
        public static string repairNullValueToSaveInFileToString(DataRow record)
        {
            string res = "";
            for (int i = 0; i < record.ItemArray.Length; i++)
            {
                if (record[i] == null)
                {
                    res += "??|";
                }
                else if (record[i].ToString().Equals(""))
                {
                    res += "??|";
                }
                else
                {
                    res += record[i].ToString() + "|";
                }
            }
            res += ";";
            return res;
        }

    }
}
