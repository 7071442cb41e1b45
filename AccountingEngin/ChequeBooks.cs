using System;
using System.Collections.Generic;
using common;
using System.Data;
namespace AccountingEngin
{
    /// <summary>
    /// Keeps one cached cheque book in the static currentBook, shared by all callers. HasActiveBook
    /// reloads it when it is null or belongs to another org, and GetChequeSerialNo relies on that
    /// refresh before reading the serial range.
    /// </summary>
    public class ChequeBooks
    {
        /// <summary>
        /// Null means either nothing has been loaded yet or no active book was found. The book's
        /// OrgId records which org the cached value belongs to.
        /// </summary>
        public static ChequeBookClass currentBook = null;

        /// <summary>
        /// Builds an OR condition over the org's bank accounts and keeps the first active cheque
        /// book row as currentBook. If no row matches, currentBook becomes null; if there are still
        /// no bank accounts after loading, the method returns and leaves currentBook as it was.
        /// </summary>
        public static void LoadCurrentBook(long orgId)
        {
            AccountClass[] bankAccounts = Accounts.getBankAccounts(orgId);
            // Accounts are loaded only when the first lookup returns null.
            if (bankAccounts == null)
            {
                Accounts.loadAccounts(orgId);
                bankAccounts = Accounts.getBankAccounts(orgId);
            }
            if(bankAccounts == null)return;
            // For example, accounts 5 and 9 give ((AccountID=5)OR(AccountID=9))AND(IsActive=1).
            string cond = "(AccountID=" + bankAccounts[0].accountId + ")";
            for (int i = 1; i < bankAccounts.Length; i++)
                cond += "OR(AccountID=" + bankAccounts[i].accountId + ")";
            cond = "(" + cond + ")AND(IsActive=1)";
            DBAccess db = commonFunction.getDB("ChequeBooks");
            db.SetCondition(cond);
            if (db.GetCount() == 0)
            {
                currentBook = null;
                db.Clear();
                return;
            }
            // Only the first row is used when several books are active.
            DataRow row = db.GetDataSet().Tables[0].Rows[0];
            currentBook = new ChequeBookClass();
            currentBook.ID = Convert.ToInt64(row["ID"].ToString());
            currentBook.AccountID = Convert.ToInt64(row["AccountID"].ToString());
            currentBook.Title = row["Title"].ToString();
            currentBook.StartSerialNo = Convert.ToInt64(row["StartSerialNo"].ToString());
            currentBook.EndSerialNo = Convert.ToInt64(row["EndSerialNo"].ToString());
            currentBook.IsActive = row["IsActive"].ToString().Equals("1");
            // Stored so that HasActiveBook can detect a change of org.
            currentBook.OrgId = orgId;
            db.Clear();
        }

        /// <summary>
        /// Returns true only when a book for this org is cached after any needed reload.
        /// </summary>
        public static bool HasActiveBook(long orgId)
        {
            if (currentBook == null)
            {
                LoadCurrentBook(orgId);
                if (currentBook == null)
                    return false;
            }
            else if (currentBook.OrgId != orgId)
            {
                LoadCurrentBook(orgId);
                if (currentBook == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first serial from StartSerialNo to EndSerialNo that is neither in the Ebtal
        /// list nor used by a cheque of this book, or -1 when there is no active book or no free
        /// serial. For example, range 100–103 with 100 and 101 used and 102 in the Ebtal list gives
        /// 103.
        /// </summary>
        public static long GetChequeSerialNo(long orgId)
        {
            if (!HasActiveBook(orgId))
                return -1;
            DBAccess db = commonFunction.getDB("chequeBooks");
            long[] ebtalSerial = getEbtalChequeSerialNos(orgId);
            List<long> ebtalSerialLst = new List<long>();
            if (ebtalSerial!=null)
                ebtalSerialLst.AddRange(ebtalSerial);
            
            long start = currentBook.StartSerialNo;
            long end = currentBook.EndSerialNo;
            long bookID = currentBook.ID;
            string cond = "(orgId=" + orgId + ")AND(chequeBookID=" + bookID + ")";
            db.SetTableName("cheques");
            db.SetCondition(cond);
            db.SetOrderBy("serialNo");
            long[] usedSerials = db.GetLongArray("serialNo");
            db.Clear();
            List<long> usedSerialsLst = new List<long>();
            if (usedSerials != null)
                usedSerialsLst.AddRange(usedSerials);
            long ci;
            // Both checks are linear List searches, so the cost grows with the range size times
            // the list lengths.
            for (ci = start; ci <= end; ci++)
            {
                if (ebtalSerialLst.IndexOf(ci) == -1)
                    {
                        if (usedSerialsLst.IndexOf(ci) == -1)
                        {
                            return ci;
                        }
                    }
            }
            return -1;
        }

        /// <summary>
        /// Returns true when serialNo is in the org's Ebtal list; a null list gives false.
        /// </summary>
        public static bool isEbtaleCheque(long orgId, long serialNo)
        {
            long[] ebtalSerial = getEbtalChequeSerialNos(orgId);
            List<long> ebtalSerialLst = new List<long>();
            if (ebtalSerial != null)
                ebtalSerialLst.AddRange(ebtalSerial);
            return (ebtalSerialLst.IndexOf(serialNo) >= 0);
        }

        /// <summary>
        /// Returns null rather than an empty array when the org has no rows.
        /// </summary>
        public static long[] getEbtalChequeSerialNos(long orgId)
        {
            DBAccess db = commonFunction.getDB("ebtalcheques");
            db.SetCondition("orgId=" + orgId);
            if (db.GetCount() > 0)
            {
                long[] ebtalSerial = db.GetLongArray("serialNo");
                db.Clear();
                return ebtalSerial;
            }
            db.Clear();
            return null;
        }
    }
}
