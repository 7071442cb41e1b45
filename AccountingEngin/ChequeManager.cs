using System;
using System.Collections.Generic;
using System.Data;
using common;

namespace AccountingEngin
{
    /// <summary>
    /// خواندن چکهاي صادر شده (جدول cheques) براي مجوز صدور چک و صورتجلسه شوراي مالي
    /// </summary>
    public class ChequeManager
    {
        /// <summary>
        /// چک با کد داده شده؛ اگر نباشد null
        /// </summary>
        public ChequeClass getCheque(long chequeId)
        {
            ChequeClass[] list = getCheques("chequeId=@id", chequeId);
            return list == null ? null : list[0];
        }

        /// <summary>
        /// چکهاي تائيد شده در يک جلسه شوراي مالي، به ترتيب شماره سريال؛ اگر نباشد null
        /// </summary>
        public ChequeClass[] getSessionCheques(long sessionId)
        {
            return getCheques("sessionId=@id", sessionId);
        }

        /// <summary>
        /// شماره اسناد (سال مالي و آموزشگاه داده شده) که چکهاي داده شده در آنها صادر شده اند، بدون تکرار و به ترتيب
        /// </summary>
        public string getDocNos(long[] chequeIds, long orgId, int fiscalYearId)
        {
            if (chequeIds == null || chequeIds.Length == 0) return "";
            DBAccess db = commonFunction.getDB("docs");
            db.SetSelectFields("DISTINCT docNo");
            db.AddParameter("orgId", orgId);
            db.AddParameter("fiscalYearId", fiscalYearId);
            db.SetCondition("(orgId=@orgId)AND(fiscalYearId=@fiscalYearId" +
                ")AND(docId IN (SELECT docId FROM cheques WHERE chequeId IN (" + db.AddParameterList("id", chequeIds) + ")))");
            db.SetOrderBy("docNo");
            long[] docNos = db.GetLongArray("docNo");
            db.Clear();
            return docNos == null ? "" : string.Join("، ", docNos);
        }

        private ChequeClass[] getCheques(string condition, long id)
        {
            DBAccess db = commonFunction.getDB("cheques");
            db.SetCondition(condition);
            db.AddParameter("id", id);
            db.SetOrderBy("serialNo");
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds)) return null;
            List<ChequeClass> list = new List<ChequeClass>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ChequeClass c = new ChequeClass();
                c.chequeId = Convert.ToInt64(row["chequeId"]);
                c.orgId = ToLong(row["orgId"]);
                c.docId = ToLong(row["docId"]);
                c.chequeBookId = ToLong(row["chequeBookID"]);
                c.serialNo = ToLong(row["serialNo"]);
                c.amount = row["amount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["amount"]);
                c.issueDate = ToLong(row["issueDate"]);
                c.sessionId = ToLong(row["sessionId"]);
                c.CertificateLetterNo = row["CertificateLetterNo"].ToString();
                c.CertificateLetterDate = ToLong(row["CertificateLetterDate"]);
                list.Add(c);
            }
            return list.ToArray();
        }

        private static long ToLong(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt64(value);
        }
    }
}
