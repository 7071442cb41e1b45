using System;

namespace common
{
    /// <summary>
    /// يک رخداد ثبت شده در جدول EventsLog
    /// </summary>
    public class EventsLogClass
    {
        public long ID;
        public long issueDate;
        public long issueTime;
        public EventLogOperation operation;
        public long pkId;
        public long Code;
        public string tableName = "";
        public string title = "";
        public string username = "";

        public EventsLogClass()
        {
        }

        /// <summary>
        /// تاريخ و ساعت جاري و کاربر جاري را خود پر مي کند
        /// </summary>
        public EventsLogClass(string tableName, string title, long pkId, long code, EventLogOperation operation)
        {
            this.tableName = tableName;
            this.title = title;
            this.pkId = pkId;
            this.Code = code;
            this.operation = operation;
            this.issueDate = DateTimeManager.GetNowDateLong();
            this.issueTime = DateTimeManager.GetNowTime();
            this.username = vars.username ?? "";
        }
    }
}
