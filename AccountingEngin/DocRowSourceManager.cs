/*
 * Links the debit rows of an accounting document to source breakdowns for accounts listed in the
 * AccountSource table, and holds those breakdowns in RowSources. Each method that walks the rows
 * reads that table first and considers only rows whose debtor is at least their creditor and whose
 * account appears in it. SetRowSources checks the breakdown, replaces it with empty per-row
 * entries when it is invalid, and lets the user edit it in a dialog. AssignCostRowSources copies
 * the result onto the document rows, and CreateRowSourcesFromDoc rebuilds RowSources from sources
 * already stored on the rows.
 */
using System;
using System.Collections.Generic;

namespace AccountingEngin
{
    /// <summary>
    /// کلاس مدیریت فاکتور (سند منبع) برای تدوین سند حسابداری از روی سند منبع
    /// </summary>
    public class DocRowSourceManager
    {
        /// <summary>
        /// سند منبع
        /// </summary>
        common.docClass doc = null;
        /// <summary>
        /// منابع سند
        /// </summary>
        common.AccountSourceClass[] RowSources = null;
       

        /// <summary>
        /// Stores both references as given; RowSources may be null, in which case SetRowSources
        /// builds a fresh breakdown.
        /// </summary>
        public DocRowSourceManager( common.docClass doc,common.AccountSourceClass[] RowSources )
        {
            this.doc = doc;
            this.RowSources = RowSources;
        }

        /// <summary>
        /// آیا حساب سطر سند در فهرست حساب های دارای منبع است
        /// </summary>
        /// <returns></returns>
        private bool isInSourceAbleRows(System.Data.DataSet ds,long accountId)
        {
            
            // An empty data set means no account takes sources.
            if (common.commonFunction.isDataSetEmpty(ds))
                return false;

            // Compares by string form, so a column value of 1020 matches accountId 1020 whatever
            // numeric type the column holds.
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                if (dr["accountId"].ToString().Equals(accountId.ToString()))
                    return true;

            return false;
        }
       

