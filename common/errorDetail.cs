namespace common
{
    /// <summary>
    /// يک خطاي اسناد که CheckErrors پيدا مي کند (نوع 11/12 سمت مانده سرفصل، 21 تا 23 خطاي سند)
    /// </summary>
    public class errorDetail
    {
        public int errorType;
        public string accountTitle;
        public string msg;
        public long docId;
        public long docDate;
        public int docNo;
    }
}
