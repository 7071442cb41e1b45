/*
 * Describes one cheque tied to a document row, a cheque book and a bank account, with its
 * receiver's bank details and session data.
 */
namespace common
{
    public class ChequeClass
    {
        public long chequeId;
        public long orgId;
        public long docId;
        public long docRowId;
        public long chequeBookId;
        public long serialNo;
        public decimal amount;
        public long issueDate;
        public int docNo;

        public string recieverName;
        public string recieverBankNo;
        public string recieverBankName;
        public string recieverBankBranch;

        public long bankAccountId;

        public long sessionId;
        public long sessionNo;
        /// <summary>
        /// Only these two fields have initializers, so the other string fields start as null.
        /// </summary>
        public string CertificateLetterNo = "";
        public long CertificateLetterDate = 0;
    }
}
