/*
 * Pairs an amount and an account id with an array of source entries.
 */
namespace common
{
    public class AccountSourceClass
    {
        public decimal amount;
        public long AccountId;
        public docRowAccountSourceClass[] sources;
    }
}
