using System.Collections.Generic;

namespace AccountingEngin
{
    /// <summary>
    /// يک جدول از فهرست BackupTables با کليدها و وابستگي آن به سال مالي
    /// </summary>
    public class TableClass
    {
        public string name = "";
        public string pk1 = "", pk2 = "", pk3 = "", pk4 = "";
        public bool isDependedWithFiscalYear;
        // وابستگي غيرمستقيم به سال مالي از طريق يک يا دو جدول ديگر
        public string colName1 = "", tableName1 = "", tableColName1 = "";
        public string colName2 = "", tableName2 = "", tableColName2 = "";
        public bool mustBeSend;
        public string sendCondition = "";
        public bool deleteState;
        public List<ColumnClass> cols;
    }

    /// <summary>
    /// يک ستون جدول با شماره نوع آن در SQL Server (system_type_id)
    /// </summary>
    public class ColumnClass
    {
        public string name = "";
        public int type;
    }

    /// <summary>
    /// انواع فايل پشتيبان که در جدول BackupInfo ثبت مي شود
    /// </summary>
    public class BackupTypes
    {
        public const string Full = "Full";
        public const string Internet = "Internet";
    }

    /// <summary>
    /// وضعيت ارسال رکوردها به پايگاه
    /// </summary>
    public class SendStates
    {
        public const int SendAndDeliverd = 2;
    }
}
