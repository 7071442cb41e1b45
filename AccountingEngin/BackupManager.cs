/*
 * Saves and restores accounting data as a packed DataSet file. For a full backup, GetTablesFromDB
 * reads the table list, CreateDependedFiscalYearCondition limits fiscal-year tables to one year,
 * and CreateBackupInfoFile adds a metadata table. A restore first checks the file with
 * CheckFullBackupFile or CheckInternetBackupFile. It then rebuilds the table list from the file's
 * own BackupTables copy through GetTablesFromFile. Rows are deleted in reverse table order and
 * then inserted or merged in forward order, using FindInDataSet, CreateUpdatedRowCondition,
 * CreateDeleteRowCondition and AddValueToUpdateList. The internet restore also renumbers document
 * ids through RepairDataSetContent before writing. Failing steps return false or null and leave a
 * message in errorTitle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using SchoolAccounting;

namespace AccountingEngin
{
    public class BackupManager
    {
        #region Class Declaration
        /// <summary>
        /// Holds the message of the most recent failure; methods set it just before returning false
        /// or null and never clear it on success, so callers should read it only after a failed
        /// call.
        /// </summary>
        public string errorTitle = "";
        /// <summary>
        /// Name of the metadata table inside a backup DataSet; the same name is used when writing
        /// the file and when CheckFullBackupFile, CheckInternetBackupFile and the restore methods
        /// look the table up.
        /// </summary>
        public string BackupInfoFileName = "BackupInfo";
        /// <summary>
        /// Builds a one-row metadata table; since Columns.Add(name) creates string columns, every
        /// value is stored as text, which is why the check methods compare with ToString.
        /// </summary>
        public DataTable CreateBackupInfoFile(string backupType, long orgId, long createDate, string title, int fiscalYearId)
        {
            DataTable dt = new DataTable(BackupInfoFileName);
            dt.Columns.Add("backupType");
            dt.Columns.Add("createDate");
            dt.Columns.Add("title");
            dt.Columns.Add("orgId");
            dt.Columns.Add("fiscalYearId");
            dt.Columns.Add("dbVersion");
            dt.Columns.Add("systemName");
            dt.Columns.Add("IsDelivered");
            DataRow dr = dt.NewRow();
            dr["backupType"] = backupType;
            dr["createDate"] = createDate.ToString();
            dr["title"] = title;
            dr["orgId"] = orgId.ToString();
            dr["fiscalYearId"] = fiscalYearId.ToString();
            dr["dbVersion"] = common.Variables.dbVersion.ToString();
            dr["systemName"] = common.vars.systemName;
            // IsDelivered starts as "0"; CheckInternetBackupFile rejects a file whose value is
            // still "0".
            dr["IsDelivered"] = "0"; // بعد از استفاده از نسخه اینترنتی و جواب گرفتن از پایگاه پر می کنیم
            dt.Rows.Add(dr);
            return dt;
        }


        /// <summary>
        /// Returns false and sets errorTitle if there are no tables, if reading fails or if packing
        /// or writing fails; the progress form is closed on each of these paths after it has been
        /// shown.
        /// </summary>
        public bool CreateFullBackup(string path, string fileName, int fiscalYearId)
        {
            // An empty condition selects every table that is both in the database and listed in
            // BackupTables, in rowOrder; null means neither query part matched.
            TableClass[] tables = GetTablesFromDB("");
            if (tables == null)
            {
                errorTitle = "هيچ جدولي براي ايجاد نسخه پشتيبان وجود ندارد";
                return false;
            }

            common.frmProgress frm1 = new common.frmProgress();
            frm1.Show();
            // The maximum is the table count plus two, while the loop adds one per table and one
            // more after the metadata table.
            frm1.progressBar1.Maximum = tables.Length + 2;
            System.Windows.Forms.Application.DoEvents();
            DataSet ds;
            DataSet ds1 = new DataSet();
            common.DBAccess db;
            string cond="";
            try
            {
                db = common.commonFunction.getDB();
                foreach (TableClass t in tables)
                {
                    frm1.progressBar1.Value += 1;
                    // Fiscal-year tables get a filter for the chosen year; other tables get an
                    // empty condition, so no year filter is built for them.
                    cond = CreateDependedFiscalYearCondition(fiscalYearId, t);
                    db.SetTableName(t.name);
                    // The BackupTables rows are saved in rowOrder because GetTablesFromFile later
                    // reads them back in stored order, and that order drives the restore. The
                    // order is removed for other tables because the same db object carries
                    // settings from the previous iteration.
                    if (t.name.ToLower().Equals("backuptables")) { db.SetOrderBy("rowOrder"); }
                    else db.RemoveOrderBy();
                    db.SetCondition(cond);
                    ds = db.GetDataSet();
                    // Renaming the result table lets the restore find each table's rows by name
                    // with ds.Tables[t.name].
                    ds.Tables[0].TableName = t.name;
                    // A DataTable can belong to only one DataSet, so a copy is added instead of
                    // the table that belongs to ds.
                    ds1.Tables.Add(ds.Tables[0].Copy());
                }

                // اضافه کردن جدول اطلاعات فایل
                ds1.Tables.Add(CreateBackupInfoFile(BackupTypes.Full, SchoolAccounting.Properties.Settings.Default.currentOrgId, DateTimeManager.GetNowDateLong(), FiscalYears.getFiscalYearTitle(fiscalYearId), fiscalYearId));
                frm1.progressBar1.Value += 1;
                db.Clear();
            }
            catch (Exception ex)
            {
                frm1.Close();
                errorTitle = "خطا در هنگام خواندن اطلاعات از بانک جهت ايجاد فايل پشتيبان\n" + ex.Message;
                return false;
            }
            // Packing and writing are in a separate try so their errors get their own message; the
            // file goes to path plus a backslash plus fileName.
            try
            {
                byte[] buffer = common.DataPacker.PackDataSet(ds1);
                System.IO.File.WriteAllBytes(path + @"\" + fileName, buffer);
            }
            catch (Exception ex)
            {
                frm1.Close();
                errorTitle = "خطا در هنگام ايجاد بسته فايل پشتيبان\n" + ex.Message;
                return false;
            }

            frm1.Close();
            return true;
        }

        /// <summary>
        /// Combines the sys.tables catalog with the BackupTables registry into TableClass entries
        /// with their column lists. cond is spliced into both WHERE clauses as an extra AND term.
        /// </summary>
        public TableClass[] GetTablesFromDB(string cond)
        {
            string sql = @"select name as tableName, object_id,BackupTables.rowOrder, pk1, pk2, pk3, pk4, mustBeSend, sendCondition, deleteState, 
BackupTables.isDependedWithFiscalYear, colName1, colName2, tableName1, tableName2, tableColName1, tableColName2 
 from sys.tables 
INNER JOIN BackupTables ON sys.tables.name = BackupTables.tableName 
 where name<>'sysdiagrams' " + (cond.Equals("") ? "" : "AND(" + cond + ")") + @" order by BackupTables.rowOrder ";
            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();
            // No registered tables gives null instead of an empty array; CreateFullBackup relies
            // on this null.
            if (common.commonFunction.isDataSetEmpty(ds)) return null;
            List<TableClass> lst = new List<TableClass>();
            // The second query returns one row per column of each table. It is sorted by the same
            // rowOrder as the first query so that each table's column rows come in one run, in the
            // same sequence as the table rows.
            sql = @"select sys.tables.name as tableName, 
        sys.columns.name as colName, sys.columns.system_type_id, BackupTables.rowOrder 
 from sys.tables inner join sys.columns on sys.tables.object_id= sys.columns.object_id 
INNER JOIN BackupTables ON sys.tables.name = BackupTables.tableName 
 where sys.tables.name<>'sysdiagrams' " + (cond.Equals("") ? "" : "AND(" + cond + ")") + @" order by BackupTables.rowOrder ";
            db.SelectSql = sql;
            TableClass tc;
            ColumnClass cc;
            DataSet ds1 = db.GetDataSet();
            // j walks the column rows in step with the table rows instead of filtering per table;
            // this depends on the shared rowOrder sort above.
            int j = 0;
            DataRow dr = ds1.Tables[0].Rows[j];
            foreach (DataRow dr1 in ds.Tables[0].Rows)
            {
                tc = new TableClass();
                tc.name = dr1["tableName"].ToString();
                tc.cols = new List<ColumnClass>();
                // Flags are stored as numbers in BackupTables, so a flag is true only when its
                // text is exactly "1".
                tc.isDependedWithFiscalYear = dr1["isDependedWithFiscalYear"].ToString().Equals("1");
                tc.colName1 = dr1["colName1"].ToString();
                tc.tableColName1 = dr1["tableColName1"].ToString();
                tc.tableName1 = dr1["tableName1"].ToString();
                tc.colName2 = dr1["colName2"].ToString();
                tc.tableColName2 = dr1["tableColName2"].ToString();
                tc.tableName2 = dr1["tableName2"].ToString();
                tc.pk1 = dr1["pk1"].ToString();
                tc.pk2 = dr1["pk2"].ToString();
                tc.pk3 = dr1["pk3"].ToString();
                tc.pk4 = dr1["pk4"].ToString();
                tc.mustBeSend = dr1["mustBeSend"].ToString().Equals("1");
                tc.sendCondition = dr1["sendCondition"].ToString();
                tc.deleteState = dr1["deleteState"].ToString().Equals("1");
                // Consumes column rows while they name the current table. When the names differ,
                // dr is left pointing at the first column of the next table for the next outer
                // iteration.
                while (dr["tableName"].ToString().Equals(dr1["tableName"].ToString()))
                {
                    cc = new ColumnClass();
                    cc.name = dr["colName"].ToString();
                    cc.type = Convert.ToInt32(dr["system_type_id"].ToString());
                    tc.cols.Add(cc);
                    j++;
                    // Stops at the last column row so Rows[j] is not read past the end.
                    if (j >= ds1.Tables[0].Rows.Count) { break; }
                    dr = ds1.Tables[0].Rows[j];
                }
                lst.Add(tc);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Reads the BackupTables rows whose mustBeSend is 1, in rowOrder, without joining
        /// sys.tables, so column lists are not loaded. Returns null when no row qualifies.
        /// </summary>
        public TableClass[] GetTablesForSend()
        {
            string sql = @"select * from  BackupTables where (mustBeSend=1) order by BackupTables.rowOrder ";
            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(ds)) return null;
            List<TableClass> lst = new List<TableClass>();
            TableClass tc;
            foreach (DataRow dr1 in ds.Tables[0].Rows)
            {
                tc = new TableClass();
                tc.name = dr1["tableName"].ToString();
                tc.cols = new List<ColumnClass>();
                tc.isDependedWithFiscalYear = dr1["isDependedWithFiscalYear"].ToString().Equals("1");
                tc.colName1 = dr1["colName1"].ToString();
                tc.tableColName1 = dr1["tableColName1"].ToString();
                tc.tableName1 = dr1["tableName1"].ToString();
                tc.colName2 = dr1["colName2"].ToString();
                tc.tableColName2 = dr1["tableColName2"].ToString();
                tc.tableName2 = dr1["tableName2"].ToString();
                tc.pk1 = dr1["pk1"].ToString();
                tc.pk2 = dr1["pk2"].ToString();
                tc.pk3 = dr1["pk3"].ToString();
                tc.pk4 = dr1["pk4"].ToString();
                tc.mustBeSend = dr1["mustBeSend"].ToString().Equals("1");
                tc.sendCondition = dr1["sendCondition"].ToString();
                tc.deleteState = dr1["deleteState"].ToString().Equals("1");
                // The column list created above is replaced with null, so callers get no column
                // information from this method.
                tc.cols = null;
                lst.Add(tc);
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Builds a SQL filter that limits a table to one fiscal year, following up to two
        /// foreign-key hops recorded in its TableClass. A table not tied to a fiscal year gets an
        /// empty string.
        /// </summary>
        private string CreateDependedFiscalYearCondition(int fiscalYearId, TableClass t)
        {
            string cond = "";
            if (t.isDependedWithFiscalYear)
            {
                // An empty tableName1 means the table has its own fiscalYearId column; with
                // fiscalYearId 5 the result is "(fiscalYearId=5)".
                if (t.tableName1.Equals(""))
                {
                    cond = "(fiscalYearId=" + fiscalYearId + ")";
                }
                else
                {
                    if (t.tableName2.Equals(""))
                    {
                        // One hop: colName1 must appear among the tableColName1 values of
                        // tableName1 rows for the year, e.g. "(docId IN (SELECT docId FROM docs
                        // WHERE  (fiscalYearId=5)))".
                        cond = "(" + t.colName1 + " IN (SELECT " + t.tableColName1 + " FROM " + t.tableName1 + " WHERE  (fiscalYearId=" + fiscalYearId + ")))";
                    }
                    else
                    {
                        // Two hops: tableName1 is filtered by its colName2 against tableColName2
                        // of tableName2, and only tableName2 carries fiscalYearId.
                        cond = "(" + t.colName1 + " IN (SELECT " + t.tableColName1 + " FROM " + t.tableName1 + " WHERE (" + t.colName2 + " IN (SELECT " + t.tableColName2 + " FROM " + t.tableName2 + " WHERE  (fiscalYearId=" + fiscalYearId + ")))))";
                    }
                }
            }
            return cond;
        }

        /// <summary>
        /// Rebuilds TableClass entries from the BackupTables table stored inside the backup, so a
        /// restore uses the table order and keys saved with the file rather than the live
        /// database's. Column lists stay null, and the result is an empty array, not null, when the
        /// table has no rows.
        /// </summary>
        public TableClass[] GetTablesFromFile(DataSet ds)
        {
            List<TableClass> lst = new List<TableClass>();
            string tableName0 = "BackupTables";
            foreach (DataRow dr in ds.Tables[tableName0].Rows)
            {
                lst.Add(new TableClass());
                lst[lst.Count - 1].cols = null;
                lst[lst.Count - 1].name = dr["tableName"].ToString();
                lst[lst.Count - 1].isDependedWithFiscalYear = dr["isDependedWithFiscalYear"].ToString().Equals("1");
                // A DBNull cell becomes "" through ToString, which is what the later
                // pk1.Equals("") and tableName1.Equals("") tests look for.
                lst[lst.Count - 1].colName1 = dr["colName1"] == null ? "" : dr["colName1"].ToString();
                lst[lst.Count - 1].tableColName1 = dr["tableColName1"] == null ? "" : dr["tableColName1"].ToString();
                lst[lst.Count - 1].tableName1 = dr["tableName1"] == null ? "" : dr["tableName1"].ToString();
                lst[lst.Count - 1].colName2 = dr["colName2"] == null ? "" : dr["colName2"].ToString();
                lst[lst.Count - 1].tableColName2 = dr["tableColName2"] == null ? "" : dr["tableColName2"].ToString();
                lst[lst.Count - 1].tableName2 = dr["tableName2"] == null ? "" : dr["tableName2"].ToString();
                lst[lst.Count - 1].pk1 = dr["pk1"] == null ? "" : dr["pk1"].ToString();
                lst[lst.Count - 1].pk2 = dr["pk2"] == null ? "" : dr["pk2"].ToString();
                lst[lst.Count - 1].pk3 = dr["pk3"] == null ? "" : dr["pk3"].ToString();
                lst[lst.Count - 1].pk4 = dr["pk4"] == null ? "" : dr["pk4"].ToString();
                lst[lst.Count - 1].mustBeSend = dr["mustBeSend"].ToString().Equals("1");
                lst[lst.Count - 1].sendCondition = dr["sendCondition"] == null ? "" : dr["sendCondition"].ToString();
                lst[lst.Count - 1].deleteState = dr["deleteState"].ToString().Equals("1");
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Returns the unpacked DataSet, or null with errorTitle set when the file is missing or
        /// cannot be read or unpacked.
        /// </summary>
        private DataSet CheckFileAndExtract(string fileName)
        {
            if (!File.Exists(fileName))
            {
                errorTitle = "مسیر فایل پشتيبان به درستی انتخاب نشده است";
                return null;
            }

            try
            {
                byte[] buffer = File.ReadAllBytes(fileName);
                return common.DataPacker.UnpackData(buffer);
            }
            catch (Exception ex)
            {
                errorTitle = "خطا در خواندن بسته فايل پشتيبان\n" + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Treats a missing table, a null row collection and a table with no rows alike as empty.
        /// </summary>
        private bool isDataTableEmpty(DataTable dt)
        {
            if (dt == null) return true;
            if (dt.Rows == null) return true;
            if (dt.Rows.Count == 0) return true;
            return false;
        }


        /// <summary>
        /// Accepts a file only if it unpacks, is not empty, has a non-empty metadata table, is of
        /// the full type and names this system; organisation and fiscal year are not compared here.
        /// </summary>
        public bool CheckFullBackupFile(string fileName)
        {
            DataSet ds = CheckFileAndExtract(fileName);
            if (ds == null) return false;
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                errorTitle = "فايل پشتيبان خالي مي باشد";
                return false;
            }

            try
            {
                // DataTableCollection's string indexer returns null for a missing table, which
                // isDataTableEmpty reports as empty; the catch turns any other failure into the
                // same message.
                if (isDataTableEmpty(ds.Tables[BackupInfoFileName]))
                {
                    errorTitle = "فايل پشتيبان خالي مي باشد";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorTitle = "فايل پشتيبان خالي مي باشد\n" + ex.Message;
                return false;
            }

            // Only the first metadata row is read; CreateBackupInfoFile writes exactly one.
            DataRow info = ds.Tables[BackupInfoFileName].Rows[0];
            if (!info["backupType"].ToString().Equals(BackupTypes.Full))
            {
                errorTitle = "نوع فايل پشتيبان از انواع فايل هاي پشتيباني کامل نمي باشد";
                return false;
            }

            if (!info["systemName"].ToString().Equals(common.vars.systemName))
            {
                errorTitle = "فايل پشتيبان مربوط به سيستم حسابداري مدرسه نمي باشد";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same opening checks as CheckFullBackupFile, then also requires the internet
        /// type, the given organisation and fiscal year, and an IsDelivered value other than "0".
        /// </summary>
        public bool CheckInternetBackupFile(string fileName, long orgId, int fiscalYearId)
        {
            DataSet ds = CheckFileAndExtract(fileName);
            if (ds == null) return false;
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                errorTitle = "فايل پشتيبان خالي مي باشد";
                return false;
            }

            try
            {
                if (isDataTableEmpty(ds.Tables[BackupInfoFileName]))
                {
                    errorTitle = "فايل پشتيبان خالي مي باشد";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorTitle = "فايل پشتيبان خالي مي باشد\n" + ex.Message;
                return false;
            }

            DataRow info = ds.Tables[BackupInfoFileName].Rows[0];
            if (!info["backupType"].ToString().Equals(BackupTypes.Internet))
            {
                errorTitle = "نوع فايل پشتيبان از انواع فايل هاي پشتيباني اينترنتي نمي باشد";
                return false;
            }

            if (!info["systemName"].ToString().Equals(common.vars.systemName))
            {
                errorTitle = "فايل پشتيبان مربوط به سيستم حسابداري مدرسه نمي باشد";
                return false;
            }

            // Ids are compared as text, so orgId 12 matches only the stored string "12".
            if (!info["orgId"].ToString().Equals(orgId.ToString()))
            {
                errorTitle = "فايل پشتيبان مربوط به آموزشگاه جاري نمي باشد";
                return false;
            }

            if (!info["fiscalYearId"].ToString().Equals(fiscalYearId.ToString()))
            {
                errorTitle = "فايل پشتيبان مربوط به سال مالي جاري نمي باشد";
                return false;
            }

            if (info["IsDelivered"].ToString().Equals("0"))
            {
                errorTitle = "اين فايل در پايگاه حسابداري ثبت نگرديده است";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores a full backup in two passes. First it deletes the current rows of the backup's
        /// fiscal year from every fiscal-year table, walking the tables in reverse. Then it writes
        /// all backed-up rows in forward table order. The file's type is not checked here, so
        /// CheckFullBackupFile is expected to run first.
        /// </summary>
        public bool RestorFullBackup(string fileName)
        {
            DataSet ds = CheckFileAndExtract(fileName);
            if (ds == null) return false;
            // The fiscal year in the file's metadata decides which rows are removed, not the year
            // currently selected.
            int fiscalYearId = Convert.ToInt32(ds.Tables[BackupInfoFileName].Rows[0]["fiscalYearId"].ToString());
            long orgId = Convert.ToInt64(ds.Tables[BackupInfoFileName].Rows[0]["orgId"].ToString());
            TableClass[] tables = GetTablesFromFile(ds);
            if (tables == null) return false;
            string condition = "";
            common.DBAccess dbDelete = common.commonFunction.getDB();
            dbDelete.KeepConnection = true;
            // Deletion runs from the last table in rowOrder to the first, the reverse of the
            // insert order used below.
            for (int i = tables.Length - 1; i >= 0; i--)
            {
                // Tables not tied to a fiscal year are not deleted; the second pass merges their
                // rows with the existing ones instead.
                if (tables[i].isDependedWithFiscalYear)
                {
                    condition = "";
                    if (tables[i].tableName1.Equals(""))
                    {
                        condition = "(fiscalYearId=" + fiscalYearId + ")";
                    }
                    else
                    {
                        if (tables[i].tableName2.Equals(""))
                        {
                            condition = "(" + tables[i].colName1 + " IN (SELECT " + tables[i].tableColName1 + " FROM " + tables[i].tableName1 + " WHERE  (fiscalYearId=" + fiscalYearId + ")))";
                        }
                        else
                        {
                            condition = "(" + tables[i].colName1 + " IN (SELECT " + tables[i].tableColName1 + " FROM " + tables[i].tableName1 + " WHERE (" + tables[i].colName2 + " IN (SELECT " + tables[i].tableColName2 + " FROM " + tables[i].tableName2 + " WHERE  (fiscalYearId=" + fiscalYearId + ")))))";
                        }
                    }
                    dbDelete.SetTableName(tables[i].name);
                    dbDelete.SetCondition(condition);
                    dbDelete.Delete();
                }
            }
            dbDelete.Clear();
            common.DBAccess db = common.commonFunction.getDB();
            db.KeepConnection = true;
            // Fiscal-year tables are inserted row by row, since their rows for the year were just
            // deleted; other tables are merged by key against the rows currently in the database.
            foreach (TableClass t in tables)
            {
                db.SetTableName(t.name);
                db.RemoveCondition();
                if (t.isDependedWithFiscalYear)
                {
                    foreach (DataRow dr in ds.Tables[t.name].Rows)
                    {
                        // The field list is reset per row so values from the previous row are not
                        // carried into this insert.
                        db.ResetFieldCount();
                        foreach (DataColumn c in ds.Tables[t.name].Columns)
                        {
                            AddValueToUpdateList(c, dr, db);
                        }
                        db.Insert();
                    }
                }
                else
                {
                    // Loads the table's current rows once; matched rows are removed from this copy
                    // so a later backup row cannot match the same database row again.
                    DataSet ds1 = db.GetDataSet();
                    foreach (DataRow dr in ds.Tables[t.name].Rows)
                    {
                        db.ResetFieldCount();
                        foreach (DataColumn c in ds.Tables[t.name].Columns)
                        {
                            AddValueToUpdateList(c, dr, db);
                        }
                        // Finds a database row whose key columns equal the backup row's, or whose
                        // every column does when no key is defined; -1 means no match.
                        int rowPlace = FindInDataSet(t, ds1, dr);
                        if (rowPlace >= 0)
                        {
                            // A matched row is updated only when the table has a key; with no key,
                            // the match means an identical row already exists and nothing is
                            // written.
                            if (!t.pk1.Equals(""))
                            {
                                condition = CreateUpdatedRowCondition(t, ds.Tables[t.name], ds1.Tables[0].Rows[rowPlace]);
                                if (!condition.Equals(""))
                                {
                                    db.SetCondition(condition);
                                    db.Update();
                                }
                            }
                            ds1.Tables[0].Rows.RemoveAt(rowPlace);
                        }
                        else
                        {
                            // An earlier update may have left a condition on db, so it is cleared
                            // before inserting.
                            db.RemoveCondition();
                            db.Insert();
                        }

                    }
                }
            }
            db.Clear();
            SchoolAccounting.Properties.Settings.Default.DocsCounter += 1;
            SchoolAccounting.Properties.Settings.Default.ChequesCounter += 1;
            return true;
        }

        /// <summary>
        /// Restores an internet backup. Document and document-row ids are renumbered first, then
        /// rows the file replaces are deleted, then rows are inserted or merged, documents are
        /// marked delivered, unused bank accounts with code 1000 are removed and the account list
        /// for the file's organisation is reloaded.
        /// </summary>
        public bool RestorInternetBackup(string fileName)
        {
            DataSet ds = CheckFileAndExtract(fileName);
            if (ds == null) return false;
            int fiscalYearId = Convert.ToInt32(ds.Tables[BackupInfoFileName].Rows[0]["fiscalYearId"].ToString());
            long orgId = Convert.ToInt64(ds.Tables[BackupInfoFileName].Rows[0]["orgId"].ToString());
            TableClass[] tables = GetTablesFromFile(ds);
            if (tables == null) return false;
            // Renumbering has to come before the delete and insert passes, which both work from
            // the renumbered rows.
            RepairDataSetContent(ref ds);
            string condition = "";
            common.DBAccess dbDelete = common.commonFunction.getDB();
            dbDelete.KeepConnection = true;
            for (int i = tables.Length - 1; i >= 0; i--)
            {
                // The users and menus tables are left untouched in both passes.
                if (tables[i].name.ToLower().Equals("users")) continue;
                if (tables[i].name.ToLower().Equals("menus")) continue;
                // Only tables with deleteState, plus OrgFiscalYear and priceTable, have rows
                // deleted; OrgFiscalYear and priceTable without deleteState are then merged in the
                // second pass.
                if (!tables[i].deleteState && !tables[i].name.Equals("OrgFiscalYear") && !tables[i].name.Equals("priceTable")) continue;
                // Without a primary key no per-row delete condition can be built.
                if (tables[i].pk1.Equals("")) continue;
                if (ds.Tables[tables[i].name] == null) continue;
                dbDelete.SetTableName(tables[i].name);
                foreach (DataRow dr in ds.Tables[tables[i].name].Rows)
                {
                    // Each row of the file deletes its counterpart in the database; an empty
                    // condition is skipped, so no unfiltered delete is issued.
                    condition = CreateDeleteRowCondition(tables[i], ds.Tables[tables[i].name], dr);
                    if (condition.Equals(""))
                    {
                    }
                    else
                    {
                        dbDelete.SetCondition(condition);
                        dbDelete.Delete();
                    }
                }
            }
            dbDelete.Clear();
            common.DBAccess db = common.commonFunction.getDB();
            db.KeepConnection = true;
            foreach (TableClass t in tables)
            {
                db.SetTableName(t.name);
                db.RemoveCondition();
                // The skips come after SetTableName and RemoveCondition, so a skipped table still
                // leaves db pointing at that table.
                if (t.name.ToLower().Equals("users")) continue;
                if (t.name.ToLower().Equals("menus")) continue;
                if (ds.Tables[t.name] == null) continue;
                if (ds.Tables[t.name].Rows == null) continue;
                // deleteState tables had their matching rows deleted above, so every file row is
                // inserted; other tables are merged as in RestorFullBackup.
                if (t.deleteState)
                {
                    db.RemoveCondition();
                    foreach (DataRow dr in ds.Tables[t.name].Rows)
                    {
                        db.ResetFieldCount();
                        foreach (DataColumn c in ds.Tables[t.name].Columns)
                        {
                            AddValueToUpdateList(c, dr, db);
                        }
                        db.Insert();
                    }
                }
                else
                {
                    DataSet ds1 = db.GetDataSet();
                    foreach (DataRow dr in ds.Tables[t.name].Rows)
                    {
                        db.ResetFieldCount();
                        foreach (DataColumn c in ds.Tables[t.name].Columns)
                        {
                            AddValueToUpdateList(c, dr, db);
                        }
                        int rowPlace = FindInDataSet(t, ds1, dr);
                        if (rowPlace >= 0)
                        {
                            if (!t.pk1.Equals(""))
                            {
                                condition = CreateUpdatedRowCondition(t, ds.Tables[t.name], ds1.Tables[0].Rows[rowPlace]);
                                if (!condition.Equals(""))
                                {
                                    db.SetCondition(condition);
                                    db.Update();
                                }
                            }
                            ds1.Tables[0].Rows.RemoveAt(rowPlace);
                        }
                        else
                        {
                            db.RemoveCondition();
                            db.Insert();
                        }

                    }
                }
            }
            db.Clear();
            SchoolAccounting.Properties.Settings.Default.DocsCounter += 1;
            SchoolAccounting.Properties.Settings.Default.ChequesCounter += 1;
            // ارسال اسناد به عنوان سند رسیده شده   
            SendAndRecieveManager mgr = new SendAndRecieveManager();
            // Hands the docs table, with its renumbered ids, to the manager that records documents
            // as delivered.
            mgr.SetDocsAsDeliverd(ds.Tables["docs"]);

            db.RemoveCondition();
            db.RemoveOrderBy();
            // Removes bank accounts with code 1000 that no document row uses, after all document
            // rows from the file have been written.
            string sql = "DELETE FROM Account WHERE ([Code]=1000)AND(IsBankAccount=1)AND(ID NOT IN(SELECT accountId FROM docRows)) ";
            db.ExecuteSQL(sql);
            // Reloads accounts for the organisation stored in the file's metadata, not the current
            // setting.
            Accounts.loadAccounts(orgId);
			return true;
		}

		/// <summary>
		/// Gives the file's documents and document rows new ids starting from values supplied by
		/// GetProperValue, and rewrites the matching foreign keys in the dependent tables in
		/// memory. Each listed table must be present in the DataSet, since its Rows are read
		/// without a null check.
		/// </summary>
		private void RepairDataSetContent(ref DataSet ds)
		{
			common.DBAccess dbDoc = common.commonFunction.getDB("docs");
			long last_docId = dbDoc.GetProperValue("docId");
			dbDoc.SetTableName("docRows");
			long last_docRowId = dbDoc.GetProperValue("docRowId");
			// Every document in the file is marked SendAndDeliverd before it is written.
			foreach (DataRow dr1 in ds.Tables["docs"].Rows)
			{
				dr1["SendState"] = Convert.ToString(SendStates.SendAndDeliverd);
			}
			// Tables whose docId refers to docs; DocRows is included, so document rows get their
			// new docId before their own ids change below.
			List<string> tbl = new List<string>();
			tbl.Add("Cheques");
			tbl.Add("DaryaftAzKhazane");
			tbl.Add("docAttachments");
			tbl.Add("DocRows");
			tbl.Add("Products");
			tbl.Add("SalleRecieves");
			tbl.Add("SalleRecievesDone");
			tbl.Add("Salles");
			tbl.Add("saranes");
			tbl.Add("VarizBeKhazane");
			string last_Id;
			string tblCur;
			// Tracks rows already given a new id so they are not rewritten when a new id equals a
			// later old id. Example: old ids 7 and 8 with a start of 8: doc 7 becomes 8 and its
			// rows are marked; doc 8 then becomes 9, and only the rows that originally held 8
			// change.
			HashSet<DataRow> remapped = new HashSet<DataRow>();
			// New ids are consecutive from last_docId in the order of the docs rows.
			foreach (DataRow dr1 in ds.Tables["docs"].Rows)
			{
				last_Id = dr1["docId"].ToString();
				dr1["docId"] = last_docId.ToString();
				foreach (string s1 in tbl)
				{
					tblCur = s1;
					foreach (DataRow dr2 in ds.Tables[tblCur].Rows)
					{
						if (dr2["docId"] != null)
						{
							// Both conditions are needed: the value match finds rows of this
							// document, and the set check excludes rows that already hold a new id
							// equal to last_Id.
							if (!remapped.Contains(dr2) && dr2["docId"].ToString().Equals(last_Id))
							{
								dr2["docId"] = last_docId.ToString();
								remapped.Add(dr2);
							}
						}
					}
				}
				last_docId++;
			}
			// The same remapping is repeated for docRowId across the tables that refer to document
			// rows; the remapped set is shared with the docId pass.
			tbl.Clear();
			tbl.Add("DocRowDetails");
			tbl.Add("DocRowPayments");
			tbl.Add("DocRowSources");
			tbl.Add("DocRowSubsidy");

			foreach (DataRow dr1 in ds.Tables["docRows"].Rows)
			{

				last_Id = dr1["docRowId"].ToString();
				dr1["docRowId"] = last_docRowId.ToString();
				foreach (string s1 in tbl)
				{
					tblCur = s1;
					foreach (DataRow dr2 in ds.Tables[tblCur].Rows)
					{
						if (dr2["docRowId"] != null)
						{
							if (!remapped.Contains(dr2) && dr2["docRowId"].ToString().Equals(last_Id))
							{
								dr2["docRowId"] = last_docRowId.ToString();
								remapped.Add(dr2);
							}
						}
					}
				}
				last_docRowId++;
			}

		}

		/// <summary>
		/// Adds one column of a backup row to db's field list for a later Insert or Update,
		/// choosing the typed add from the column's DataType. Access column names are bracketed.
		/// </summary>
		private void AddValueToUpdateList(DataColumn c, DataRow dr, common.DBAccess db)
        {
            string val = "";
            if (dr[c.ColumnName] != null) val = dr[c.ColumnName].ToString();
            string colName = c.ColumnName;
            if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.Access)
                colName = "[" + c.ColumnName + "]";
            switch (c.DataType.Name.ToLower())
            {
                case "int16":
                case "int32":
                case "int64":
                case "byte":
                case "decimal":
                    // An empty numeric value adds no field at all, so the insert or update omits
                    // that column.
                    if (val.Equals("")) return;
                    db.AddDecimal(colName, Convert.ToDecimal(val));
                    break;
                case "double":
                    if (val.Equals("")) return;
                    db.AddDouble(colName, Convert.ToDouble(val));
                    break;
                case "string":
                    // String values are added even when empty.
                    db.AddString(colName, val);
                    break;
                // Columns of any other type, such as dates or booleans, are not added and so are
                // not written by the restore.
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a WHERE clause from the table's key columns (pk1 to pk4, in that order), taking
        /// values from dr. Key names are matched to dt's columns case-insensitively; keys missing
        /// from dt add nothing.
        /// </summary>
        private string CreateUpdatedRowCondition(TableClass t, DataTable dt, DataRow dr)
        {
            string condition = "";
            if (t.pk1.Equals("")) return condition;
            List<string> pks = new List<string>();
            pks.Add(t.pk1);
            if (!t.pk2.Equals("")) pks.Add(t.pk2);
            if (!t.pk3.Equals("")) pks.Add(t.pk3);
            if (!t.pk4.Equals("")) pks.Add(t.pk4);
            foreach (string s in pks)
            {
                foreach (DataColumn c in dt.Columns)
                {
                    if (s.ToLower().Equals(c.ColumnName.ToLower()))
                    {
                        if (c.DataType.Name.ToLower().Equals("string"))
                        {
                            if (condition.Equals(""))
                            {
                                // String keys are trimmed and single quotes doubled. With pk1
                                // "Code" = "A'1" and pk2 "OrgID" = 5 the result is
                                // "(Code='A''1')AND(OrgID=5)".
                                condition="(" + s + "='" + dr[c.ColumnName].ToString().Trim().Replace("'", "''") + "')";
                            }
                            else
                            {
                                condition = condition + "AND(" + s + "='" + dr[c.ColumnName].ToString().Trim().Replace("'", "''") + "')";
                            }
                        }
                        else
                        {
                            if (condition.Equals(""))
                            {
                                condition = "(" + s + "=" + dr[c.ColumnName].ToString().Trim() + ")";
                            }
                            else
                            {
                                condition = condition + "AND(" + s + "=" + dr[c.ColumnName].ToString().Trim() + ")";
                            }
                        }
                    }
                }
            }
            return condition;
        }

        /// <summary>
        /// Builds the WHERE clause that deletes the database row matching a file row. docs uses
        /// DocNo, OrgID and FiscalYearID, because RepairDataSetContent has already replaced the
        /// file's docId values; other tables use their key columns.
        /// </summary>
        private string CreateDeleteRowCondition(TableClass t, DataTable dt, DataRow dr)
        {
            string condition = "";
            if (t.name.ToLower().Equals("docs"))
            {
                condition = "(docs.DocNo=" + dr["DocNo"].ToString()+ ")";
                condition = condition + " AND (docs.OrgID=" + dr["OrgID"].ToString()+ ")";
                condition = condition + " AND (docs.FiscalYearID=" + dr["FiscalYearID"].ToString()+ ")";
                return condition;
            }

            // Without pk1 the result is empty, and the caller then skips the delete.
            if (t.pk1.Equals("")) return condition;
            // Collects column indexes in pk1 to pk4 order; an empty pk name matches no column.
            List<int> pks = new List<int>();
            int i = 0;
            for (i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.ToLower().Equals(t.pk1.ToLower())) pks.Add(i);
            }
            i = 0;
            for (i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.ToLower().Equals(t.pk2.ToLower())) pks.Add(i);
            }
            i = 0;
            for (i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.ToLower().Equals(t.pk3.ToLower())) pks.Add(i);
            }
            i = 0;
            for (i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName.ToLower().Equals(t.pk4.ToLower())) pks.Add(i);
            }
            DataColumn c;
            foreach (int i1 in pks)
            {
                i = i1;
                c = dt.Columns[i];
                // String keys use N'' literals for MSSQL and SQL Express and plain literals for
                // Access; for any other database type a string key adds nothing to the condition.
                if (c.DataType.Name.ToLower().Equals("string"))
                {
                    if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.Access)
                    {
                        if (condition.Equals(""))
                        {
                            condition ="(" + c.ColumnName+"='" + dr[i].ToString().Trim().Replace("'", "''") + "')";
                        }
                        else
                        {
                            condition = condition + "AND(" + c.ColumnName+"='" + dr[i].ToString().Trim().Replace("'", "''") + "')";
                        }
                    }
                    else if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.MSSQL || common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.SQLExpress)
                    {
                        if (condition.Equals(""))
                        {
                            condition =   "(" + c.ColumnName+"=N'" + dr[i].ToString().Trim().Replace("'", "''") + "')";
                        }
                        else
                        {
                            condition = condition + "AND(" + c.ColumnName+"=N'" + dr[i].ToString().Trim().Replace("'", "''") + "')";
                        }
                    }
                }
                else
                {
                    // Non-string keys are written unquoted, e.g. "(ID=42)".
                    if (condition.Equals(""))
                    {
                        condition =   "(" + c.ColumnName+"=" + dr[i].ToString().Trim() + ")";
                    }
                    else
                    {
                        condition = condition + "AND(" + c.ColumnName+"=" + dr[i].ToString().Trim() + ")";
                    }
                }
            }

            return condition;
        }

        /// <summary>
        /// Returns the index of the first row in ds.Tables[0] whose key values equal dr's, or -1.
        /// Indexes come from ds's columns but are applied to dr too, so the backup table and the
        /// database table need the same column order.
        /// </summary>
        private int FindInDataSet(TableClass t, DataSet ds, DataRow dr)
        {
            // An empty database table means nothing can match, so every backup row is inserted.
            if (common.commonFunction.isDataSetEmpty(ds)) return -1;
            List<int> pks = new List<int>();
            // The column loops run to dr's column count, so the database table needs at least that
            // many columns.
            int iPks = dr.ItemArray.Length;
            int i = 0;
            // With no pk1 every column is compared, which makes the whole row its key.
            if (t.pk1.Equals(""))
            {
                for (i = 0; i < iPks; i++) pks.Add(i);
            }
            else
            {
                for (i = 0; i < iPks; i++)
                {
                    if (t.pk1.ToLower().Equals(ds.Tables[0].Columns[i].ColumnName.ToLower())) pks.Add(i);
                }
                // pk2 counts only when pk1 is set, pk3 only when pk2 is set, and pk4 only when pk3
                // is set.
                if (!t.pk2.Equals(""))
                {
                    for (i = 0; i < iPks; i++)
                    {
                        if (t.pk2.ToLower().Equals(ds.Tables[0].Columns[i].ColumnName.ToLower())) pks.Add(i);
                    }
                    if (!t.pk3.Equals(""))
                    {
                        for (i = 0; i < iPks; i++)
                        {
                            if (t.pk3.ToLower().Equals(ds.Tables[0].Columns[i].ColumnName.ToLower())) pks.Add(i);
                        }
                        if (!t.pk4.Equals(""))
                        {
                            for (i = 0; i < iPks; i++)
                            {
                                if (t.pk4.ToLower().Equals(ds.Tables[0].Columns[i].ColumnName.ToLower())) pks.Add(i);
                            }
                        }
                    }
                }
            }
            bool fnd = false;
            for (i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                fnd = true;
                for (int j = 0; j < pks.Count; j++)
                {
                    // Values are compared as lower-cased text, so "ABC" and "abc" count as equal.
                    if (!dr[pks[j]].ToString().ToLower().Equals(ds.Tables[0].Rows[i][pks[j]].ToString().ToLower()))
                    {
                        fnd = false;
                        break;
                    }
                }
                if (fnd) return i;
            }
            return -1;
        }

        #endregion

    }
}
