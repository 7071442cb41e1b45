using System.Collections.Generic;
using System.Data;
using System.IO;
using common;

namespace ReaportGenerator
{
    /// <summary>
    /// اطلاعات پايه گزارش ساز: فايل جداول و فيلدهاي قابل گزارش (که frmCreateBasicInfo مي نويسد)،
    /// محل پيش فرض گزارشهاي ذخيره شده (*.rep) و بررسي مجوز استفاده از گزارش ساز
    /// </summary>
    public class ReaportManager
    {
        /// <summary>
        /// محل گزارشهاي ذخيره شده، در محل نصب برنامه (اگر نباشد ساخته مي شود، تا ذخيره و ليست گزارشها از آن باشد)
        /// </summary>
        public static string ReportsDefaultPath
        {
            get
            {
                string path = commonFunction.getInstallPath() + "\\Reaports";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// فايل جداول و فيلدها: DataSet "Reaport" با جداول Tables و Fields، بسته بندي شده با DataPacker
        /// </summary>
        public static string TablesFieldsFileName
        {
            get { return commonFunction.getInstallPath() + "\\ReaportTables.inf"; }
        }

        /// <summary>
        /// جداول و فيلدهاي فايل اطلاعات پايه به ترتيب ثبت؛ اگر فايل نباشد null.
        /// پرچمها "1" و "0" ذخيره شده اند و هر جدول فهرست فيلدهاي خود را دارد (شايد خالي).
        /// رديف بي نام جدول يا فيلد خوانده نمي شود: DataGridView در Mono رديف خالي انتهاي جدول ويرايشگر را
        /// به محض رسيدن به آن افزوده به حساب مي آورد (UserAddedRow)، پس ويرايشگر يک رديف خالي هم ذخيره مي کند
        /// </summary>
        public TableClass[] GetTables()
        {
            if (!File.Exists(TablesFieldsFileName))
                return null;
            DataSet ds = DataPacker.UnpackData(File.ReadAllBytes(TablesFieldsFileName));
            List<TableClass> tables = new List<TableClass>();
            foreach (DataRow dr in ds.Tables["Tables"].Rows)
            {
                if (dr["TableName"].ToString().Equals(""))
                    continue;
                TableClass t = new TableClass();
                t.Name = dr["TableName"].ToString();
                t.FarsiName = dr["FarsiTableName"].ToString();
                t.Fields = new List<FieldClass>();
                foreach (DataRow r in ds.Tables["Fields"].Rows)
                {
                    if (!r["TableName"].ToString().Equals(t.Name) || r["FieldName"].ToString().Equals(""))
                        continue;
                    FieldClass f = new FieldClass();
                    f.Name = r["FieldName"].ToString();
                    f.FarsiName = r["FarsiFieldName"].ToString();
                    f.IsNumeric = r["IsNumeric"].ToString().Equals("1");
                    f.IsCurrency = r["IsCurrency"].ToString().Equals("1");
                    f.IsDate = r["IsDate"].ToString().Equals("1");
                    f.IsLogical = r["IsLogical"].ToString().Equals("1");
                    f.SelectionTable = r["SelectionTable"].ToString();
                    f.SelectionId = r["SelectionId"].ToString();
                    f.SelectionTitle1 = r["SelectionTitle1"].ToString();
                    f.SelectionTitle2 = r["SelectionTitle2"].ToString();
                    t.Fields.Add(f);
                }
                tables.Add(t);
            }
            return tables.ToArray();
        }

        /// <summary>
        /// مجوز استفاده از گزارش ساز. اين نسخه مجوزي ندارد و مجوزي هم نمي توان گرفت، پس پاسخ هميشه منفي است؛
        /// هيچ کليد، تنظيم، تاريخ يا فايلي آن را باز نمي کند
        /// </summary>
        public bool IsValidSystem()
        {
            return false;
        }
    }

    /// <summary>
    /// جدول قابل گزارش: نام در پايگاه داده، نام فارسي و فيلدهاي آن
    /// </summary>
    public class TableClass
    {
        public string Name = "";
        public string FarsiName = "";
        public List<FieldClass> Fields;
    }

    /// <summary>
    /// فيلد قابل گزارش: نوع آن (عددي، مبلغ، تاريخ yyyymmdd، بلي/خير) و جدول انتخاب مقدار شرط
    /// (SelectionTable با کليد SelectionId و عنوانهاي SelectionTitle1 و SelectionTitle2)
    /// </summary>
    public class FieldClass
    {
        public string Name = "";
        public string FarsiName = "";
        public bool IsNumeric;
        public bool IsCurrency;
        public bool IsDate;
        public bool IsLogical;
        public string SelectionTable = "";
        public string SelectionId = "";
        public string SelectionTitle1 = "";
        public string SelectionTitle2 = "";
    }

    /// <summary>
    /// نحوه ارتباط دو جدول: equal فقط رکوردهاي مشترک (INNER)، table1 همه رکوردهاي جدول اول (LEFT)،
    /// table2 همه رکوردهاي جدول دوم (RIGHT). در فايل گزارش بصورت عدد ذخيره مي شود
    /// </summary>
    public enum JoinTypes
    {
        equal = 0,
        table1 = 1,
        table2 = 2
    }

    /// <summary>
    /// ارتباط فيلد field1 از table1 با فيلد field2 از table2
    /// </summary>
    public class RelationClass
    {
        public string table1 = "";
        public string field1 = "";
        public string table2 = "";
        public string field2 = "";
        public JoinTypes joinType = JoinTypes.equal;
    }

    /// <summary>
    /// يک ستون گزارش، آن طور که در SQL و جدول نتيجه مي آيد: نام انتخاب ([جدول].[فيلد])، عبارت SELECT،
    /// تابع محاسبه، ترتيب مرتب سازي و عنوان و کليد ستون جدول نتيجه
    /// </summary>
    public class GridFieldClass
    {
        public int order;
        public string orderType;
        public string Function = "";
        public string Table = "";
        public string Field = "";
        public string SelectedName = "";
        public string sqlName = "";
        public string gridTitle = "";
        public string gridName = "";
        public bool IsFunction;
    }
}

namespace ClassManager.Public
{
    /// <summary>
    /// فضاي نام يک بخش قبلي برنامه که frmCreateBasicInfo آن را using مي کند و چيزي از آن به کار نمي برد؛
    /// فضاي نام فقط با يک نوع در اسمبلي وجود دارد
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
