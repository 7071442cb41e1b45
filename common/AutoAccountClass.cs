/*
 * Links an item's title and code to an account and its main parent, with an isPayment flag.
 */
namespace common
{
    public class AutoAccountClass
    {
        public string itemTitle;
        public string itemCode;
        public long accountId;
        public string detailRowTitle;
        public bool isPayment;

        public long mainParentId;
        public string mainParentTitle;


    }
}
