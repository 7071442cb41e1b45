/*
 * Describes an account's cheque book as a serial-number range plus an active flag.
 */
namespace common
{
    public class ChequeBookClass
    {
        public long ID;

        public long AccountID;
        public string Title;
        public long StartSerialNo;
        public long EndSerialNo;
        public bool IsActive;
        public long OrgId;
    }
}
