/*
 * Links a document row to a cheque id and a FishNo.
 */
namespace common
{
    public class DocRowPaymentClass
    {
        public long docRowId;
        public long chequeId;
        public string fishNo;

    }
}
