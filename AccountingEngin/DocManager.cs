/*
 * Reads, saves and checks accounting documents held as a docs header, docRows lines and
 * DocRowSources shares, and rebuilds the derived books for printing. Each method gets its own
 * DBAccess from commonFunction.getDB, switches it between tables and clears it at the end. saveDoc
 * marks the fiscal year not updated; restoring_books rebuilds docRowsTemp, balances and the year
 * sums and marks it updated again. IsFinalizAble works on a DBAccess supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
            db.SetCondition("(orgId=@orgId)AND(fiscalYearId=@fiscalYearId)");
            db.AddParameter("orgId", orgId);
            db.AddParameter("fiscalYearId", fiscalYearId);
            int count = db.GetCount();
            db.Clear();
            return count;
        }

        /// <summary>
        /// پاک کردن ترازهاي آماده ارسال همه آموزشگاهها (جدول balances)؛ هنگام بازسازي دفاتر دوباره ساخته مي شوند
        /// </summary>
        public void clearAllTarazMaliForSend()
        {
            // No condition is set, so every row of balances is deleted, for all organizations and
            // fiscal years.
            DBAccess db = commonFunction.getDB("balances");
            db.Delete();
            db.Clear();
        }

        /// <summary>
        /// خواندن يک سند با رديفها و سهم منابع رديفها؛ null اگر سند نباشد
        /// </summary>
        public docClass getDoc(long docId)
        {
            DBAccess db = commonFunction.getDB("docs");
            db.SetCondition("docId=@docId");
            db.AddParameter("docId", docId);
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                db.Clear();
                return null;
            }
            DataRow r = ds.Tables[0].Rows[0];
            docClass doc = new docClass();
            doc.docId = docId;
            doc.docNo = Convert.ToInt32(r["docNo"].ToString());
            doc.orgId = Convert.ToInt64(r["orgId"].ToString());
            doc.fiscalYearId = Convert.ToInt32(r["fiscalYearId"].ToString());
            doc.issueDate = Convert.ToInt64(r["issueDate"].ToString());
            doc.title = r["title"].ToString();
            doc.debtorSum = ToDecimal(r["debtorSum"]);
            doc.creditorSum = ToDecimal(r["creditorSum"]);

            // The docId=@docId condition and parameter set for the header stay in effect, so this
            // reads only this document's rows, ordered by rowOrder.
            db.SetTableName("docRows");
            db.SetOrderBy("rowOrder");
            ds = db.GetDataSet();
            db.SetTableName("DocRowSources");
            db.RemoveOrderBy();
            // Sources of all the document's rows come in one query and are matched to each row
            // below by docRowId; the rowOrder sort is dropped first because it belongs to docRows.
            db.SetCondition("docRowId IN (SELECT docRowId FROM docRows WHERE docId=@docId)");
            DataSet sources = db.GetDataSet();
            db.Clear();

            List<docRowClass> rows = new List<docRowClass>();
            if (!commonFunction.isDataSetEmpty(ds))
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    docRowClass row = new docRowClass();
                    row.docRowId = Convert.ToInt64(dr["docRowId"].ToString());
                    row.accountId = Convert.ToInt64(dr["accountId"].ToString());
                    row.debtor = ToDecimal(dr["debtor"]);
                    row.creditor = ToDecimal(dr["creditor"]);
                    // rowOrder is renumbered from 1 in read order instead of copying the stored
                    // value, so stored orders 2, 5, 9 come back as 1, 2, 3.
                    row.rowOrder = rows.Count + 1;
                    row.isCheque = dr["IsCheque"].ToString().Equals("1");
                    List<docRowAccountSourceClass> rowSources = new List<docRowAccountSourceClass>();
                    if (!commonFunction.isDataSetEmpty(sources))
                        foreach (DataRow sr in sources.Tables[0].Rows)
                            if (sr["docRowId"].ToString().Equals(row.docRowId.ToString()))
                            {
                                docRowAccountSourceClass source = new docRowAccountSourceClass();
                                source.docRowId = row.docRowId;
                                source.AccountId = Convert.ToInt64(sr["AccountId"].ToString());
                                source.amount = ToDecimal(sr["amount"]);
                                rowSources.Add(source);
                            }
                    // A row with no sources keeps its default docRowAccountSources; saveDoc skips
                    // rows whose sources are null.
                    if (rowSources.Count > 0)
                        row.docRowAccountSources = rowSources.ToArray();
                    rows.Add(row);
                }
            doc.docRows = rows.ToArray();
            return doc;
        }

        /// <summary>
        /// ذخيره سرسند، رديفها و سهم منابع يک سند موجود؛ رديفهاي حذف شده پاک و رديفهاي جديد با شناسه بعدي درج مي شوند.
        /// سال مالي سند پس از آن "بروز نشده" علامت مي خورد تا دفاتر پيش از چاپ دوباره ساخته شوند
        /// </summary>
        public void saveDoc(docClass doc)
        {
            // Header totals are recomputed from the rows instead of taken from the caller: rows
            // with debtor 100 and 50 give debtorSum 150. docRows must not be null here.
            doc.debtorSum = 0;
            doc.creditorSum = 0;
            foreach (docRowClass row in doc.docRows)
            {
                doc.debtorSum += row.debtor;
                doc.creditorSum += row.creditor;
            }
            DBAccess db = commonFunction.getDB("docs");
            // Only an update is issued, so the document must already exist in docs.
            db.SetCondition("docId=@docId");
            db.AddParameter("docId", doc.docId);
            db.AddInteger("docNo", doc.docNo);
            db.AddLong("issueDate", doc.issueDate);
            db.AddString("title", doc.title);
            db.AddDecimal("debtorSum", doc.debtorSum);
            db.AddDecimal("creditorSum", doc.creditorSum);
            db.Update();

            // All source shares of the document are deleted before any rows, while the subquery
            // can still find rows that are about to be removed; every share is inserted again
            // below.
            db.SetTableName("DocRowSources");
            db.SetCondition("docRowId IN (SELECT docRowId FROM docRows WHERE docId=@docId)");
            db.Delete();
            // A positive docRowId marks a row that already exists; zero or less marks a new row.
            List<long> kept = new List<long>();
            foreach (docRowClass row in doc.docRows)
                if (row.docRowId > 0)
                    kept.Add(row.docRowId);
            db.SetTableName("docRows");
            // Stored rows missing from doc.docRows are deleted; when no row is kept, every row of
            // the document goes.
            db.SetCondition("(docId=@docId)" + (kept.Count == 0 ? "" : "AND(docRowId NOT IN (" + db.AddParameterList("kept", kept) + "))"));
            db.Delete();

            int order = 0;
            foreach (docRowClass row in doc.docRows)
            {
                // Rows are renumbered 1..n in list order and the number is written back into each
                // row object.
                row.rowOrder = ++order;
                db.SetTableName("docRows");
                db.ResetFieldCount();
                db.AddLong("accountId", row.accountId);
                db.AddDecimal("debtor", row.debtor);
                db.AddDecimal("creditor", row.creditor);
                db.AddInteger("rowOrder", row.rowOrder);
                db.AddBoolean("IsCheque", row.isCheque);
                if (row.docRowId > 0)
                {
                    db.SetCondition("docRowId=@id");
                    db.AddParameter("id", row.docRowId);
                    db.Update();
                }
                else
                {
                    db.RemoveCondition();
                    // A new row gets its id from GetProperValue, and the id is written into the
                    // row so its sources and the caller's doc hold the stored id.
                    row.docRowId = db.GetProperValue("docRowId");
                    db.AddLong("docRowId", row.docRowId);
                    db.AddLong("docId", doc.docId);
                    db.Insert();
                }
                if (row.docRowAccountSources == null) continue;
                // Shares are always inserted, never updated, because all of this document's shares
                // were deleted above.
                db.SetTableName("DocRowSources");
                db.RemoveCondition();
                foreach (docRowAccountSourceClass source in row.docRowAccountSources)
                {
                    source.docRowId = row.docRowId;
                    db.ResetFieldCount();
                    db.AddLong("docRowId", row.docRowId);
                    db.AddLong("AccountId", source.AccountId);
                    db.AddDecimal("amount", source.amount);
                    db.Insert();
                }
            }
            db.Clear();
            // The fiscal year is marked not updated so restoring_books runs again before the books
            // are printed.
            FiscalYears.setFiscalYearUpdated(doc.orgId, doc.fiscalYearId, false);
        }

        /// <summary>
        /// آيا سند قابل قطعي شدن است: 1 بدون رديف، 2 جمع بدهکار و بستانکار نابرابر، 3 مجموع چکهاي سند
        /// با بستانکار رديفهاي چکي حسابهاي بانکي برابر نيست، 0 بدون اشکال
        /// </summary>
        public int IsFinalizAble(docClass doc, DBAccess db)
        {
            // Checks run in order and the first failure wins: no rows give 1 before the sums are
            // compared.
            if (doc.docRows == null || doc.docRows.Length == 0)
                return 1;
            decimal debtor = 0, creditor = 0, chequeRows = 0;
            foreach (docRowClass row in doc.docRows)
            {
                debtor += row.debtor;
                creditor += row.creditor;
                // A row counts toward chequeRows only if it is flagged as a cheque, has a positive
                // creditor and its account is one of the organization's bank accounts.
                if (row.isCheque && row.creditor > 0 && Accounts.getBankAccounts(doc.orgId) != null &&
                    Array.Exists(Accounts.getBankAccounts(doc.orgId), a => a.accountId == row.accountId))
                    chequeRows += row.creditor;
            }
            // Unequal totals, for example debtor 1000 against creditor 900, return 2 before any
            // cheque check.
            if (debtor != creditor)
                return 2;
            if (chequeRows > 0)
            {
                // The caller's DBAccess is reset here and reused with a SUM query over Cheques for
                // this document.
                db.RemoveCondition();
                db.RemoveOrderBy();
                db.SelectSql = "SELECT SUM(amount) AS result FROM Cheques";
                db.SetCondition("docId=@docId");
                db.ResetFieldCount();
                db.AddParameter("docId", doc.docId);
                DataSet ds = db.GetDataSet();
                db.RemoveCondition();
                // With no cheques the SUM is NULL and ToDecimal gives 0, which fails against a
                // positive chequeRows; bank cheque rows of 500 and 300 pass only when the cheques
                // total 800.
                if (commonFunction.isDataSetEmpty(ds) || ToDecimal(ds.Tables[0].Rows[0]["result"]) != chequeRows)
                    return 3;
            }
            return 0;
        }

        /// <summary>
        /// مانده اعتبار يک حساب منبع در سال مالي: بستانکار منهاي بدهکار رديفهاي آن حساب، منهاي سهمي که
        /// اسناد ديگر (به جز همين سند) از آن برداشته اند
        /// </summary>
        public decimal getRemainOfAccountSource(long orgId, int fiscalYearId, long accountId, docClass doc)
        {
            // Without a document -1 is used, so the docId<>@docId filter below excludes only a
            // document whose id is -1.
            long docId = doc == null ? -1 : doc.docId;
            string docs = "SELECT docId FROM docs WHERE (orgId=@orgId)AND(fiscalYearId=@fiscalYearId)";
            DBAccess db = commonFunction.getDB("docRows");
            db.SelectSql = "SELECT SUM(creditor) - SUM(debtor) AS result FROM docRows";
            db.SetCondition("(accountId=@accountId)AND(docId IN (" + docs + "))");
            db.AddParameter("accountId", accountId);
            db.AddParameter("orgId", orgId);
            db.AddParameter("fiscalYearId", fiscalYearId);
            DataSet credit = db.GetDataSet();
            // The orgId, fiscalYearId and accountId parameters added above stay set and are reused
            // by this query, which adds only @docId.
            db.SelectSql = "SELECT SUM(amount) AS result FROM DocRowSources";
            db.SetCondition("(AccountId=@accountId)AND(docRowId IN (SELECT docRowId FROM docRows WHERE (docId IN (" + docs +
                "))AND(docId<>@docId)))");
            db.AddParameter("docId", docId);
            DataSet used = db.GetDataSet();
            db.Clear();
            // Empty sums become 0. Example: creditor 10,000 and debtor 2,000 give 8,000; if other
            // documents took 3,000, the remainder is 5,000.
            return ToDecimal(credit.Tables[0].Rows[0]["result"]) - ToDecimal(used.Tables[0].Rows[0]["result"]);
        }

        /// <summary>
        /// بازسازي دفاتر سال مالي جاري آموزشگاه جاري پيش از چاپ: رونوشت رديفها براي دفتر معين (docRowsTemp)،
        /// مانده هر سرفصل در تراز (balances)، جمعهاي سال مالي و علامت "بروز شده"
        /// </summary>
        public void restoring_books(System.Windows.Forms.ProgressBar progressBar, PaperTypeClass paper)
        {
            long orgId = SchoolAccounting.Properties.Settings.Default.currentOrgId;
            int fiscalYearId = SchoolAccounting.Properties.Settings.Default.currentFiscalYearId;
            string docs = "SELECT docId FROM docs WHERE (orgId=@orgId)AND(fiscalYearId=@fiscalYearId)";
            // The progress bar advances one step per stage: temp rows, balances, fiscal year
            // totals.
            progressBar.Maximum = 3;
            progressBar.Value = 0;

            DBAccess db = commonFunction.getDB("docRowsTemp");
            db.KeepConnection = true;
            db.AddParameter("orgId", orgId);
            db.AddParameter("fiscalYearId", fiscalYearId);
            // Existing docRowsTemp rows of this year are removed first so the copy below does not
            // duplicate them.
            db.SetCondition("docId IN (" + docs + ")");
            db.Delete();
            db.RemoveCondition();
            db.ExecuteSQL("INSERT INTO docRowsTemp (docId, accountId, debtor, creditor, rowOrder) " +
                "SELECT docId, accountId, debtor, creditor, rowOrder FROM docRows WHERE docId IN (" + docs + ")");
            progressBar.Value = 1;

            db.SetTableName("balances");
            db.SetCondition("(orgId=@orgId)AND(fiscalYearId=@fiscalYearId)");
            // Balances of this organization and year are deleted before being rebuilt; other years
            // are untouched.
            db.Delete();
            db.SelectSql = "SELECT accountId, SUM(debtor) AS debtorSum, SUM(creditor) AS creditorSum FROM docRows";
            // GROUP BY is appended to the condition text, so one row comes back per account with
            // its debtor and creditor totals.
            db.SetCondition("docId IN (" + docs + ") GROUP BY accountId");
            DataSet ds = db.GetDataSet();
            db.SetTableName("balances");
            db.RemoveCondition();
            if (!commonFunction.isDataSetEmpty(ds))
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // Only the larger side keeps a remainder: debtor 700 and creditor 500 give
                    // DebtorRemainder 200 and CreditorRemainder 0; equal totals give 0 for both.
                    decimal debtor = ToDecimal(r["debtorSum"]), creditor = ToDecimal(r["creditorSum"]);
                    db.ResetFieldCount();
                    db.AddLong("orgId", orgId);
                    db.AddInteger("fiscalYearId", fiscalYearId);
                    db.AddDecimal("debtorSum", debtor);
                    db.AddDecimal("creditorSum", creditor);
                    db.AddDecimal("DebtorRemainder", debtor > creditor ? debtor - creditor : 0);
                    db.AddDecimal("CreditorRemainder", creditor > debtor ? creditor - debtor : 0);
                    db.Insert();
                }
            db.Clear();
            progressBar.Value = 2;

            // The fiscal year record is created if it is absent, before its sums and flag are set.
            if (!FiscalYears.existFiscalYear(orgId, fiscalYearId))
                FiscalYears.createFiscalYearForOrg(orgId, fiscalYearId);
            FiscalYears.setFiscalYearAmountSum(orgId, fiscalYearId);
            FiscalYears.setFiscalYearUpdated(orgId, fiscalYearId, true);
            progressBar.Value = 3;
        }

        /// <summary>
        /// Works through the value's text: null or empty text, which includes DBNull, gives 0;
        /// otherwise the text is parsed as a decimal.
        /// </summary>
        private static decimal ToDecimal(object value)
        {
            if (value == null || value.ToString().Equals(""))
                return 0;
            return Convert.ToDecimal(value.ToString());
        }
    }
}
