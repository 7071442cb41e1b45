using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using common;

namespace SchoolAccounting
{
    /// <summary>
    /// جداول پايه: خواندن و ثبت فايل جداول پايه اداره، بارگذاري جداول پايه (BasicTables) و امضاء کنندگان؛
    /// خطاي آخرين بررسي در errorTitle مي ماند
    /// </summary>
    public class BasicTablesManager
    {
        public string errorTitle = "";

        /// <summary>
        /// امضاء کنندگان آموزشگاه در يک تاريخ: آخرين مجموعه اي که تاريخ شروع آن تا آن تاريخ است؛
        /// count تعداد امضاء کنندگان با نام را مي گيرد. اگر امضاء کننده اي نباشد null
        /// </summary>
        public SignerClass GetSigners(long orgId, long date, ref int count)
        {
            count = 0;
            DBAccess db = commonFunction.getDB("Signer");
            db.SetCondition("orgId=" + orgId + " AND StartDate<=" + date);
            db.SetOrderBy("StartDate DESC, ID DESC");
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            DataRow dr = ds.Tables[0].Rows[0];
            SignerClass signer = new SignerClass();
            signer.ID = Convert.ToInt64(dr["ID"].ToString());
            signer.orgId = orgId;
            signer.StartDate = Convert.ToInt64(dr["StartDate"].ToString());
            signer.Name1 = dr["Name1"].ToString().Trim(); signer.Post1 = dr["Post1"].ToString().Trim();
            signer.Name2 = dr["Name2"].ToString().Trim(); signer.Post2 = dr["Post2"].ToString().Trim();
            signer.Name3 = dr["Name3"].ToString().Trim(); signer.Post3 = dr["Post3"].ToString().Trim();
            signer.Name4 = dr["Name4"].ToString().Trim(); signer.Post4 = dr["Post4"].ToString().Trim();
            signer.Name5 = dr["Name5"].ToString().Trim(); signer.Post5 = dr["Post5"].ToString().Trim();
            foreach (string name in new string[] { signer.Name1, signer.Name2, signer.Name3, signer.Name4, signer.Name5 })
                if (!name.Equals(""))
                    count++;
            return count == 0 ? null : signer;
        }

        /// <summary>
        /// رديفهاي يک جدول پايه با شرط داده شده (بدون شرط: همه)
        /// </summary>
        private DataRowCollection LoadRows(string sql, string cond, string orderBy)
        {
            DBAccess db = commonFunction.getDB();
            db.SelectSql = sql;
            db.SetCondition(cond);
            db.SetOrderBy(orderBy);
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            return ds.Tables[0].Rows;
        }

        private static long ToLong(object value)
        {
            return value.ToString().Equals("") ? 0 : Convert.ToInt64(value.ToString());
        }

        /// <summary>
        /// واحدهاي اندازه گيري (جدول Scale)؛ کد هر واحد شناسه آن است
        /// </summary>
        public ScaleClass[] getScales(string cond)
        {
            DataRowCollection rows = LoadRows("SELECT * FROM Scale", cond, "ID");
            if (rows == null)
                return null;
            List<ScaleClass> list = new List<ScaleClass>();
            foreach (DataRow dr in rows)
            {
                ScaleClass s = new ScaleClass();
                s.scaleId = ToLong(dr["ID"]);
                s.title = dr["Title"].ToString();
                s.itemCode = s.scaleId.ToString();
                list.Add(s);
            }
            return list.ToArray();
        }

        /// <summary>
        /// کارگاه هاي آموزشگاه ها (جدول WorkShopes)
        /// </summary>
        public WorkShopeClass[] getWorkShopes(string cond)
        {
            DataRowCollection rows = LoadRows("SELECT * FROM WorkShopes", cond, "itemCode");
            if (rows == null)
                return null;
            List<WorkShopeClass> list = new List<WorkShopeClass>();
            foreach (DataRow dr in rows)
            {
                WorkShopeClass w = new WorkShopeClass();
                w.WorkShopeId = ToLong(dr["ID"]);
                w.orgId = ToLong(dr["orgId"]);
                w.title = dr["title"].ToString();
                w.itemCode = dr["itemCode"].ToString();
                list.Add(w);
            }
            return list.ToArray();
        }

        /// <summary>
        /// مشتري ها- خريداران (جدول Clients)
        /// </summary>
        public ClientClass[] getClients(string cond)
        {
            DataRowCollection rows = LoadRows("SELECT * FROM Clients", cond, "itemCode");
            if (rows == null)
                return null;
            List<ClientClass> list = new List<ClientClass>();
            foreach (DataRow dr in rows)
            {
                ClientClass c = new ClientClass();
                c.ClientId = ToLong(dr["ID"]);
                c.title = dr["title"].ToString();
                c.itemCode = dr["itemCode"].ToString();
                c.phone = dr["phone"].ToString();
                c.address = dr["address"].ToString();
                list.Add(c);
            }
            return list.ToArray();
        }

