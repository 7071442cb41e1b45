namespace common
{
    /// <summary>
    /// مانده اعتبار يک حساب منبع (frmSetAccountSource)
    /// </summary>
    public class SourceRemainClass
    {
        public long accountId;
        public decimal amount;

        public SourceRemainClass(long accountId, decimal amount)
        {
            this.accountId = accountId;
            this.amount = amount;
        }
    }
}
