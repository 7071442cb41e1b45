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
            db.SetCondition("orgId=@orgId AND StartDate<=@date");
            db.AddParameter("orgId", orgId);
            db.AddParameter("date", date);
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
        /// رديفهاي يک جدول پايه با شرط داده شده (بدون شرط: همه)، هر رديف با map به شيء خود؛ بدون رديف null
        /// </summary>
        private T[] Load<T>(string sql, string cond, string orderBy, Func<DataRow, T> map)
        {
            DBAccess db = commonFunction.getDB();
            db.SelectSql = sql;
            db.SetCondition(cond);
            db.SetOrderBy(orderBy);
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            List<T> list = new List<T>();
            foreach (DataRow dr in ds.Tables[0].Rows)
                list.Add(map(dr));
            return list.ToArray();
        }

        private static long ToLong(object value)
        {
            return value.ToString().Equals("") ? 0 : Convert.ToInt64(value.ToString());
        }

        private static double ToDouble(object value)
        {
            return value.ToString().Equals("") ? 0 : Convert.ToDouble(value.ToString());
        }

        /// <summary>
        /// واحدهاي اندازه گيري (جدول Scale)؛ کد هر واحد شناسه آن است
        /// </summary>
        public ScaleClass[] getScales(string cond)
        {
            return Load("SELECT * FROM Scale", cond, "ID", dr => new ScaleClass
            {
                scaleId = ToLong(dr["ID"]), title = dr["Title"].ToString(), itemCode = dr["ID"].ToString()
            });
        }

        /// <summary>
        /// کارگاه هاي آموزشگاه ها (جدول WorkShopes)
        /// </summary>
        public WorkShopeClass[] getWorkShopes(string cond)
        {
            return Load("SELECT * FROM WorkShopes", cond, "itemCode", dr => new WorkShopeClass
            {
                WorkShopeId = ToLong(dr["ID"]), orgId = ToLong(dr["orgId"]), title = dr["title"].ToString(), itemCode = dr["itemCode"].ToString()
            });
        }

        /// <summary>
        /// مشتري ها- خريداران (جدول Clients)
        /// </summary>
        public ClientClass[] getClients(string cond)
        {
            return Load("SELECT * FROM Clients", cond, "itemCode", dr => new ClientClass
            {
                ClientId = ToLong(dr["ID"]), title = dr["title"].ToString(), itemCode = dr["itemCode"].ToString(),
                phone = dr["phone"].ToString(), address = dr["address"].ToString()
            });
        }

        /// <summary>
        /// انواع محصولات (جدول ProductTypes) با کد حساب آنها؛ کد هر نوع به همان ترتيب در codes مي آيد
        /// </summary>
        public ProductTypeClass[] getProductTypes(string cond, List<string> codes)
        {
            ProductTypeClass[] types = Load("SELECT ProductTypes.*, Account.Code AS accountCode FROM ProductTypes LEFT OUTER JOIN Account ON ProductTypes.accountId = Account.ID",
                cond, "ProductTypes.itemCode", dr => new ProductTypeClass
                {
                    ProductTypeId = ToLong(dr["ID"]), title = dr["title"].ToString(), itemCode = dr["itemCode"].ToString(),
                    scaleId = ToLong(dr["scaleId"]), accountId = ToLong(dr["accountId"]), accountCode = ToLong(dr["accountCode"])
                });
            codes.Clear();
            if (types != null)
                foreach (ProductTypeClass p in types)
                    codes.Add(p.itemCode);
            return types;
        }

        /// <summary>
        /// محصولات توليد شده (جدول Products) با عنوان نوع، واحد و کارگاه و شماره سند آنها
        /// </summary>
        public ProductClass[] getProducts(string cond)
        {
            return Load("SELECT Products.*, ProductTypes.title AS ProductTypeTitle, ProductTypes.itemCode, Scale.Title AS scaleTitle, WorkShopes.title AS WorkShopeTitle, docs.docNo" +
                " FROM ((((Products LEFT OUTER JOIN ProductTypes ON Products.ProductTypeId = ProductTypes.ID) LEFT OUTER JOIN Scale ON Products.scaleId = Scale.ID)" +
                " LEFT OUTER JOIN WorkShopes ON Products.WorkShopeId = WorkShopes.ID) LEFT OUTER JOIN docs ON Products.docId = docs.docId)", cond, "Products.productId",
                dr => new ProductClass
                {
                    productId = ToLong(dr["productId"]), ProductTypeId = ToLong(dr["ProductTypeId"]), ProductTypeTitle = dr["ProductTypeTitle"].ToString(),
                    itemCode = dr["itemCode"].ToString(), amount = ToDouble(dr["amount"]), outputAmount = ToDouble(dr["outputAmount"]),
                    price = ToLong(dr["price"]), scaleId = ToLong(dr["scaleId"]), scaleTitle = dr["scaleTitle"].ToString(),
                    WorkShopeId = ToLong(dr["WorkShopeId"]), WorkShopeTitle = dr["WorkShopeTitle"].ToString(), BuildDate = ToLong(dr["BuildDate"]),
                    docId = ToLong(dr["docId"]), docNo = (int)ToLong(dr["docNo"])
                });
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
            db.SetCondition("tableName=@tableName");
            db.ResetFieldCount();
            db.AddParameter("tableName", table.TableName);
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
                db.ResetFieldCount();
                foreach (string pk in pks)
                {
                    condition += (condition.Equals("") ? "" : " AND ") + "([" + pk + "]=@pk" + pks.IndexOf(pk) + ")";
                    db.AddParameter("pk" + pks.IndexOf(pk), Convert.ToInt64(dr[pk].ToString()));
                }
                db.SetCondition(condition);
                db.Delete();
            }
        }
    }
}