        /// <summary>
        /// انواع محصولات (جدول ProductTypes) با کد حساب آنها؛ کد هر نوع به همان ترتيب به codes افزوده مي شود
        /// </summary>
        public ProductTypeClass[] getProductTypes(string cond, List<string> codes)
        {
            DataRowCollection rows = LoadRows("SELECT ProductTypes.*, Account.Code AS accountCode FROM ProductTypes LEFT OUTER JOIN Account ON ProductTypes.accountId = Account.ID", cond, "ProductTypes.itemCode");
            codes.Clear();
            if (rows == null)
                return null;
            List<ProductTypeClass> list = new List<ProductTypeClass>();
            foreach (DataRow dr in rows)
            {
                ProductTypeClass p = new ProductTypeClass();
                p.ProductTypeId = ToLong(dr["ID"]);
                p.title = dr["title"].ToString();
                p.itemCode = dr["itemCode"].ToString();
                p.scaleId = ToLong(dr["scaleId"]);
                p.accountId = ToLong(dr["accountId"]);
                p.accountCode = ToLong(dr["accountCode"]);
                list.Add(p);
                codes.Add(p.itemCode);
            }
            return list.ToArray();
        }

        /// <summary>
        /// محصولات توليد شده (جدول Products) با عنوان نوع، واحد و کارگاه و شماره سند آنها
        /// </summary>
        public ProductClass[] getProducts(string cond)
        {
            DataRowCollection rows = LoadRows("SELECT Products.*, ProductTypes.title AS ProductTypeTitle, ProductTypes.itemCode, Scale.Title AS scaleTitle, WorkShopes.title AS WorkShopeTitle, docs.docNo" +
                " FROM ((((Products LEFT OUTER JOIN ProductTypes ON Products.ProductTypeId = ProductTypes.ID) LEFT OUTER JOIN Scale ON Products.scaleId = Scale.ID)" +
                " LEFT OUTER JOIN WorkShopes ON Products.WorkShopeId = WorkShopes.ID) LEFT OUTER JOIN docs ON Products.docId = docs.docId)", cond, "Products.productId");
            if (rows == null)
                return null;
            List<ProductClass> list = new List<ProductClass>();
            foreach (DataRow dr in rows)
            {
                ProductClass p = new ProductClass();
                p.productId = ToLong(dr["productId"]);
                p.ProductTypeId = ToLong(dr["ProductTypeId"]);
                p.ProductTypeTitle = dr["ProductTypeTitle"].ToString();
                p.itemCode = dr["itemCode"].ToString();
                p.amount = dr["amount"].ToString().Equals("") ? 0 : Convert.ToDouble(dr["amount"].ToString());
                p.outputAmount = dr["outputAmount"].ToString().Equals("") ? 0 : Convert.ToDouble(dr["outputAmount"].ToString());
                p.price = ToLong(dr["price"]);
                p.scaleId = ToLong(dr["scaleId"]);
                p.scaleTitle = dr["scaleTitle"].ToString();
                p.WorkShopeId = ToLong(dr["WorkShopeId"]);
                p.WorkShopeTitle = dr["WorkShopeTitle"].ToString();
                p.BuildDate = ToLong(dr["BuildDate"]);
                p.docId = ToLong(dr["docId"]);
                p.docNo = (int)ToLong(dr["docNo"]);
                list.Add(p);
            }
            return list.ToArray();
        }

        /// <summary>
        /// جداول فايل جداول پايه اداره به ترتيب ثبت (جدول Setting مقادير تنظيمات را دارد)
        /// </summary>
        private static readonly string[] BasicTableNames = { "FiscalYear", "Scale", "Account", "AccountSource", "Subsidy" };

        /// <summary>
        /// خواندن و بررسي فايل جداول پايه؛ در صورت نامعتبر بودن null و متن خطا در errorTitle
        /// </summary>
        private DataSet ReadBasicTableFile(string fileName)
        {
            errorTitle = "";
            DataSet ds;
            try
            {
                ds = DataPacker.UnpackData(File.ReadAllBytes(fileName));
            }
            catch (Exception ex)
            {
                errorTitle = "خطا در خواندن بسته فايل جداول پايه\n" + ex.Message;
                return null;
            }
            foreach (string table in BasicTableNames)
                if (ds.Tables[table] == null)
                {
                    errorTitle = "فايل جداول پايه نامعتبر است\nجدول " + table + " در آن وجود ندارد";
                    return null;
                }
            if (ds.Tables["FiscalYear"].Rows.Count == 0 || ds.Tables["Account"].Rows.Count == 0)
            {
                errorTitle = "فايل جداول پايه نامعتبر است\nسال مالي و يا حسابي در آن وجود ندارد";
                return null;
            }
            DataTable setting = ds.Tables["Setting"];
            if (setting == null || setting.Columns["tableName"] == null || setting.Columns["dataType"] == null ||
                setting.Columns["fieldName"] == null || setting.Columns["value"] == null)
            {
                errorTitle = "فايل جداول پايه نامعتبر است\nتنظيمات در آن وجود ندارد";
                return null;
            }
            return ds;
        }

