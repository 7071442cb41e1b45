namespace common
{
    /// <summary>
    /// سهم يک منبع (حساب منبع) از مبلغ يک رديف سند
    /// </summary>
    public class docRowAccountSourceClass
    {
        public long AccountId;
        public long docRowId;
        public decimal amount;
    }
}
