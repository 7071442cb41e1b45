namespace common
{
    /// <summary>
    /// واريز به خزانه با شماره فيش، چک و سند آن؛ مبلغ جمع بدهکار سند است
    /// </summary>
    public class VarizBeKhazaneClass
    {
        public long ID;
        public long IssueDate;
        public string FishNo;
        public long chequeId;
        public long docId;
        public int docNo;
        public decimal amount;
    }
}
