using System.Data;

namespace common
{
    /// <summary>
    /// بررسي ساختار پايگاه داده جاري (وجود جدول و ستون)
    /// </summary>
    public class DatabaseUpdater
    {
        public bool ExistTable(string table)
        {
            return GetColumns(table) != null;
        }

        public bool ExistColumn(string table, string column)
        {
            DataColumnCollection columns = GetColumns(table);
            return columns != null && columns.Contains(column);
        }

        /// <summary>
        /// ستونهاي جدول، يا null اگر جدول وجود نداشته باشد
        /// </summary>
        private DataColumnCollection GetColumns(string table)
        {
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition("1=0");
            try
            {
                return db.GetDataSet().Tables[0].Columns;
            }
            catch
            {
                return null;
            }
            finally
            {
                db.Clear();
            }
        }
    }
}
