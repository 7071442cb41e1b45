/*
 * Builds in-memory accounting documents (a header plus debit and credit rows) for student charges,
 * payments and rebates, reading through a shared common.DBAccess object. GetAccountRemain sums the
 * debits and credits already posted to one account in the current fiscal year, optionally limited
 * to certain document types. The document builders subtract that posted total from a target
 * amount, so only the remaining difference becomes a new row. Every method resets and reconfigures
 * the same db object (table, condition, order, SQL) before each query, so queries run one after
 * another and each call leaves db changed. Builders return null when there is nothing to post;
 * otherwise they return an unsaved STDocClass with its rows, total, type and title.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Data;



namespace StudentTeacherManagment
{
    /// <summary>
    /// Holds no state; every method takes the db object it queries through.
    /// </summary>
    public class DocsWorker
    {
        /// <summary>
        /// Sums docrows.debtor and docrows.creditor for one account across all documents of the
        /// fiscal year in STVariables.FiscalYearId, with no document type filter. Clearing order
        /// and condition first stops earlier settings on the shared db from leaking into this
        /// query, which is given as full SQL through SelectSql.
        /// </summary>
        public AccountRemainClass GetAccountRemain(common.DBAccess db, long AccountId)
        {
            db.RemoveOrderBy();
            db.RemoveCondition();

            // The year and account id are numbers written straight into the SQL text, so with year
            // 3 and account 42 the clause reads (docs.FiscalYearID=3)AND(docrows.AccountID=42).
            string con = "(docs.FiscalYearID=" + STVariables.FiscalYearId + ")AND(docrows.AccountID=" + AccountId + ")";
            string sql = "SELECT sum(docrows.debtor) as debtSum, sum(docrows.creditor) as creditSum " +
                " FROM docs INNER JOIN docrows ON docs.docId = docrows.docId " +
                " WHERE " + con;

            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();

            // Both totals start at 0, so an empty result yields a zero balance rather than null.
            AccountRemainClass a = new AccountRemainClass();
            a.Debtor = 0;
            a.Creditor = 0;

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return a;
            }

            // SUM over no matching rows gives a database NULL, which the DataRow returns as DBNull
            // whose text is empty; the empty-string test keeps that value from reaching
            // Convert.ToInt64, which would throw on it. The sum must also be a whole number in
            // text form, or the conversion throws.
            if (ds.Tables[0].Rows[0]["debtSum"] != null && !ds.Tables[0].Rows[0]["debtSum"].ToString().Equals(""))
            {
                a.Debtor = Convert.ToInt64(ds.Tables[0].Rows[0]["debtSum"].ToString());
            }

            if (ds.Tables[0].Rows[0]["creditSum"] != null && !ds.Tables[0].Rows[0]["creditSum"].ToString().Equals(""))
            {
                a.Creditor = Convert.ToInt64(ds.Tables[0].Rows[0]["creditSum"].ToString());
            }

            return a;
        }

        /// <summary>
        /// Convenience overload for a document type together with its matching Edit type. Null and
        /// empty arguments are dropped, so passing both empty gives an empty list, which the list
        /// overload treats as no type filter at all.
        /// </summary>
        public AccountRemainClass GetAccountRemain(common.DBAccess db, long AccountId, string DocType1, string DocType2)
        {
            List<string> doctypes = new List<string>();

            if (DocType1 == null) DocType1 = "";
            if (DocType2 == null) DocType2 = "";

            if (!DocType1.Equals(""))
            {
                doctypes.Add(DocType1);
            }

            if (!DocType2.Equals(""))
            {
                doctypes.Add(DocType2);
            }

            return GetAccountRemain(db, AccountId, doctypes);

        }

        /// <summary>
        /// Returns the same totals as the first overload, but with an optional filter: each entry
        /// in DocTypes adds one OR alternative on the DocType column. A null list, or one that
        /// yields no entries, leaves the filter off, so the result equals the unfiltered year
        /// total.
        /// </summary>
        public AccountRemainClass GetAccountRemain(common.DBAccess db, long AccountId, List<string> DocTypes)
        {
            db.RemoveOrderBy();
            db.RemoveCondition();

            string con = "(docs.FiscalYearID=" + STVariables.FiscalYearId + ")AND(docrows.AccountID=" + AccountId + ")";
            if (DocTypes != null)
            {
                string dtc = "";
                foreach (string s in DocTypes)
                {
                    // Doubling single quotes keeps a value containing an apostrophe inside its
                    // string literal; a null entry becomes an empty string and so matches
                    // DocType=''.
                    string safe = (s ?? "").Replace("'", "''");
                    // Example: DocTypes ["A","B"] gives dtc "(DocType='A')OR(DocType='B')", and
                    // the condition gains "AND((DocType='A')OR(DocType='B'))"; the outer
                    // parentheses keep the OR from binding to the year and account tests.
                    if (dtc.Equals(""))
                    {
                        dtc = "(DocType='" + safe + "')";
                    }
                    else
                    {
                        dtc = dtc + "OR(DocType='" + safe + "')";
                    }
                }

                if (!dtc.Equals(""))
                {
                    con = con + "AND(" + dtc + ")";
                }

            }

            string sql = "SELECT sum(docrows.debtor) as debtSum, sum(docrows.creditor) as creditSum " +
                " FROM docs INNER JOIN docrows ON docs.docId = docrows.docId " +
                " WHERE " + con;

            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();

            // Zero defaults and null handling work as in the first overload.
            AccountRemainClass a = new AccountRemainClass();
            a.Debtor = 0;
            a.Creditor = 0;

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return a;
            }

            if (ds.Tables[0].Rows[0]["debtSum"] != null && !ds.Tables[0].Rows[0]["debtSum"].ToString().Equals(""))
            {
                a.Debtor = Convert.ToInt64(ds.Tables[0].Rows[0]["debtSum"].ToString());
            }

            if (ds.Tables[0].Rows[0]["creditSum"] != null && !ds.Tables[0].Rows[0]["creditSum"].ToString().Equals(""))
            {
                a.Creditor = Convert.ToInt64(ds.Tables[0].Rows[0]["creditSum"].ToString());
            }

            return a;
        }

        /// <summary>
        /// Copies the posting fields into a new row, so the copy can be changed without touching
        /// the source. OtherAccountId is not copied and stays 0 on the copy.
        /// </summary>
        public STDocRowClass CopyRow(STDocRowClass row)
        {
            STDocRowClass r = new STDocRowClass();

            r.AccountId = row.AccountId;
            r.BankAccountId = row.BankAccountId;
            r.ChequeSerialNo = row.ChequeSerialNo;
            r.Creditor = row.Creditor;
            r.Debtor = row.Debtor;
            r.FishNo = row.FishNo;
            r.PayDate = row.PayDate;

            return r;
        }

        /// <summary>
        /// Builds the charge document for all active students. For each student, the target is
        /// CF.GetStudentAllDebtor, and the posted part is the net of SaveStudentDebtor and
        /// SaveStudentDebtorEdit postings on the student's DebtorAccountId; a positive remainder
        /// becomes a debit row. The balancing side comes from group accounts (the
        /// DaramadShahrieAccountId row plus every OtherShahrie row), each credited with its own
        /// positive remainder.
        /// </summary>
        public STDocClass GetStudentsDebtorDoc(common.DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            // The active-student set is loaded before db is reconfigured for OtherShahrie and
            // before GetAccountRemain rewrites the SQL inside the loop, so the loop reads from
            // this already loaded DataSet.
            DataSet ds = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }

            long sum = 0;
            long debtId, studId, amount;
            STDocRowClass row;
            AccountRemainClass ar;

            List<STDocRowClass> rows = new List<STDocRowClass>();
            List<STDocRowClass> groupRows = new List<STDocRowClass>();

            // In this first group row OtherAccountId keeps its default of 0, and that 0 is the
            // value passed to CF.GetShahrieAmount for it.
            row = new STDocRowClass();
            row.AccountId = STVariables.DaramadShahrieAccountId;
            row.BankAccountId = 0;
            row.ChequeSerialNo = 0;
            row.Creditor = 0;
            row.Debtor = 0;
            row.FishNo = "";
            groupRows.Add(row);

            db.SetTableName("OtherShahrie");
            db.RemoveCondition();
            DataSet dsOt = db.GetDataSet();
            if (!common.commonFunction.isDataSetEmpty(dsOt))
            {
                foreach (DataRow dr in dsOt.Tables[0].Rows)
                {
                    row = new STDocRowClass();
                    row.AccountId = Convert.ToInt64(dr["AccountId"].ToString());
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = 0;
                    // OtherAccountId holds the OtherShahrie row's ID, so the group amount lookup
                    // below is made per row.
                    row.OtherAccountId = Convert.ToInt64(dr["ID"].ToString());
                    row.FishNo = "";
                    groupRows.Add(row);
                }
            }

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);

                amount = CF.GetStudentAllDebtor(db, studId);
                // Remainder is the target minus the net debit already posted. Example: a target of
                // 1000 with Debtor 700 and Creditor 100 posted gives 1000 - 700 + 100 = 400, so a
                // 400 debit row is added; a zero or negative remainder adds nothing.
                amount = amount - ar.Debtor + ar.Creditor;

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = debtId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = amount;
                    row.FishNo = "";
                    rows.Add(row);
                    sum = sum + row.Debtor + row.Creditor;
                }
            }

            // This check counts only student debit rows, so if no student has a positive remainder
            // the method returns null without computing any group rows.
            if (sum == 0)
            {
                return null;
            }

            long groupAmount;
            foreach (STDocRowClass gr in groupRows)
            {
                groupAmount = CF.GetShahrieAmount(db, gr.OtherAccountId);
                ar = this.GetAccountRemain(db, gr.AccountId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);
                // Group accounts are on the credit side, so the remainder is the target minus the
                // net credit. Example: a group amount of 5000 with 3000 credited and nothing
                // debited gives 2000 as a credit row.
                amount = groupAmount - ar.Creditor + ar.Debtor;

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = gr.AccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = "";
                    rows.Add(row);
                }
            }

            STDocClass doc = new STDocClass();
            // Amount is the sum of the student debit rows only; the group credit rows are in Rows
            // but are not added to this total.
            doc.Amount = sum;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentDebtor;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentDebtor;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;

            return doc;
        }

        /// <summary>
        /// Builds one receipt document from all StudentPayments rows whose PayDate equals the given
        /// value, joined to Student to get the debtor account. Each payment with a positive Amount
        /// becomes a credit row on that student's DebtorAccountId, carrying the bank account,
        /// receipt number and pay date. Unlike the other builders, this one subtracts nothing
        /// already posted.
        /// </summary>
        public STDocClass GetStudentsPaymentDoc(common.DBAccess db, long PayDate)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("StudentPayments");

            // PayDate is compared as a number, so it must match the numeric form stored in
            // StudentPayments.PayDate.
            string con = "(StudentPayments.PayDate=" + PayDate + ")";

            string sql = "SELECT Student.ID, Student.DebtorAccountId, Student.FirstName, Student.LastName, " +
                " StudentPayments.PayDate, StudentPayments.FishNo, StudentPayments.Amount, " +
                " StudentPayments.BankAccountId " +
                " FROM Student INNER JOIN StudentPayments ON Student.ID = StudentPayments.StudentId " +
                " WHERE " + con;

            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }

            long sum = 0;
            long debtId, amount;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            STDocRowClass row;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                long studId = Convert.ToInt64(dr["ID"].ToString());
                amount = Convert.ToInt64(dr["Amount"].ToString());

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = debtId;
                    row.BankAccountId = Convert.ToInt64(dr["BankAccountId"].ToString());
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = dr["FishNo"].ToString();
                    row.PayDate = Convert.ToInt64(dr["PayDate"].ToString());
                    rows.Add(row);
                    sum = sum + row.Debtor + row.Creditor;
                }
            }

            // Returns null when no row has a positive amount.
            if (sum == 0)
            {
                return null;
            }

            STDocClass doc = null;
            doc = new STDocClass();
            doc.DocType = StudentDocTypes.DocType_SaveStudentPayment;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentPayment;
            doc.IssueDate = PayDate;
            doc.Rows = new List<STDocRowClass>();

            // The header total is rebuilt from the rows and ends equal to sum; counter counts the
            // rows with a bank account id above 0.
            int counter = 0;
            foreach (STDocRowClass r in rows)
            {
                doc.Amount = doc.Amount + r.Creditor + r.Debtor;
                if (r.BankAccountId > 0)
                {
                    counter++;
                }

                // Rows are added as copies, so the document shares no row objects with the local
                // list.
                doc.Rows.Add(CopyRow(r));
            }

            // Attachment is set only when at least one row has a bank account; otherwise it keeps
            // its empty default.
            if (counter > 0)
            {
                doc.Attachment = counter + " مورد";
            }

            return doc;

        }

        /// <summary>
        /// Builds the rebate document for active students. The target is CF.GetStudentRebateSum,
        /// and the posted part comes from SaveStudentRebate and SaveStudentRebateEdit postings on
        /// the student's debtor account. Each positive remainder becomes a credit row; no balancing
        /// debit rows are built.
        /// </summary>
        public STDocClass GetStudentsRebatesDoc(common.DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            DataSet ds = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }

            long sum = 0;
            long debtId, studId, amount;
            STDocRowClass row;
            AccountRemainClass ar;

            List<STDocRowClass> rows = new List<STDocRowClass>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentRebate, StudentDocTypes.DocType_SaveStudentRebateEdit);

                amount = CF.GetStudentRebateSum(db, studId);
                // Remainder is the target minus the net credit. Example: a target of 300 with
                // Creditor 100 and Debtor 0 gives 200, added as a 200 credit row.
                amount = amount - ar.Creditor + ar.Debtor;

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = debtId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = "";
                    rows.Add(row);
                    sum = sum + row.Debtor + row.Creditor;
                }
            }

            if (sum == 0)
            {
                return null;
            }

            STDocClass doc = new STDocClass();
            doc.Amount = sum;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentRebate;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentRebate;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;

            return doc;
        }

        /// <summary>
        /// Builds the correction for charges posted beyond their targets. It uses the same targets
        /// and posted sums as GetStudentsDebtorDoc but negates each remainder, so only accounts
        /// where more was posted than the target yield a row. Each such row takes the side opposite
        /// to the original posting. Group rows are computed first here, but as before only student
        /// rows count toward sum.
        /// </summary>
        public STDocClass GetStudentsDebtorDocEdit(common.DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            DataSet ds = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }

            long sum = 0;
            long debtId, studId, amount;
            STDocRowClass row;
            AccountRemainClass ar;

            List<STDocRowClass> rows = new List<STDocRowClass>();
            List<STDocRowClass> groupRows = new List<STDocRowClass>();

            row = new STDocRowClass();
            row.AccountId = STVariables.DaramadShahrieAccountId;
            row.BankAccountId = 0;
            row.ChequeSerialNo = 0;
            row.Creditor = 0;
            row.Debtor = 0;
            row.FishNo = "";
            groupRows.Add(row);


            db.SetTableName("OtherShahrie");
            db.RemoveCondition();
            DataSet dsOt = db.GetDataSet();
            if (!common.commonFunction.isDataSetEmpty(dsOt))
            {
                foreach (DataRow dr in dsOt.Tables[0].Rows)
                {
                    row = new STDocRowClass();
                    row.AccountId = Convert.ToInt64(dr["AccountId"].ToString());
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = 0;
                    row.OtherAccountId = Convert.ToInt64(dr["ID"].ToString());
                    row.FishNo = "";
                    groupRows.Add(row);
                }
            }

            long groupAmount;
            foreach (STDocRowClass gr in groupRows)
            {
                groupAmount = CF.GetShahrieAmount(db, gr.OtherAccountId);
                ar = this.GetAccountRemain(db, gr.AccountId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);
                amount = groupAmount - ar.Creditor + ar.Debtor;
                // Negation turns an over-credit into a positive value. Example: a group amount of
                // 5000 with 6000 credited gives -1000, negated to 1000 and posted as a 1000 debit
                // that brings the group account back to its target.
                amount = amount * (-1);

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = gr.AccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = amount;
                    row.FishNo = "";
                    rows.Add(row);
                }
            }

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);

                amount = CF.GetStudentAllDebtor(db, studId);
                amount = amount - ar.Debtor + ar.Creditor;
                // Example: a target of 600 with 800 debited gives 600 - 800 = -200, negated to 200
                // and posted as a 200 credit on the student's debtor account.
                amount = amount * (-1);

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = debtId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = "";
                    rows.Add(row);
                    sum = sum + row.Debtor + row.Creditor;
                }
            }


            // Group debit rows may already be in rows, but with no student credit row sum stays 0,
            // and the method returns null and drops them.
            if (sum == 0)
            {
                return null;
            }

            STDocClass doc = new STDocClass();
            doc.Amount = sum;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentDebtorEdit;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentDebtorEdit;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;

            return doc;
        }

        /// <summary>
        /// Builds the correction for rebates credited beyond their target. The remainder from
        /// GetStudentsRebatesDoc is negated, and a positive result becomes a debit row. Example: a
        /// target of 300 with 450 credited gives 300 - 450 = -150, so a 150 debit row is added.
        /// </summary>
        public STDocClass GetStudentsRebatesDocEdit(common.DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            DataSet ds = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }

            long sum = 0;
            long debtId, studId, amount;
            STDocRowClass row;
            AccountRemainClass ar;

            List<STDocRowClass> rows = new List<STDocRowClass>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentRebate, StudentDocTypes.DocType_SaveStudentRebateEdit);


                amount = CF.GetStudentRebateSum(db, studId);
                amount = amount - ar.Creditor + ar.Debtor;
                amount = amount * -1;

                if (amount > 0)
                {
                    row = new STDocRowClass();
                    row.AccountId = debtId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = amount;
                    row.FishNo = "";
                    rows.Add(row);
                    sum = sum + row.Debtor + row.Creditor;
                }
            }

            if (sum == 0)
            {
                return null;
            }

            STDocClass doc = new STDocClass();
            doc.Amount = sum;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentRebateEdit;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentRebateEdit;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;

            return doc;
        }
    }

    /// <summary>
    /// Holds the net posted totals for one account; both are 0 when nothing matches.
    /// </summary>
    public class AccountRemainClass
    {
        public long Debtor;
        public long Creditor;
    }

    /// <summary>
    /// Header of a built document. Rows holds its entries and Amount is set by the builders as
    /// described above; the DocsWorker builders do not set MonthNo or OtherId.
    /// </summary>
    public class STDocClass
    {
        public int MonthNo;
        public long IssueDate;
        public long Amount;
        public string Title = "";
        public string DocType = "";
        public List<STDocRowClass> Rows;
        public string Attachment = "";

        public long OtherId;
    }

    /// <summary>
    /// One line of a document. In every row built here exactly one of Debtor and Creditor is
    /// nonzero. BankAccountId, FishNo and PayDate are filled only for payment rows, and
    /// OtherAccountId only links group rows to their OtherShahrie ID.
    /// </summary>
    public class STDocRowClass
    {
        public long AccountId;
        public long OtherAccountId;
        public long Debtor;
        public long Creditor;
        public long BankAccountId;
        public long ChequeSerialNo;
        public long PayDate;
        public string FishNo = "";
    }

    /// <summary>
    /// Type codes written onto built documents and used as the DocType filter in GetAccountRemain,
    /// each paired with a title. Each base type has an Edit type, and the builders query each pair
    /// together, so correction postings count toward the posted total.
    /// </summary>
    public class StudentDocTypes
    {
        public static string DocType_SaveStudentDebtor = "SaveStudentDebtor";
        public static string DocTitle_SaveStudentDebtor = "بابت ثبت شهريه دانش آموزان";

        public static string DocType_SaveStudentPayment = "SaveStudentPayment";
        public static string DocTitle_SaveStudentPayment = "بابت ثبت دريافتي ها از دانش آموزان";

        public static string DocType_SaveStudentSpecificPayment = "SaveStudentSpecificPayment";
        public static string DocTitle_SaveStudentSpecificPayment = "بابت ثبت دريافتي ها ويژه از دانش آموزان";

        public static string DocType_SaveStudentRebate = "SaveStudentRebate";
        public static string DocTitle_SaveStudentRebate = "بابت ثبت تخفيف هاي دانش آموزان";

        public static string DocType_SaveStudentDebtorEdit = "SaveStudentDebtorEdit";
        public static string DocTitle_SaveStudentDebtorEdit = "بابت اصلاح ثبت شهريه دانش آموزان";

        public static string DocType_SaveStudentRebateEdit = "SaveStudentRebateEdit";
        public static string DocTitle_SaveStudentRebateEdit = "بابت اصلاح ثبت تخفيف هاي دانش آموزان";


    }
}
