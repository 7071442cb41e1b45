using common;

namespace AccountingEngin
{
    /// <summary>
    /// مدير اسناد حسابداري (جداول docs و docRows)
    /// </summary>
    public class DocManager
    {
        /// <summary>
        /// تعداد اسناد يک آموزشگاه در يک سال مالي
        /// </summary>
        public int DocCount(long orgId, int fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("docs");
            db.SetCondition("(orgId=" + orgId + ")AND(fiscalYearId=" + fiscalYearId + ")");
            int count = db.GetCount();
            db.Clear();
            return count;
        }

        /// <summary>
        /// پاک کردن ترازهاي آماده ارسال همه آموزشگاهها (جدول balances)؛ هنگام بازسازي دفاتر دوباره ساخته مي شوند
        /// </summary>
        public void clearAllTarazMaliForSend()
        {
            DBAccess db = commonFunction.getDB("balances");
            db.Delete();
            db.Clear();
        }
    }
}