        /// <summary>
        /// فیلد منابع فاکتور چک شود
        /// </summary>
        /// <returns></returns>
        public bool isValidRowSources()
        {
            // The table is read on every call, and the access object is cleared straight after.
            common.DBAccess db = common.commonFunction.getDB("AccountSource");
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();

            // With no account configured to take sources, any breakdown, even a null one, counts
            // as valid.
            if (common.commonFunction.isDataSetEmpty(ds))
                return true;

            bool ex;
            decimal sum;
            
            foreach (common.docRowClass dr in doc.docRows)
            {
                // Only debit-side rows qualify; a row with creditor 0 and debtor 0 still passes
                // this test.
                if (dr.creditor > dr.debtor)
                    continue;

                if (!isInSourceAbleRows(ds, dr.accountId))
                    continue;

                if (RowSources == null)
                    return false;
                
                ex=false;
                // Every entry for the row's account is checked, and each one must sum to the row's
                // debtor; the row fails outright when no entry matches.
                foreach (common.AccountSourceClass ss in RowSources)
                {
                    if (ss.AccountId != dr.accountId)
                        continue;
                    
                    ex = true;
                    if (ss.sources == null)
                        return false;
                    
                    sum = 0;
                    foreach (common.docRowAccountSourceClass rs in ss.sources)
                        sum += rs.amount;

                    // Example: debtor 500 with sources of 200 and 300 sums to 500 and passes,
                    // while 200 and 250 fails.
                    if (dr.debtor != sum)
                        return false;
                }

                if (!ex)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// ایجاد منابع سرفصل های حساب
        /// </summary>
        public void CreateCostRows()
        {
            // Cleared first, so the method leaves null when the table is empty or no row
            // qualifies.
            RowSources =null;
            List<common.AccountSourceClass> sources = new List<common.AccountSourceClass>();
            common.AccountSourceClass caSource;
            
            common.DBAccess db = common.commonFunction.getDB("AccountSource");
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();

            if (common.commonFunction.isDataSetEmpty(ds))
                return;
            foreach (common.docRowClass dr in doc.docRows)
            {
                if (dr.creditor > dr.debtor)
                    continue;

                if (!isInSourceAbleRows(ds, dr.accountId))
                    continue;
                
                // Each qualifying row gets one entry carrying its debtor as the amount and no
                // sources yet, so isValidRowSources rejects the result until sources are filled
                // in.
                caSource = new common.AccountSourceClass();
                caSource.AccountId = dr.accountId;
                caSource.amount = dr.debtor;
                caSource.sources = null;
                sources.Add(caSource);
            }
            if(sources.Count > 0)
                RowSources = sources.ToArray();
        }

        /// <summary>
        /// تنظیم منابع سند
        /// </summary>
        public void SetRowSources()
        {
            // An invalid breakdown is discarded and replaced by empty entries.
            if (!isValidRowSources())
            {
                CreateCostRows();
            }

            if (RowSources == null)
                return;

            // The dialog blocks until it is closed; its sources are taken only when it ends in
            // NEXT_STATE, otherwise RowSources keeps what was passed in.
            evlara.forms.frmSetAccountSource frm = new evlara.forms.frmSetAccountSource(RowSources,doc);
            frm.ShowDialog();
            if (frm.winState == common.vars.NEXT_STATE)
            {
                RowSources = frm.getAccountSources();
            }
        }

        /// <summary>
        /// مشخصات معین منابع
        /// </summary>
        /// <returns></returns>
        public common.AccountSourceClass[] getRowSources()
        {
            // Returns null when no row qualifies.
            return RowSources;
        }

        /// <summary>
        /// اختصاص سطر منابع
        /// </summary>
        public void AssignCostRowSources()
        {
            // Without a breakdown the document rows keep whatever sources they already have.
            if (RowSources == null)
                return;

            common.DBAccess db = common.commonFunction.getDB("AccountSource");
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();

            if(common.commonFunction.isDataSetEmpty(ds))
                return;

            List<common.docRowAccountSourceClass> docRowSources = new List<common.docRowAccountSourceClass>();
            common.docRowAccountSourceClass docRow;
            
            foreach (common.docRowClass dr in doc.docRows)
            {
                if (dr.creditor > dr.debtor)
                    continue;

                if (!isInSourceAbleRows(ds, dr.accountId))
                    continue;

                // The list is reset per document row, not per entry, so several matching entries
                // for one account accumulate into the same list, and the last such entry's
                // assignment wins.
                docRowSources.Clear();
                foreach (common.AccountSourceClass sr in RowSources)
                {
                    if (sr.AccountId != dr.accountId)
                        continue;

                    // An entry with null sources leaves the row's existing sources untouched.
                    if (sr.sources == null)
                        continue;

                    foreach (common.docRowAccountSourceClass sc in sr.sources)
                    {
                        // New objects are built, so the row does not share instances with
                        // RowSources; docRowId is set to -1 on each copy.
                        docRow = new common.docRowAccountSourceClass();
                        docRow.AccountId = sc.AccountId;
                        docRow.amount = sc.amount;
                        docRow.docRowId = -1;
                        docRowSources.Add(docRow);
                    }

                    if (docRowSources.Count > 0)
                        dr.docRowAccountSources = docRowSources.ToArray();
                    else
                        dr.docRowAccountSources = null;
                }
            }
        }

        /// <summary>
        /// Returns the same document object whose rows AssignCostRowSources writes into.
        /// </summary>
        public common.docClass getDoc()
        {
            return doc;
        }

        /// <summary>
        /// Rebuilds RowSources from the sources already stored on the document rows, the inverse of
        /// AssignCostRowSources, using the same row filter.
        /// </summary>
        public void CreateRowSourcesFromDoc()
        {
            // Cleared first, so a null document, an empty table, null docRows or no qualifying row
            // all leave it null.
            RowSources = null;

            if (doc == null)
                return;

            List<common.AccountSourceClass> sources = new List<common.AccountSourceClass>();
            common.AccountSourceClass caSource;

            common.DBAccess db = common.commonFunction.getDB("AccountSource");
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();

            if (common.commonFunction.isDataSetEmpty(ds))
                return;

            if (doc.docRows == null)
                return;

            foreach (common.docRowClass dr in doc.docRows)
            {
                if (dr.creditor > dr.debtor)
                    continue;

                if (!isInSourceAbleRows(ds, dr.accountId))
                    continue;

                caSource = new common.AccountSourceClass();
                caSource.AccountId =dr.accountId;
                caSource.amount = dr.debtor;
                // A row without sources yields an entry with null sources, which isValidRowSources
                // then rejects.
                caSource.sources = dr.docRowAccountSources;
                sources.Add(caSource);
            }
            if (sources.Count > 0)
                RowSources = sources.ToArray();
        }
    }
}