        /// <summary>
        /// بررسي فايل جداول پايه (SchoolAccountingBasicTables.zip)
        /// </summary>
        public bool CheckBasicTableFile(string fileName)
        {
            return ReadBasicTableFile(fileName) != null;
        }

        /// <summary>
        /// پيش از ثبت آموزشگاه: رديفهاي جداول پايه که فايل دوباره مي آورد پاک مي شوند
        /// </summary>
        public void SaveBasicTableFileBeForSaveOrg(string fileName)
        {
            DataSet ds = ReadBasicTableFile(fileName);
            if (ds == null)
                throw new Exception(errorTitle);
            DBAccess db = commonFunction.getDB();
            db.KeepConnection = true;
            for (int i = BasicTableNames.Length - 1; i >= 0; i--)
                DeleteFileRows(db, ds.Tables[BasicTableNames[i]]);
            db.Clear();
        }

        /// <summary>
        /// ثبت فايل جداول پايه: رديفهاي هر جدول با کليد آن جايگزين مي شوند و مقادير تنظيمات در جدول خود ثبت مي شوند
        /// </summary>
        public void SaveBasicTableFile(string fileName)
        {
            DataSet ds = ReadBasicTableFile(fileName);
            if (ds == null)
                throw new Exception(errorTitle);
            DBAccess db = commonFunction.getDB();
            db.KeepConnection = true;
            foreach (string table in BasicTableNames)
            {
                DeleteFileRows(db, ds.Tables[table]);
                foreach (DataRow dr in ds.Tables[table].Rows)
                {
                    db.RemoveCondition();
                    db.ResetFieldCount();
                    foreach (DataColumn c in ds.Tables[table].Columns)
                        if (!dr[c].ToString().Equals(""))
                            AddValue(db, c.ColumnName, c.DataType == typeof(string) ? "string" : "decimal", dr[c].ToString());
                    db.Insert();
                }
            }
            foreach (DataRow dr in ds.Tables["Setting"].Rows)
            {
                db.SetTableName(dr["tableName"].ToString());
                db.RemoveCondition();
                db.ResetFieldCount();
                AddValue(db, dr["fieldName"].ToString(), dr["dataType"].ToString(), dr["value"].ToString());
                db.Update();
            }
            db.Clear();
            AccountingEngin.FiscalYears.loadFiscalYears();
            AccountingEngin.Accounts.loadAccounts(Properties.Settings.Default.currentOrgId);
            EventsLogManager.SaveEvent(new EventsLogClass("جداول پايه", "ثبت جداول پايه و تنظيمات", 0, 0, EventLogOperation.SendRecieve));
        }

        private void AddValue(DBAccess db, string field, string dataType, string value)
        {
            switch (dataType.ToLower())
            {
                case "string":
                    db.AddString(field, value);
                    break;
                case "bool":
                    db.AddBoolean(field, value.Equals("1") || value.ToLower().Equals("true"));
                    break;
                default:
                    db.AddDecimal(field, Convert.ToDecimal(value));
                    break;
            }
        }

        /// <summary>
        /// رديفهاي پايگاه که کليد آنها (pk1..pk4 جدول BackupTables) با رديفهاي جدول فايل يکي است پاک مي شوند
        /// </summary>
        private void DeleteFileRows(DBAccess db, DataTable table)
        {
            db.SetTableName("BackupTables");
            db.SetCondition("tableName='" + table.TableName + "'");
            DataSet keys = db.GetDataSet();
            db.SetTableName(table.TableName);
            if (commonFunction.isDataSetEmpty(keys))
                return;
            List<string> pks = new List<string>();
            foreach (string pk in new string[] { "pk1", "pk2", "pk3", "pk4" })
                if (!keys.Tables[0].Rows[0][pk].ToString().Equals("") && table.Columns[keys.Tables[0].Rows[0][pk].ToString()] != null)
                    pks.Add(keys.Tables[0].Rows[0][pk].ToString());
            if (pks.Count == 0)
                return;
            foreach (DataRow dr in table.Rows)
            {
                string condition = "";
                foreach (string pk in pks)
                    condition += (condition.Equals("") ? "" : " AND ") + "([" + pk + "]=" + Convert.ToInt64(dr[pk].ToString()) + ")";
                db.SetCondition(condition);
                db.Delete();
            }
        }
    }
}
