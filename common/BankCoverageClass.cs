/*
 * Records one debtor or creditor amount on an account, keyed by org, fiscal year, document and
 * detail row, with an issue date and time.
 */
namespace common
{
    public class BankCoverageClass
    {
        public long orgId;
        public int fiscalYearId;
        public long docId;
        public long accountId;
        public bool isDebtor;

        public long issueDate;
        public long issueTime;
        public decimal amount;
        public long docRowDetailId;
    }
}
