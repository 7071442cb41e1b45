/*
 * Keeps an in-memory list of fiscal years, loaded lazily from the fiscalyear table, and answers
 * date, title and range questions from it. It also reads and writes the per-organization
 * orgFiscalYear rows that hold the closed flag, the update-done flag and the debtor and creditor
 * totals. Those totals are recomputed from the balances table. The static fiscalYears array is
 * shared by every caller and is refilled only when loadFiscalYears runs.
 */
using System;
using System.Data;
using common;

namespace AccountingEngin
{
    public class FiscalYears
    {
        /// <summary>
        /// Sorted by startDate ascending once loaded; null means not loaded yet, or the table was
        /// empty at the last load.
        /// </summary>
        public static FiscalYearClass[] fiscalYears = null;

        /// <summary>
        /// Reloads the cache from the database, replacing any earlier contents. Ids and dates are
        /// parsed with Convert.ToInt64, so a non-numeric value throws.
        /// </summary>
        public static void loadFiscalYears()
        {
            DBAccess db = commonFunction.getDB("fiscalyear");
            db.SetOrderBy("startDate");
            DataSet ds = db.GetDataSet();
            // Cleared before the emptiness check, so reloading from an empty table leaves the
            // cache null and the getters throw.
            fiscalYears = null;
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return;

            fiscalYears = new FiscalYearClass[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                fiscalYears[i] = new FiscalYearClass();
                fiscalYears[i].fiscalYearId = Convert.ToInt64(dr["ID"].ToString());
                fiscalYears[i].title = dr["title"].ToString();
                fiscalYears[i].startDate = Convert.ToInt64(dr["startDate"].ToString());
                fiscalYears[i].endDate = Convert.ToInt64(dr["endDate"].ToString());
                i++;
            }
        }

