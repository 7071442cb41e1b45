/*
 * Builds, saves and deletes accounting documents for student and employee events. Each public
 * Create method passes a DocBuilder delegate to Save or ReplaceDayDoc, and the delegate asks the
 * DocsWorker field for an STDocClass. SaveDoc then gives any row with no account the counter
 * account for the doc type and balances the rows. It numbers the document and writes rows to docs,
 * docRows and DocRowPayments. DeleteDoc removes from those three tables, children first. Some
 * Create methods write the new docId back to their source row so it can be found and deleted
 * later. Accounts and the current org and fiscal year come from STVariables.
 */
using System;
using System.Collections.Generic;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// سازنده اسناد دانش آموزان و کارکنان (STVariables.docWorker): سند هر رويداد را از DocsWorker مي گيرد،
    /// طرف مقابل رديفهاي يک طرفه را کامل مي کند و آن را با شماره بعدي سند آموزشگاه در docs و docRows ثبت مي کند
    /// </summary>
    public class SchoolDocWorker : SEDocWorker
    {
        /// <summary>
        /// One builder is shared by all Create methods, and each call hands it a DBAccess to read
        /// from.
        /// </summary>
        private DocsWorker builder = new DocsWorker();

        public override void DeleteDoc(long docId)
        {
            // Deletion runs child first: the payments of the doc's rows, then the rows, then the
            // header. DocRowPayments must go first because its condition finds the rows through
            // docRows by docId, and those rows would already be gone.
            DBAccess db = commonFunction.getDB("DocRowPayments");
            db.SetCondition("docRowId IN (SELECT docRowId FROM docRows WHERE docId=@docId)");
            db.AddParameter("docId", docId);
            db.Delete();
            // No new condition is set for docs, so the docId=@docId condition and its parameter
            // carry over from the docRows delete.
            db.SetTableName("docRows");
            db.SetCondition("docId=@docId");
            db.Delete();
            db.SetTableName("docs");
            db.Delete();
            db.Clear();
        }

        public override void LoadAccounts()
        {
            // Reloads the shared account list for the current org and clears AccountsChanged.
            AccountingEngin.Accounts.loadAccounts(STVariables.CurrentOrgId);
            STVariables.AccountsChanged = false;
        }

        #region StudentDocs
        /// <summary>
        /// اسناد شهريه و تخفيف دانش آموزان فعال تا تاريخ داده شده: ثبت و اصلاح بدهي شهريه، ثبت و اصلاح تخفيفها.
        /// تعداد اسناد ثبت شده را برمي گرداند
        /// </summary>
        public int CreateStudentsDebtorDocs(long IssueDate)
        {
            // All four builders read through one DBAccess, which is cleared once they finish.
            DBAccess db = commonFunction.getDB("Student");
            List<STDocClass> docs = new List<STDocClass>();
            docs.Add(builder.GetStudentsDebtorDoc(db, IssueDate));
            docs.Add(builder.GetStudentsDebtorDocEdit(db, IssueDate));
            docs.Add(builder.GetStudentsRebatesDoc(db, IssueDate));
            docs.Add(builder.GetStudentsRebatesDocEdit(db, IssueDate));
            db.Clear();
            int count = 0;
            // SaveDoc returns -1 for a null or row-less doc, so only docs that had rows are
            // counted. For example, if both edit builders return null, the result is 2.
            foreach (STDocClass doc in docs)
                if (SaveDoc(doc) > 0)
                    count++;
            return count;
        }

        public override void CreateStudentPaymentDoc(long PayDate)
        {
            // Payments are kept as one doc per day and type. ReplaceDayDoc deletes that day's
            // earlier doc of this type first, so calling again for the same PayDate rebuilds the
            // doc rather than adding a second one.
            ReplaceDayDoc(StudentDocTypes.DocType_SaveStudentPayment, PayDate, delegate(DBAccess db) { return builder.GetStudentsPaymentDoc(db, PayDate); });
        }

        public override void CreateStudentSpecificPaymentDoc(long PayDate)
        {
            ReplaceDayDoc(StudentDocTypes.DocType_SaveStudentSpecificPayment, PayDate, delegate(DBAccess db) { return builder.GetStudentsSpecificPaymentDoc(db, PayDate); });
        }

        public override void CreateStudentChequeDoc(long ChequeId)
        {
            // Each call saves a new doc. Nothing here deletes an earlier doc for the same cheque.
            Save(delegate(DBAccess db) { return builder.GetStudentChequeDos(db, ChequeId); });
        }

        public override void CreateStudentChequePassedDoc(long ChequeId)
        {
            Save(delegate(DBAccess db) { return builder.GetStudentChequePassedDoc(db, ChequeId); });
        }

        /// <summary>
        /// سند برگشت چک؛ سند قبلي برگشت همين چک (docId3) پيش از ثبت دوباره حذف مي شود و شماره سند جديد در docId3 مي نشيند
        /// </summary>
        public override void CreateStudentChequeReturnBackDoc(long ChequeId)
        {
            DBAccess db = commonFunction.getDB("StudentCheques");
            db.SetCondition("ID=@chequeId");
            db.AddParameter("chequeId", ChequeId);
            // When no cheque row matches, oldDoc stays empty and no delete runs. A stored value
            // that is not above 0 is also skipped below.
            string oldDoc = db.GetCount() > 0 ? db.GetString("docId3") : "";
            db.Clear();
            if (!oldDoc.Equals("") && Convert.ToInt64(oldDoc) > 0)
                DeleteDoc(Convert.ToInt64(oldDoc));
            // Save returns -1 when the builder gives a null or empty doc. In that case NULL goes
            // into docId3, so a later call finds nothing to delete.
            long docId = Save(delegate(DBAccess d) { return builder.GetStudentChequeReturnBackDoc(d, ChequeId); });
            db = commonFunction.getDB("StudentCheques");
            db.SetCondition("ID=@chequeId");
            db.AddParameter("chequeId", ChequeId);
            if (docId > 0)
                db.AddLong("docId3", docId);
            else
                db.AddNull("docId3");
            db.Update();
            db.Clear();
        }
        #endregion

        #region EmployeeDocs
        public override void CreateEmployeeSallarySetDoc(int MonthNo, long SetDate)
        {
            Save(delegate(DBAccess db) { return builder.GetEmployeeSalarySetDoc(db, MonthNo, SetDate); });
        }

        public override void CreateSchoolInsuranceDoc(int MonthNo, long SetDate)
        {
            // The builder's doc goes through InsuranceDoc before SaveDoc. For a one-row doc, the
            // added mirror row makes it balanced, so SaveDoc adds no counter row.
            Save(delegate(DBAccess db) { return InsuranceDoc(builder.GetSchoolInsuranceDoc(db, MonthNo, SetDate)); });
        }

        public override void CreateEmployeePaymentDoc(long PaymentId)
        {
            Save(delegate(DBAccess db) { return builder.GetEmployeePaymentDoc(db, PaymentId); });
        }

        public override void CreateEmployeeSpecificPaymentDoc(long PaymentId)
        {
            Save(delegate(DBAccess db) { return builder.GetEmployeeSpecificPaymentDoc(db, PaymentId); });
        }

        public override void CreateInsuranceVarizDoc(long VarizId)
        {
            // The docId from Save is written to the InsuranceVariz row's docId column, even when
            // Save returned -1.
            SetDocId("InsuranceVariz", VarizId, Save(delegate(DBAccess db) { return InsuranceDoc(builder.GetInsuranceVarizDoc(db, VarizId)); }));
        }

        public override void CreateEmployeeSalaryPaymentDoc(long PaymentId)
        {
            SetDocId("EmployeeSalaryPaymented", PaymentId, Save(delegate(DBAccess db) { return builder.GetEmployeeSalaryPaymentedDoc(db, PaymentId); }));
        }

        public override void CreateEmployeeVamDoc(long VamId)
        {
            Save(delegate(DBAccess db) { return builder.GetEmployeeVamDoc(db, VamId); });
        }

        public override void CreateEmployeeGhestDoc(long GhestId)
        {
            Save(delegate(DBAccess db) { return builder.GetEmployeeGhestDoc(db, GhestId); });
        }

        /// <summary>
        /// دو سند بيمه يک رديفي اند: طرف مقابل رديف حساب بيمه پرداختني است و رديف بي حساب (سهم مدرسه)
        /// هزينه بيمه (InsuranceAccountId)
        /// </summary>
        private STDocClass InsuranceDoc(STDocClass doc)
        {
            if (doc == null)
                return null;
            // Only Rows[0] is read and mirrored. If it has no account, it gets InsuranceAccountId.
            // Example: a row with Debtor 500 gets a second row on InsurancePardakhtaniAccountId
            // with Creditor 500.
            STDocRowClass row = doc.Rows[0];
            if (row.AccountId <= 0)
                row.AccountId = STVariables.InsuranceAccountId;
            STDocRowClass other = new STDocRowClass();
            other.AccountId = STVariables.InsurancePardakhtaniAccountId;
            other.Debtor = row.Creditor;
            other.Creditor = row.Debtor;
            doc.Rows.Add(other);
            return doc;
        }

        /// <summary>
        /// شماره سند ثبت شده را در سطر منبع آن (ستون docId) مي نويسد تا با آن حذف شود
        /// </summary>
        private void SetDocId(string table, long id, long docId)
        {
            // Updates the row whose ID equals id, so the given table needs ID and docId columns.
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition("ID=@id");
            db.AddParameter("id", id);
            db.AddLong("docId", docId);
            db.Update();
            db.Clear();
        }
        #endregion

        /// <summary>
        /// Builders get the DBAccess that Save opens on docs and return the doc to save. A null
        /// result is accepted because SaveDoc returns -1 for it.
        /// </summary>
        private delegate STDocClass DocBuilder(DBAccess db);

        private long Save(DocBuilder build)
        {
            DBAccess db = commonFunction.getDB("docs");
            // The builder runs and its connection is cleared before SaveDoc, which opens its own
            // DBAccess.
            STDocClass doc = build(db);
            db.Clear();
            return SaveDoc(doc);
        }

        /// <summary>
        /// سند روزانه دريافتيها همه دريافتيهاي آن روز را دارد؛ سند قبلي همان نوع و همان روز جايگزين مي شود
        /// </summary>
        private void ReplaceDayDoc(string docType, long day, DocBuilder build)
        {
            DBAccess db = commonFunction.getDB("docs");
            db.SetCondition("(orgId=@orgId)AND(fiscalYearId=@fiscalYearId)AND(issueDate=@day)AND(DocType=@docType)");
            db.AddParameter("orgId", STVariables.CurrentOrgId);
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("day", day);
            db.AddParameter("docType", docType);
            // Every doc matching org, fiscal year, day and type is deleted, not only the first,
            // before the new doc is built. If the builder then gives an empty doc, the day is left
            // with none.
            foreach (long docId in db.GetLongArray("docId"))
                DeleteDoc(docId);
            db.Clear();
            Save(build);
        }

        /// <summary>
        /// حساب طرف مقابل رديفهاي يک طرفه هر نوع سند (رديفي که حساب بانکي دارد طرف مقابلش همان حساب بانکي است)
        /// </summary>
        private long CounterAccount(string docType)
        {
            // Rebate types balance on TakhfifAccountId, cheque types on AsnadDayaftaniAccountId
            // and debtor types on DaramadShahrieAccountId. Every other type, payments included,
            // falls to SandooghAccountId.
            if (docType == StudentDocTypes.DocType_SaveStudentRebate || docType == StudentDocTypes.DocType_SaveStudentRebateEdit)
                return STVariables.TakhfifAccountId;
            if (docType == StudentDocTypes.DocType_SaveStudentCheques || docType == StudentDocTypes.DocType_SaveStudentChequesPassed
                || docType == StudentDocTypes.DocType_SaveStudentChequesReturnBack)
                return STVariables.AsnadDayaftaniAccountId;
            if (docType == StudentDocTypes.DocType_SaveStudentDebtor || docType == StudentDocTypes.DocType_SaveStudentDebtorEdit)
                return STVariables.DaramadShahrieAccountId;
            return STVariables.SandooghAccountId;
        }

        /// <summary>
        /// سند را کامل و ثبت مي کند و شناسه آن را برمي گرداند (سند خالي: -1)
        /// </summary>
        public long SaveDoc(STDocClass doc)
        {
            // Null or row-less docs are not saved and give -1, which callers treat as no doc.
            if (doc == null || doc.Rows == null || doc.Rows.Count == 0)
                return -1;
            long counter = CounterAccount(doc.DocType);
            List<STDocRowClass> rows = new List<STDocRowClass>();
            List<STDocRowClass> counterRows = new List<STDocRowClass>();
            long debtor = 0, creditor = 0;
            foreach (STDocRowClass r in doc.Rows)
            {
                // Rows with AccountId 0 or less get the counter account before summing, so no row
                // of the doc is saved without an account.
                if (r.AccountId <= 0)
                    r.AccountId = counter;
                rows.Add(r);
                debtor += r.Debtor;
                creditor += r.Creditor;
            }
            // When the sums differ there are two cases. If one side is all zero, each row gets a
            // mirror row, on its own bank account if that is different from its account, otherwise
            // on counter. Otherwise one balancing row goes on counter. Example: debtor 1200 and
            // creditor 1000 give a counter row with Creditor 200.
            if (debtor != creditor)
            {
                if (debtor == 0 || creditor == 0)
                {
                    // سند يک طرفه: طرف مقابل هر رديف روي حساب بانکي خودش يا حساب طرف مقابل نوع سند مي نشيند
                    foreach (STDocRowClass r in doc.Rows)
                    {
                        long account = (r.BankAccountId > 0 && r.BankAccountId != r.AccountId) ? r.BankAccountId : counter;
                        // AddToRow merges by account, so mirror rows that share a bank account or
                        // the counter account become one row. Example: two debtor rows of 300 and
                        // 200 with no bank account give one counter row with Creditor 500.
                        AddToRow(counterRows, account, r.Creditor, r.Debtor);
                    }
                }
                else if (debtor > creditor)
                    AddToRow(counterRows, counter, 0, debtor - creditor);
                else
                    AddToRow(counterRows, counter, creditor - debtor, 0);
                rows.AddRange(counterRows);
            }

            // Totals are recomputed over the final row list, so the header's debtorSum and
            // creditorSum include the added counter rows.
            debtor = 0; creditor = 0;
            foreach (STDocRowClass r in rows)
            {
                debtor += r.Debtor;
                creditor += r.Creditor;
            }
            DBAccess db = commonFunction.getDB("docs");
            // docId is read before any condition is set. docNo is read under the org and fiscal
            // year condition, so the doc number is taken within the current org and year.
            long docId = db.GetProperValue("docId");
            db.SetCondition("(orgId=@currentOrgId)AND(fiscalYearId=@currentFiscalYearId)");
            db.AddParameter("currentOrgId", STVariables.CurrentOrgId);
            db.AddParameter("currentFiscalYearId", STVariables.FiscalYearId);
            long docNo = db.GetProperValue("docNo");
            db.RemoveCondition();
            db.AddLong("docId", docId);
            db.AddLong("docNo", docNo);
            db.AddLong("orgId", STVariables.CurrentOrgId);
            db.AddLong("fiscalYearId", STVariables.FiscalYearId);
            db.AddLong("issueDate", doc.IssueDate);
            // A non-empty Attachment is appended to the title in parentheses. Attachment must not
            // be null, since Equals is called on it.
            db.AddString("title", doc.Attachment.Equals("") ? doc.Title : doc.Title + " (" + doc.Attachment + ")");
            db.AddLong("debtorSum", debtor);
            db.AddLong("creditorSum", creditor);
            db.AddInteger("SendState", 0);
            db.AddString("DocType", doc.DocType);
            db.Insert();

            db.SetTableName("docRows");
            db.ResetFieldCount();
            // Row ids come from one GetProperValue call and are incremented per row, so a doc's
            // rows get consecutive ids. rowOrder numbers them from 1.
            long docRowId = db.GetProperValue("docRowId");
            int order = 1;
            foreach (STDocRowClass r in rows)
            {
                // Table name and field count are reset on each pass because the previous pass may
                // have switched to DocRowPayments.
                db.SetTableName("docRows");
                db.ResetFieldCount();
                db.AddLong("docRowId", docRowId);
                db.AddLong("docId", docId);
                db.AddLong("accountId", r.AccountId);
                db.AddLong("debtor", r.Debtor);
                db.AddLong("creditor", r.Creditor);
                db.AddInteger("rowOrder", order++);
                db.AddBoolean("IsCheque", r.ChequeSerialNo > 0);
                db.Insert();
                // A payment row is written only for a row with a FishNo or a positive
                // ChequeSerialNo, keyed by the same docRowId. A null FishNo is stored as empty
                // text.
                if (!(r.FishNo ?? "").Equals("") || r.ChequeSerialNo > 0)
                {
                    db.SetTableName("DocRowPayments");
                    db.ResetFieldCount();
                    db.AddLong("docRowId", docRowId);
                    db.AddLong("chequeId", r.ChequeSerialNo);
                    db.AddString("fishNo", r.FishNo ?? "");
                    db.Insert();
                }
                docRowId++;
            }
            db.Clear();
            return docId;
        }

        private static void AddToRow(List<STDocRowClass> rows, long account, long debtor, long creditor)
        {
            // Find matches on account only, so repeated calls for one account add into that row's
            // Debtor and Creditor.
            STDocRowClass row = rows.Find(delegate(STDocRowClass x) { return x.AccountId == account; });
            if (row == null)
            {
                row = new STDocRowClass();
                row.AccountId = account;
                rows.Add(row);
            }
            row.Debtor += debtor;
            row.Creditor += creditor;
        }
    }
}
