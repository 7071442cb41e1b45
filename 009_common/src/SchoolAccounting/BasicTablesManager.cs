using System;
using System.Collections.Generic;
using System.Data;
using common;

namespace SchoolAccounting
{
    /// <summary>
    /// جداول پايه: خواندن و ثبت فايل جداول پايه اداره، بارگذاري جداول پايه (BasicTables) و امضاء کنندگان؛
    /// خطاي آخرين بررسي در errorTitle مي ماند
    /// </summary>
    public class BasicTablesManager
    {
        public string errorTitle = "";

        /// <summary>
        /// امضاء کنندگان آموزشگاه در يک تاريخ: آخرين مجموعه اي که تاريخ شروع آن تا آن تاريخ است؛
        /// count تعداد امضاء کنندگان با نام را مي گيرد. اگر امضاء کننده اي نباشد null
        /// </summary>
        public SignerClass GetSigners(long orgId, long date, ref int count)
        {
            count = 0;
            DBAccess db = commonFunction.getDB("Signer");
            db.SetCondition("orgId=" + orgId + " AND StartDate<=" + date);
            db.SetOrderBy("StartDate DESC, ID DESC");
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            DataRow dr = ds.Tables[0].Rows[0];
            SignerClass signer = new SignerClass();
            signer.ID = Convert.ToInt64(dr["ID"].ToString());
            signer.orgId = orgId;
            signer.StartDate = Convert.ToInt64(dr["StartDate"].ToString());
            signer.Name1 = dr["Name1"].ToString().Trim(); signer.Post1 = dr["Post1"].ToString().Trim();
            signer.Name2 = dr["Name2"].ToString().Trim(); signer.Post2 = dr["Post2"].ToString().Trim();
            signer.Name3 = dr["Name3"].ToString().Trim(); signer.Post3 = dr["Post3"].ToString().Trim();
            signer.Name4 = dr["Name4"].ToString().Trim(); signer.Post4 = dr["Post4"].ToString().Trim();
            signer.Name5 = dr["Name5"].ToString().Trim(); signer.Post5 = dr["Post5"].ToString().Trim();
            foreach (string name in new string[] { signer.Name1, signer.Name2, signer.Name3, signer.Name4, signer.Name5 })
                if (!name.Equals(""))
                    count++;
            return count == 0 ? null : signer;
        }
    }
}