        /// <summary>
        /// Loads the cache on first use and searches it linearly. It throws both when no fiscal
        /// years exist and when the id is not among them.
        /// </summary>
        public static long getFiscalYearStartDate(long fiscalYearId)
        {
            if (fiscalYears == null)
                loadFiscalYears();
            if (fiscalYears == null)
                throw new Exception("سال مالي جاري وجود ندارد");

            foreach (FiscalYearClass f in fiscalYears)
            {
                if (f.fiscalYearId.Equals(fiscalYearId))
                    return f.startDate;
            }
            throw new Exception("سال مالي جاري وجود ندارد");
        }
        public static long getFiscalYearEndDate(long fiscalYearId)
        {
            if (fiscalYears == null)
                loadFiscalYears();

            if (fiscalYears == null)
                throw new Exception("سال مالي جاري وجود ندارد");

            foreach (FiscalYearClass f in fiscalYears)
            {
                if (f.fiscalYearId.Equals(fiscalYearId))
                    return f.endDate;
            }
            throw new Exception("سال مالي جاري وجود ندارد");
        }
        public static string getFiscalYearTitle(long fiscalYearId)
        {
            if (fiscalYears == null)
                loadFiscalYears();
            if (fiscalYears == null)
                throw new Exception("سال مالي وجود ندارد");

            foreach (FiscalYearClass f in fiscalYears)
            {
                if (f.fiscalYearId.Equals(fiscalYearId))
                    return f.title;
            }
            throw new Exception("سال مالي وجود ندارد");
        }
        /// <summary>
        /// Writes 1 or 0 to is_updating_done on every orgFiscalYear row that matches the
        /// organization and year.
        /// </summary>
        public static void setFiscalYearUpdated(long orgId, long fiscalYearId, bool value)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId.ToString() + ")and(fiscalYearId=" + fiscalYearId.ToString() + ")";
            db.SetCondition(cond);
            db.AddInteger("is_updating_done", value ? 1 : 0);
            db.Update();
            db.Clear();
        }
        /// <summary>
        /// Returns true only when exactly one matching row exists; zero rows, or more than one,
        /// give false.
        /// </summary>
        public static bool existFiscalYear(long orgId, long fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId.ToString() + ")AND(fiscalYearId=" + fiscalYearId.ToString() + ")";
            db.SetCondition(cond);
            bool isFiscalYear = db.GetCount() == 1;
            db.Clear();
            return isFiscalYear;
        }
        public static bool isFiscalYearUpdated(long orgId, long fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId="+orgId.ToString()+")and(fiscalYearId="+fiscalYearId.ToString()+")";
            db.SetCondition(cond);
            // Reads is_updating_done through GetInt on the matching row; only the stored value 1
            // counts as updated.
            bool isUpdateDone = db.GetInt("is_updating_done") == 1;
            db.Clear();
            return isUpdateDone;
        }
        /// <summary>
        /// Inserts a missing organization row before checking it. A call on a new pair therefore
        /// writes to the database and then returns false, because the new row is created with
        /// isClosed false.
        /// </summary>
        public static bool isFiscalYearClosed(long orgId, long fiscalYearId)
        {
            if (!FiscalYears.existFiscalYear(orgId, fiscalYearId))
                createFiscalYearForOrg(orgId, fiscalYearId);

            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId.ToString() + ")and(fiscalYearId=" + fiscalYearId.ToString() + ")and(IsClosed=1)";
            db.SetCondition(cond);
            bool count = db.GetCount() > 0;
            db.Clear();
            return count;
        }
        /// <summary>
        /// Checks the global fiscalYear table rather than orgFiscalYear; any count above zero
        /// counts as existing.
        /// </summary>
        public static bool existFiscalYear(int fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("fiscalYear");
            db.SetCondition("ID=" + fiscalYearId.ToString());
            bool count = db.GetCount() > 0;
            db.Clear();
            return count;
        }

        /// <summary>
        /// Does nothing when the row is already there, so repeated calls insert at most one row
        /// while it exists. A new row starts open and not updated, with all four totals at zero.
        /// </summary>
        public static void createFiscalYearForOrg(long orgId, long fiscalYearId)
        {
            if (existFiscalYear(orgId, fiscalYearId))
                return;
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            db.AddLong("orgId", orgId);
            db.AddLong("fiscalYearId", fiscalYearId);
            db.AddBoolean("isClosed", false);
            db.AddBoolean("is_updating_done", false);

            db.AddDecimal("debtorSum", 0);
            db.AddDecimal("creditorSum", 0);
            db.AddDecimal("DebtorRemainder", 0);
            db.AddDecimal("CreditorRemainder", 0);

            db.Insert();
            db.Clear();
        }

        /// <summary>
        /// Both ends are inclusive. For example, with start 100 and end 200, a date of 200 returns
        /// true and 201 returns false. It throws for an unknown year id.
        /// </summary>
        public static bool isInFiscalYear(long date, long fiscalYearId)
        {
            long start = getFiscalYearStartDate(fiscalYearId);
            long end = getFiscalYearEndDate(fiscalYearId);
            if (date >= start && date <= end)
                return true;
            return false;
        }
        /// <summary>
        /// Fills the four totals of the organization row from the balances table, using one SUM
        /// query per column.
        /// </summary>
        public static void setFiscalYearAmountSum(long orgId, int fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId + ")AND(fiscalYearId=" + fiscalYearId + ")";
            db.SetCondition(cond);

            decimal debtorSum = getFiscalYearAmountSum(orgId, fiscalYearId, true, false);
            decimal creditorSum = getFiscalYearAmountSum(orgId, fiscalYearId, false, false);

            decimal DebtorRemainder = getFiscalYearAmountSum(orgId, fiscalYearId, true, true);
            decimal CreditorRemainder = getFiscalYearAmountSum(orgId, fiscalYearId, false, true);

            db.AddDecimal("debtorSum", debtorSum);
            db.AddDecimal("DebtorRemainder", DebtorRemainder);

            db.AddDecimal("creditorSum", creditorSum);
            db.AddDecimal("CreditorRemainder", CreditorRemainder);

            db.Update();
            db.Clear();
        }
        /// <summary>
        /// isRemain chooses the remainder columns and isDebtor chooses the debtor side. For
        /// example, (true, false) sums debtorSum and (false, true) sums CreditorRemainder.
        /// </summary>
        public static decimal getFiscalYearAmountSum(long orgId, int fiscalYearId, bool isDebtor, bool isRemain)
        {
            DBAccess db = commonFunction.getDB("balances");
            string column;
            if (isRemain)
            {
                column = isDebtor ? "DebtorRemainder" : "CreditorRemainder";
            }
            else
            {
                column = isDebtor ? "debtorSum" : "creditorSum";
            }
            string query = "SELECT SUM(" + column + ") AS result " +
                " FROM balances";
                
            string cond ="(orgId=" + orgId + ")AND(fiscalYearId=" + fiscalYearId + ")";
            db.SelectSql = query;
            db.SetCondition(cond);
            DataSet ds = db.GetDataSet();
            db.Clear();
            // The result is 0 when the query returns no rows, or when SUM returns NULL because no
            // balance rows match. DBNull's ToString is empty, so the empty-string check catches
            // that case.
            if (commonFunction.isDataSetEmpty(ds))
                return 0;

            if (ds.Tables[0].Rows[0]["result"] == null)
                return 0;
            if (ds.Tables[0].Rows[0]["result"].ToString().Equals(""))
                return 0;

            return Convert.ToDecimal(ds.Tables[0].Rows[0]["result"].ToString());


        }
        /// <summary>
        /// Finds the year whose endDate equals this year's start date minus one, as computed by
        /// DateTimeManager.subtractInteger. This only matches when the years follow each other
        /// without a gap. It returns -1 when no such year exists.
        /// </summary>
        public static int getPreFiscalYearId(int fiscalYearId)
        {
            long startDate = getFiscalYearStartDate(fiscalYearId);
            startDate = DateTimeManager.subtractInteger(startDate,1);

            DBAccess db = commonFunction.getDB("fiscalYear");
            db.SetCondition("endDate="+startDate);
            if (db.GetCount() == 0)
            {
                db.Clear();
                return -1;
            }
            int id = db.GetInt("ID");
            db.Clear();
            return id;
        }

        /// <summary>
        /// Sets isClosed to 1 on the matching organization row; ResetClosed below writes 0 the same
        /// way.
        /// </summary>
        public static void setClosed(long orgId, int fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId + ")and(fiscalYearId=" + fiscalYearId + ")";
            db.SetCondition(cond);
            db.AddLong("isClosed", 1);
            db.Update();
            db.Clear();
        }

        public static void ResetClosed(long orgId, int fiscalYearId)
        {
            DBAccess db = commonFunction.getDB("orgFiscalYear");
            string cond = "(orgId=" + orgId + ")and(fiscalYearId=" + fiscalYearId + ")";
            db.SetCondition(cond);
            db.AddLong("isClosed", 0);
            db.Update();
            db.Clear();
        }
        /// <summary>
        /// Among fiscal years that have at least one document for the organization, returns the one
        /// with the latest startDate. If none has documents, it returns the freshly constructed
        /// FiscalYearClass instead of null.
        /// </summary>
        public static FiscalYearClass getFinalFiscalYear(long orgId)
        {
            if (fiscalYears == null)
                loadFiscalYears();
            if (fiscalYears == null)
                throw new Exception("سال مالي جاري وجود ندارد");

            DocManager docMng = new DocManager();
            FiscalYearClass maxfy = new FiscalYearClass();
            foreach (FiscalYearClass f in fiscalYears)
            {

                // The id goes through int.Parse to match the DocCount signature, so an id outside
                // the int range throws here.
                if (docMng.DocCount(orgId,int.Parse(f.fiscalYearId.ToString())) > 0)
                {
                    // The strict comparison keeps the first of any years with equal start dates.
                    if (maxfy.startDate < f.startDate)
                        maxfy = f;
                }

            }
            return maxfy;
        }
    }
}
