/*
 * Holds one list row that pairs a code and a name with decimal debtor and creditor amounts.
 */
namespace common
{
    public class DebtorCreditorListClass
    {
        public long studentId;

        public long id;
        public string code;
        public string name;
        public decimal debtor;
        public decimal creditor;
    }
}
