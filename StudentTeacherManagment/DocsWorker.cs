/*
 * Builds double-entry accounting documents (STDocClass holding STDocRowClass debit and credit
 * rows) for student charges, rebates, payments and cheques, and for employee salaries, payments,
 * loans, installments and insurance. It works through a shared DBAccess object whose table,
 * condition, ordering and SQL persist between calls, so each builder first clears some of that
 * state, then runs its query. Result rows become debit or credit lines, and most builders return
 * null when there is nothing to post. The recurring student docs compare an expected total from CF
 * with the account remains read by GetAccountRemain for the same doc types, so only the difference
 * is posted; the Edit variants negate that difference to post over-posted amounts on the opposite
 * side. Payment builders choose the credited source account from the pay type: a bank account, or
 * the STVariables Sandoogh or Tankhah account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using System.Data;
namespace StudentTeacherManagment
{
    /// <summary>
    /// Holds no fields, so one instance can build any number of docs; all state lives in db and in
    /// the static STVariables values.
    /// </summary>
    public class DocsWorker
    {
        /// <summary>
        /// Sums debtor and creditor over every doc row of AccountId in the current
        /// STVariables.FiscalYearId, with no doc type filter. Both values start at 0 and stay 0
        /// when the dataset is empty or a SUM comes back as database null because no rows match.
        /// Example: rows 500/0 and 0/200 give Debtor 500 and Creditor 200.
        /// </summary>
        public AccountRemainClass GetAccountRemain(DBAccess db, long AccountId)
        {
            // Clears ordering and condition so state from an earlier query on this db does not
            // carry over.
            db.RemoveOrderBy();
            db.RemoveCondition();
            string q = "";
            // The join to docs is what limits the sum to rows whose doc belongs to the current
            // fiscal year.
            q = "(docs.FiscalYearID=" + STVariables.FiscalYearId + ")" +
                "AND(docrows.AccountID=" + AccountId + ")";
            string sql = "SELECT sum(docrows.debtor) as debtSum, sum(docrows.creditor) as creditSum " +
                " FROM docs INNER JOIN docrows ON docs.docId = docrows.docId " +
                " WHERE " + q;
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();
            AccountRemainClass ret = new AccountRemainClass();
            ret.Debtor = 0;
            ret.Creditor = 0;
            // The zeroed ret is returned unchanged when common.commonFunction.isDataSetEmpty
            // reports no data.
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return ret;
            }
            // A database null prints as an empty string through ToString, so the Equals("") test
            // catches a SUM over no rows and leaves the value at 0.
            if (ds.Tables[0].Rows[0]["debtSum"] != null && ds.Tables[0].Rows[0]["debtSum"].ToString().Equals("") == false)
            {
                // Convert.ToInt64 parses the printed sum, so the column must print as a whole
                // number.
                ret.Debtor = Convert.ToInt64(ds.Tables[0].Rows[0]["debtSum"].ToString());
            }
            if (ds.Tables[0].Rows[0]["creditSum"] != null && ds.Tables[0].Rows[0]["creditSum"].ToString().Equals("") == false)
            {
                ret.Creditor = Convert.ToInt64(ds.Tables[0].Rows[0]["creditSum"].ToString());
            }           
            return ret;
        }
        /// <summary>
        /// Collects up to two doc types, skipping null or empty ones, and defers to the list
        /// overload. Example: ("A", null) gives ["A"]. With both empty the list is empty and the
        /// list overload adds no DocType filter, so every type in the year counts.
        /// </summary>
        public AccountRemainClass GetAccountRemain(DBAccess db, long AccountId, string DocType1, string DocType2)
        {
            List<string> doctypes = new List<string>();

            // Null is mapped to empty so the Equals calls below cannot throw.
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

            // Both student builders reach this through their debtor or rebate type pairs.
            return GetAccountRemain(db, AccountId, doctypes);

        }

        /// <summary>
        /// Parameterised form: fiscal year, account and each doc type reach the query through
        /// db.AddParameter rather than the SQL text. A null or empty DocTypes leaves only the year
        /// and account filter.
        /// </summary>
        public AccountRemainClass GetAccountRemain(DBAccess db, long AccountId, List<string> DocTypes)
        {
            // Resets ordering, condition and field count on the shared db before this query's
            // parameters are added.
            db.RemoveOrderBy();
            db.RemoveCondition();
            db.ResetFieldCount();

            string con = "(docs.FiscalYearID=@fiscalYearId)AND(docrows.AccountID=@accountId)";
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("accountId", AccountId);
            if (DocTypes != null)
            {
                string dtc = "";
                // Builds an OR chain with one named parameter per entry. Example: two types give
                // (DocType=@docType0)OR(DocType=@docType1), and con then ends with
                // AND((DocType=@docType0)OR(DocType=@docType1)).
                for (int i = 0; i < DocTypes.Count; i++)
                {
                    // A null entry becomes an empty type.
                    db.AddParameter("docType" + i, DocTypes[i] ?? "");
                    if (dtc.Equals(""))
                    {
                        dtc = "(DocType=@docType" + i + ")";
                    }
                    else
                    {
                        dtc = dtc + "OR(DocType=@docType" + i + ")";
                    }
                }

                // dtc stays empty only for an empty list, and then no DocType clause is added.
                if (!dtc.Equals(""))
                {
                    con = con + "AND(" + dtc + ")";
                }

            }

            string sql = "SELECT sum(docrows.debtor) as debtSum, sum(docrows.creditor) as creditSum " +
                " FROM docs INNER JOIN docrows ON docs.docId = docrows.docId " +
                " WHERE " + con;

            // The WHERE text refers only to parameter names; the values were attached above.
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();

            AccountRemainClass a = new AccountRemainClass();
            a.Debtor = 0;
            a.Creditor = 0;

            // Same empty and database-null handling as the first overload: a missing sum leaves
            // its field at 0.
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
        /// Builds a new row with AccountId, BankAccountId, ChequeSerialNo, Creditor, Debtor, FishNo
        /// and PayDate taken from row; OtherAccountId and any other field are not carried over.
        /// Builders use it when moving rows from a working list into the doc's own Rows list.
        /// </summary>
        public STDocRowClass CopyRow(STDocRowClass row)
        {
            STDocRowClass newRow = new STDocRowClass();
            newRow.AccountId = row.AccountId;
            newRow.BankAccountId = row.BankAccountId;
            newRow.ChequeSerialNo = row.ChequeSerialNo;
            newRow.Creditor = row.Creditor;
            newRow.Debtor = row.Debtor;
            newRow.FishNo = row.FishNo;
            newRow.PayDate = row.PayDate;
            return newRow;
        }

        /// <summary>
        /// Builds the periodic student charge doc. Each active student's DebtorAccountId is debited
        /// with the CF.GetStudentAllDebtor value less what that account already holds under both
        /// debtor doc types; each income account (STVariables.DaramadShahrieAccountId plus every
        /// OtherShahrie entry) is credited with the CF.GetShahrieAmount value less what is already
        /// posted there. Only positive differences become rows. Returns null when there are no
        /// active students or no student has a positive difference.
        /// </summary>
        public STDocClass GetStudentsDebtorDoc(DBAccess db, long IssueDate)
        {
            // Only ordering is cleared here before the Student table and IsActive condition are
            // set.
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            // The student rows read here drive the later student pass; the OtherShahrie read below
            // replaces the table and condition on db.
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

            // The base income account is the first group entry in this method; its OtherAccountId
            // is left at its default.
            row = new STDocRowClass();
            row.AccountId = STVariables.DaramadShahrieAccountId;
            row.BankAccountId = 0;
            row.ChequeSerialNo = 0;
            row.Creditor = 0;
            row.Debtor = 0;
            row.FishNo = "";
            groupRows.Add(row);

            // Switching table and clearing the condition reads every OtherShahrie row; each adds
            // one income account, with its ID kept in OtherAccountId for CF.GetShahrieAmount.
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

            // Student pass. Example: CF.GetStudentAllDebtor gives 1000 and the account holds debit
            // 700 and credit 100 under the two debtor types: 1000 - 700 + 100 = 400, so a 400
            // debit row is added and sum grows by 400.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                // Counting both the debtor and debtor-edit types means that once a generated doc
                // of either type is recorded, only the remaining difference shows up on the next
                // run.
                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);

                amount = CF.GetStudentAllDebtor(db, studId);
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

            // sum counts student debits only, so with no positive student difference this returns
            // null even if an income account differs.
            if (sum == 0)
            {
                return null;
            }

            long groupAmount;
            // Income pass. Example: CF.GetShahrieAmount gives 5000 and the account holds credit
            // 4200 and debit 0: 5000 - 4200 + 0 = 800, so an 800 credit row is added. These
            // credits are not added to sum, so doc.Amount reflects the student debits only.
            foreach (STDocRowClass gr in groupRows)
            {
                groupAmount = CF.GetShahrieAmount(db, gr.OtherAccountId);
                ar = this.GetAccountRemain(db, gr.AccountId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);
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

            // Rows keep their build order, student debits first and then income credits, and the
            // working list is assigned directly rather than copied through CopyRow.
            STDocClass doc = new STDocClass();
            doc.Amount = sum;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentDebtor;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentDebtor;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;

            return doc;
        }
        /// <summary>
        /// Builds one doc for every StudentPayments row on PayDate, crediting each paying student's
        /// DebtorAccountId with the payment and keeping the row's bank account, FishNo and PayDate.
        /// Returns null if there are no payments that day or none has a positive amount.
        /// </summary>
        public STDocClass GetStudentsPaymentDoc(DBAccess db, long PayDate)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("StudentPayments");
            string q = "(StudentPayments.PayDate=" + PayDate + ")";
            db.SelectSql = "SELECT Student.ID, Student.DebtorAccountId, Student.FirstName, Student.LastName, " +
                " StudentPayments.PayDate, StudentPayments.FishNo, StudentPayments.Amount, " +
                " StudentPayments.BankAccountId " +
                " FROM Student INNER JOIN StudentPayments ON Student.ID = StudentPayments.StudentId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                long amount = Convert.ToInt64(r["Amount"].ToString());
                // Zero or negative amounts are dropped before they reach Total or the doc.
                if (amount > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = Convert.ToInt64(r["BankAccountId"].ToString());
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = r["FishNo"].ToString();
                    row.PayDate = Convert.ToInt64(r["PayDate"].ToString());                    
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }
            STDocClass Doc = null;
            int bankCount = 0;
            Doc = new STDocClass();
            Doc.DocType = StudentDocTypes.DocType_SaveStudentPayment;
            Doc.Title = StudentDocTypes.DocTitle_SaveStudentPayment;
            Doc.IssueDate = PayDate;
            Doc.Rows = new List<STDocRowClass>();
            // Second pass copies each row into Doc.Rows, adds it to Doc.Amount and counts the rows
            // that carry a bank account.
            foreach (STDocRowClass r in rows)
            {
                Doc.Amount += r.Creditor + r.Debtor;
                if (r.BankAccountId > 0)
                {
                    bankCount++;
                }
                // CopyRow gives Doc.Rows its own row objects, separate from the working list.
                Doc.Rows.Add(CopyRow(r));
            }
            // When any row has a bank account, Attachment holds that count followed by a fixed
            // suffix; otherwise this method does not assign Attachment.
            if (bankCount > 0)
            {
                Doc.Attachment = bankCount + " مورد";
            }
            return Doc;
        }
        /// <summary>
        /// Same flow as GetStudentsPaymentDoc, but over StudentSpecificPayments and producing the
        /// specific-payment doc type and title.
        /// </summary>
        public STDocClass GetStudentsSpecificPaymentDoc(DBAccess db, long PayDate)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("StudentSpecificPayments");
            string q = "(StudentSpecificPayments.PayDate=" + PayDate + ")";
            db.SelectSql = "SELECT Student.ID, Student.DebtorAccountId, Student.FirstName, Student.LastName, " +
                " StudentSpecificPayments.PayDate, StudentSpecificPayments.FishNo, StudentSpecificPayments.Amount, " +
                " StudentSpecificPayments.BankAccountId " +
                " FROM Student INNER JOIN StudentSpecificPayments ON Student.ID = StudentSpecificPayments.StudentId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                long amount = Convert.ToInt64(r["Amount"].ToString());
                if (amount > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = Convert.ToInt64(r["BankAccountId"].ToString());
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = r["FishNo"].ToString();
                    row.PayDate = Convert.ToInt64(r["PayDate"].ToString());                    
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }
            STDocClass Doc = null;
            int bankCount = 0;
            Doc = new STDocClass();
            Doc.DocType = StudentDocTypes.DocType_SaveStudentSpecificPayment;
            Doc.Title = StudentDocTypes.DocTitle_SaveStudentSpecificPayment;
            Doc.IssueDate = PayDate;
            Doc.Rows = new List<STDocRowClass>();
            foreach (STDocRowClass r in rows)
            {
                Doc.Amount += r.Creditor + r.Debtor;
                if (r.BankAccountId > 0)
                {
                    bankCount++;
                }
                Doc.Rows.Add(CopyRow(r));
            }
            if (bankCount > 0)
            {
                Doc.Attachment = bankCount + " مورد";
            }
            return Doc;
        }
        /// <summary>
        /// Builds the student rebate doc: for each active student, CF.GetStudentRebateSum less the
        /// net credit already on the DebtorAccountId under the rebate and rebate-edit types becomes
        /// a credit row when positive. Example: rebate sum 300, account credit 100 and debit 0 give
        /// 300 - 100 + 0 = 200 credited. Returns null when no student has a positive difference.
        /// </summary>
        public STDocClass GetStudentsRebatesDoc(DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                AccountRemainClass remain = this.GetAccountRemain(db, DebtorAccountId,
                    StudentDocTypes.DocType_SaveStudentRebate, StudentDocTypes.DocType_SaveStudentRebateEdit);
                long DocRebateSum = CF.GetStudentRebateSum(db, StudentId);
                long DeltaRebate = DocRebateSum - remain.Creditor + remain.Debtor;
                if (DeltaRebate > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = DeltaRebate;
                    row.Debtor = 0;
                    row.FishNo = "";
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }            

            STDocClass doc = new STDocClass();
            doc.Amount = Total;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentRebate;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentRebate;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;
            return doc;
        }
        /// <summary>
        /// Builds the doc for receiving one StudentCheques entry: the student's DebtorAccountId is
        /// credited with the cheque amount, dated TakeDate. Returns null if the ID matches nothing
        /// or the amount is not positive.
        /// </summary>
        public STDocClass GetStudentChequeDos(DBAccess db, long ChequeId)
        {
            db.RemoveOrderBy();
            db.RemoveCondition();
            db.SetTableName("StudentCheques");
            string q = "(StudentCheques.ID=" + ChequeId + ")";
            db.SelectSql = "SELECT Student.ID, Student.DebtorAccountId, " +
                " StudentCheques.TakeDate, StudentCheques.Amount " +
                " FROM Student INNER JOIN StudentCheques ON Student.ID = StudentCheques.StudentId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                long amount = Convert.ToInt64(r["Amount"].ToString());
                if (amount > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.FishNo = "";
                    row.PayDate = Convert.ToInt64(r["TakeDate"].ToString());
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }         

            STDocClass doc = null;
                doc = new STDocClass();
                doc.Attachment = "";
                doc.DocType = StudentDocTypes.DocType_SaveStudentCheques;
                doc.Title = StudentDocTypes.DocTitle_SaveStudentCheques;
                // Total > 0 guarantees at least one row, so rows[0] exists; the doc is dated by
                // that row's TakeDate.
                doc.IssueDate = rows[0].PayDate;
                doc.Rows = new List<STDocRowClass>();
                foreach (STDocRowClass r in rows)
                {
                    doc.Amount += r.Creditor + r.Debtor;
                    doc.Rows.Add(CopyRow(r));
                }
            
            return doc;
        }
        /// <summary>
        /// Builds the cheque-passed doc from StudentCheques alone, without joining Student: the
        /// single credit row has AccountId -1 and carries the cheque's bank account and, when that
        /// is positive, its FishNo, dated PassDate.
        /// </summary>
        public STDocClass GetStudentChequePassedDoc(DBAccess db, long ChequeId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("StudentCheques");
            string q = "(StudentCheques.ID=" + ChequeId + ")";
            db.SelectSql = "SELECT * FROM StudentCheques " +
                "  WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {                
                long amount = Convert.ToInt64(r["Amount"].ToString());
                if (amount > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = -1;
                    // An empty or database-null BankAccountId leaves the row's bank account as the
                    // new row has it.
                    if (r["BankAccountId"] != null && r["BankAccountId"].ToString().Equals("") == false)
                    {
                        row.BankAccountId = Convert.ToInt64(r["BankAccountId"].ToString());
                    }
                    // FishNo is kept only for rows with a positive bank account.
                    if (row.BankAccountId > 0 && r["FishNo"] != null)
                    {
                        row.FishNo = r["FishNo"].ToString();
                    }
                    row.ChequeSerialNo = 0;
                    row.Creditor = amount;
                    row.Debtor = 0;
                    row.PayDate = Convert.ToInt64(r["PassDate"].ToString());
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }
            STDocClass Doc = null;
            
            Doc = new STDocClass();
            Doc.DocType = StudentDocTypes.DocType_SaveStudentChequesPassed;
            Doc.Title = StudentDocTypes.DocTitle_SaveStudentChequesPassed;
            // rows is non-empty here because Total > 0, so the doc takes the first row's PassDate.
            Doc.IssueDate = rows[0].PayDate;
            Doc.Rows = new List<STDocRowClass>();
            int bankCount = 0;
            foreach (STDocRowClass r in rows)
            {
                Doc.Amount += r.Creditor + r.Debtor;
                if (r.BankAccountId > 0)
                {
                    bankCount++;
                }
                Doc.Rows.Add(CopyRow(r));
            }
            if (bankCount > 0)
            {
                Doc.Attachment = bankCount + " مورد";
            }
            return Doc;
        }
        /// <summary>
        /// Builds the returned-cheque doc: the counterpart of GetStudentChequeDos, debiting the
        /// student's DebtorAccountId with the amount, dated ReturnBackDate.
        /// </summary>
        public STDocClass GetStudentChequeReturnBackDoc(DBAccess db, long ChequeId)
        {
            db.RemoveOrderBy();
            db.RemoveCondition();
            db.SetTableName("StudentCheques");
            string q = "(StudentCheques.ID=" + ChequeId + ")";
            db.SelectSql = "SELECT Student.ID, Student.DebtorAccountId, " +
                " StudentCheques.ReturnBackDate, StudentCheques.Amount " +
                " FROM Student INNER JOIN StudentCheques ON Student.ID = StudentCheques.StudentId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                long amount = Convert.ToInt64(r["Amount"].ToString());
                if (amount > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = amount;
                    row.FishNo = "";
                    row.PayDate = Convert.ToInt64(r["ReturnBackDate"].ToString());
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }       
            STDocClass doc = null;

                doc = new STDocClass();
                doc.Attachment = "";
                doc.DocType = StudentDocTypes.DocType_SaveStudentChequesReturnBack;
                doc.Title = StudentDocTypes.DocTitle_SaveStudentChequesReturnBack;
                // As in the other cheque docs, Total > 0 ensures rows[0] exists.
                doc.IssueDate = rows[0].PayDate;
                doc.Rows = new List<STDocRowClass>();
                foreach (STDocRowClass r in rows)
                {
                    doc.Amount += r.Creditor + r.Debtor;
                    doc.Rows.Add(CopyRow(r));
                }            
            
            return doc;
        }

        /// <summary>
        /// Counterpart of GetStudentsDebtorDoc for over-posting: the same differences are computed
        /// and negated, so only accounts holding more than expected get rows, on the opposite side.
        /// Income accounts get debits and students get credits, with income rows placed before
        /// student rows. Returns null when no student is over-posted, since sum counts student
        /// credits only.
        /// </summary>
        public STDocClass GetStudentsDebtorDocEdit(DBAccess db, long IssueDate)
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

            // Example: CF.GetShahrieAmount gives 5000 and the account holds credit 5300 and debit
            // 0: 5000 - 5300 + 0 = -300, negated to 300, so a 300 debit row is added.
            long groupAmount;
            foreach (STDocRowClass gr in groupRows)
            {
                groupAmount = CF.GetShahrieAmount(db, gr.OtherAccountId);
                ar = this.GetAccountRemain(db, gr.AccountId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);
                amount = groupAmount - ar.Creditor + ar.Debtor;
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

            // Example: CF.GetStudentAllDebtor gives 1000 and the account holds debit 1200 and
            // credit 0: 1000 - 1200 + 0 = -200, negated to 200, which is credited to the student.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                debtId = Convert.ToInt64(dr["DebtorAccountId"].ToString());
                studId = Convert.ToInt64(dr["ID"].ToString());

                ar = this.GetAccountRemain(db, debtId, StudentDocTypes.DocType_SaveStudentDebtor, StudentDocTypes.DocType_SaveStudentDebtorEdit);

                amount = CF.GetStudentAllDebtor(db, studId);
                amount = amount - ar.Debtor + ar.Creditor;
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
        /// Counterpart of GetStudentsRebatesDoc: the negated rebate difference becomes a debit when
        /// the account holds more net rebate credit than CF.GetStudentRebateSum. Example: rebate
        /// sum 100, credit 250 and debit 0 give 100 - 250 = -150, negated to 150 debited.
        /// </summary>
        public STDocClass GetStudentsRebatesDocEdit(DBAccess db, long IssueDate)
        {
            db.RemoveOrderBy();
            db.SetTableName("Student");
            db.SetCondition("(IsActive=1)");
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            long Total = 0;
            List<STDocRowClass> rows = new List<STDocRowClass>();
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                long DebtorAccountId = Convert.ToInt64(r["DebtorAccountId"].ToString());
                long StudentId = Convert.ToInt64(r["ID"].ToString());
                AccountRemainClass remain = this.GetAccountRemain(db, DebtorAccountId,
                        StudentDocTypes.DocType_SaveStudentRebate, StudentDocTypes.DocType_SaveStudentRebateEdit);
                long DocRebateSum = CF.GetStudentRebateSum(db, StudentId);
                long DeltaRebate = DocRebateSum - remain.Creditor + remain.Debtor;
                DeltaRebate *= -1;
                if (DeltaRebate > 0)
                {
                    STDocRowClass row = new STDocRowClass();
                    row.AccountId = DebtorAccountId;
                    row.BankAccountId = 0;
                    row.ChequeSerialNo = 0;
                    row.Creditor = 0;
                    row.Debtor = DeltaRebate;
                    row.FishNo = "";
                    rows.Add(row);
                    Total += row.Debtor + row.Creditor;
                }
            }
            if (Total == 0)
            {
                return null;
            }            

            STDocClass doc = new STDocClass();
            doc.Amount = Total;
            doc.Attachment = "";
            doc.DocType = StudentDocTypes.DocType_SaveStudentRebateEdit;
            doc.Title = StudentDocTypes.DocTitle_SaveStudentRebateEdit;
            doc.IssueDate = IssueDate;
            doc.Rows = rows;
            return doc;
        }
        /// <summary>
        /// Builds the monthly salary doc for active employees from CF.GetEmployeeMonthMali results
        /// for MonthNo. Each employee with a non-zero Amount gets a credit of Amount - Reduce on
        /// CreditorAccountId; Payment + GhestAmount moves from CreditorAccountId to
        /// DebtorAccountId, and Insurance + Maliat is debited from CreditorAccountId and credited
        /// to two shared payable rows. Salary, insurance and Maliat expense debits are placed at
        /// the top. Returns null when no employee is active or the summed credits are not positive.
        /// </summary>
        public STDocClass GetEmployeeSalarySetDoc(DBAccess db, int MonthNo, long SetDate)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("Employees");
            string q = "(IsActive=1)";
            db.SetCondition(q);
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }
            // Clears the Employees condition and ordering from the shared db before it is passed
            // to CF.GetEmployeeMonthMali.
            db.RemoveOrderBy();
            db.RemoveCondition();
            
            // Total gathers the employee credits and later becomes the salary expense; SalaryTotal
            // gathers every debit posted and becomes doc.Amount.
            long Total = 0, SalaryTotal = 0;
            
            List < STDocRowClass > MainRows = new List < STDocRowClass > ();
            List < STDocRowClass > mohaseboi = new List < STDocRowClass > ();
            List < STDocRowClass > pardakhtaniMaliat = new List < STDocRowClass > ();

            STDocRowClass r;
            // These two rows are created on first need and reused for all employees, so each ends
            // as one combined credit.
            STDocRowClass pardakhtaniMaliatBimeh = null;
            STDocRowClass bedehkaranMaliat = null;

            long InsuranceTotal = 0;
            long MaliatTotal = 0;
            STDocClass doc = null;
            
            foreach (DataRow ds1 in ds.Tables[0].Rows)
            {
                long CreditorAccountId = Convert.ToInt64(ds1["CreditorAccountId"].ToString());
                long EmployeeId = Convert.ToInt64(ds1["ID"].ToString());
                // The Amount, Reduce, Payment, GhestAmount, Insurance and Maliat fields of this
                // result drive every row below.
                EmployeeMonthMaliClass mali = CF.GetEmployeeMonthMali(db, MonthNo, EmployeeId);
                
                // Employees whose Amount is 0 contribute nothing, not even their deductions.
                if (mali.Amount != 0)
                {
                    InsuranceTotal += mali.Insurance;
                    MaliatTotal += mali.Maliat;


                    r = new STDocRowClass();
                    r.AccountId = CreditorAccountId;
                    r.BankAccountId = 0;
                    r.ChequeSerialNo = 0;
                    r.Creditor = mali.Amount - mali.Reduce;
                    r.Debtor = 0;
                    r.FishNo = "";
                    r.PayDate = 0;
                    MainRows.Add(r);

                    Total += r.Creditor + r.Debtor;
                    SalaryTotal += r.Creditor + r.Debtor;
                    // Posts Payment + GhestAmount as a debit on the creditor account and a credit
                    // on the debtor account; only the debit is added to SalaryTotal.
                    if (mali.Payment + mali.GhestAmount > 0)
                    {
                        r = new STDocRowClass();
                        r.AccountId = Convert.ToInt64(ds1["CreditorAccountId"].ToString());
                        r.BankAccountId = 0;
                        r.ChequeSerialNo = 0;
                        r.Creditor = 0;
                        r.Debtor = mali.Payment + mali.GhestAmount;
                        r.FishNo = "";
                        r.PayDate = 0;
                        mohaseboi.Add(r);
                        
                        SalaryTotal += r.Creditor + r.Debtor;
                        r = new STDocRowClass();
                        r.AccountId = Convert.ToInt64(ds1["DebtorAccountId"].ToString());
                        r.BankAccountId = 0;
                        r.ChequeSerialNo = 0;
                        r.Creditor = mali.Payment + mali.GhestAmount;
                        r.Debtor = 0;
                        r.FishNo = "";
                        r.PayDate = 0;
                        mohaseboi.Add(r);
                    }

                    // Insurance and Maliat are debited per employee, while the matching credits
                    // accumulate in the two shared rows.
                    if (mali.Insurance + mali.Maliat > 0)
                    {
                        r = new STDocRowClass();
                        r.AccountId = CreditorAccountId;
                        r.BankAccountId = 0;
                        r.ChequeSerialNo = 0;
                        r.Creditor = 0;
                        r.Debtor = mali.Insurance + mali.Maliat;
                        r.FishNo = "";
                        r.PayDate = 0;
                        pardakhtaniMaliat.Add(r);
                        
                        SalaryTotal += r.Creditor + r.Debtor;
                        if (mali.Insurance > 0)
                        {
                            if (pardakhtaniMaliatBimeh == null)
                            {
                                pardakhtaniMaliatBimeh = new STDocRowClass();
                                pardakhtaniMaliatBimeh.AccountId = STVariables.InsurancePardakhtaniAccountId;
                                pardakhtaniMaliatBimeh.Debtor = 0;
                                pardakhtaniMaliatBimeh.Creditor = 0;
                                pardakhtaniMaliatBimeh.BankAccountId = 0;
                                pardakhtaniMaliatBimeh.FishNo = "";
                                pardakhtaniMaliatBimeh.PayDate = 0;
                                pardakhtaniMaliatBimeh.ChequeSerialNo = 0;
                            }
                            pardakhtaniMaliatBimeh.Creditor += mali.Insurance;
                        }

                        if (mali.Maliat > 0)
                        {
                            if (bedehkaranMaliat == null)
                            {
                                bedehkaranMaliat = new STDocRowClass();
                                bedehkaranMaliat.AccountId = STVariables.MaliatPardakhtaniAccountId;
                                bedehkaranMaliat.Debtor = 0;
                                bedehkaranMaliat.Creditor = 0;
                                bedehkaranMaliat.BankAccountId = 0;
                                bedehkaranMaliat.FishNo = "";
                                bedehkaranMaliat.PayDate = 0;
                                bedehkaranMaliat.ChequeSerialNo = 0;
                            }
                            bedehkaranMaliat.Creditor += mali.Maliat;
                        }
                    }
                }
            }
            // SavedTotal keeps the gross employee credits for the final null check, before Total
            // is reduced.
            long SavedTotal = Total;
            // Inserting at index 0 in this order leaves Maliat after Insurance, and the salary row
            // inserted last ends up first.
            if (MaliatTotal > 0)
            {
                r = new STDocRowClass();
                r.AccountId = STVariables.MaliatAccountId;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = 0;
                r.Debtor = MaliatTotal;
                r.FishNo = "";
                r.PayDate = 0;
                MainRows.Insert(0, r);
            }

            if (InsuranceTotal > 0)
            {
                r = new STDocRowClass();
                r.AccountId = STVariables.InsuranceAccountId;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = 0;
                r.Debtor = InsuranceTotal;
                r.FishNo = "";
                r.PayDate = 0;
                MainRows.Insert(0, r);
            }

            // Salary expense is gross credits less insurance and Maliat, so the doc balances.
            // Example: one employee with Amount 10000, Reduce 0, Payment 500, GhestAmount 0,
            // Insurance 700 and Maliat 300 gives debits 9000 + 700 + 300 + 500 + 1000 = 11500 and
            // credits 10000 + 500 + 700 + 300 = 11500, with SalaryTotal 11500. If the deductions
            // reach the gross total, no salary row is added.
            Total -= InsuranceTotal + MaliatTotal;
            if (Total > 0)
            {
                r = new STDocRowClass();
                r.AccountId = STVariables.HoghoghAccountId;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = 0;
                r.Debtor = Total;
                r.FishNo = "";
                r.PayDate = 0;
                MainRows.Insert(0, r);
            }
             
            // Final order: salary, insurance and Maliat debits, employee credits, deduction pairs,
            // per-employee deduction debits, then the insurance and Maliat payable credits.
            if (mohaseboi.Count > 0)
            {
                foreach (var row in mohaseboi)
                {
                    MainRows.Add(CopyRow(row));
                }
            }
            if (pardakhtaniMaliat.Count > 0)
            {
                foreach(var row in pardakhtaniMaliat)
                {
                    MainRows.Add(CopyRow(row));
                }
                // The payable rows are appended only inside this block, which runs when some
                // employee had Insurance + Maliat above zero.
                if (pardakhtaniMaliatBimeh != null)
                {
                    MainRows.Add(CopyRow(pardakhtaniMaliatBimeh));
                }
                if (bedehkaranMaliat != null)
                {
                    MainRows.Add(CopyRow(bedehkaranMaliat));
                }
            }
            // Rows are built before this check, but nothing is returned when the gross credits are
            // zero or negative.
            if (SavedTotal <= 0)
            {
                return null;
            }
            doc = new STDocClass();
            doc.MonthNo = MonthNo;
            doc.Amount = SalaryTotal;
            doc.Attachment = "";
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeCreditor;
            // The title appends CF.GetMonthName(MonthNo) and a fixed suffix to the doc type title.
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeCreditor + " " + CF.GetMonthName(MonthNo) + " ماه ";
            doc.IssueDate = SetDate;
            doc.Rows = new List<STDocRowClass>();
            // Rows is a fresh list filled from MainRows, so later changes to MainRows do not reach
            // it.
            doc.Rows.AddRange(MainRows.ToArray());
            return doc;
        }
        /// <summary>
        /// Builds the school insurance doc for a month as a single debit row of the
        /// CF.GetInsuranceSchool amount on AccountId 0; returns null when that amount is not
        /// positive.
        /// </summary>
        public STDocClass GetSchoolInsuranceDoc(DBAccess db, int MonthNo, long SetDate)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();            
            long Total = 0;            
            List<STDocRowClass> MainRows = new List<STDocRowClass>();
            STDocRowClass r;
            STDocClass doc = null;
            
                Total = 0; MainRows.Clear();
                long schoolInsurance = CF.GetInsuranceSchool(db, MonthNo);
                long InsuranceTotal = schoolInsurance;
                if (InsuranceTotal <= 0)
                {
                    return null;
                }
                r = new STDocRowClass();
                r.AccountId = 0;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = 0;
                r.Debtor = InsuranceTotal;
                r.FishNo = "";
                r.PayDate = 0;
                MainRows.Add(r);

                Total += r.Debtor + r.Creditor;             

                // Total equals InsuranceTotal, which the guard above already made positive, so
                // this block produces the doc.
                if (Total > 0)
                {
                    doc = new STDocClass();
                    doc.MonthNo = MonthNo;
                    doc.Amount = Total;
                    doc.Attachment = "";
                    doc.DocType = EmployeeDocTypes.DocType_SaveSchoolInsurance;
                    doc.Title = EmployeeDocTypes.DocTitle_SaveSchoolInsurance + " " + CF.GetMonthName(MonthNo) + " ماه ";
                    doc.IssueDate = SetDate;
                    doc.Rows = new List<STDocRowClass>();
                    doc.Rows.AddRange(MainRows.ToArray());                    
                    return doc;
                }                
            
            return null;
        }
        /// <summary>
        /// Builds the doc for one EmployeePayments row: debit the employee's DebtorAccountId,
        /// keeping CreditorAccountId in OtherAccountId, and credit the payment source with the same
        /// Amount.
        /// </summary>
        public STDocClass GetEmployeePaymentDoc(DBAccess db, long PaymentId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("EmployeePayments");
            string q = "(EmployeePayments.ID=" + PaymentId + ")";
            db.SelectSql = "SELECT EmployeePayments.*, FirstName, LastName, DebtorAccountId, CreditorAccountId " +
                " FROM EmployeePayments " +
                " INNER JOIN Employees ON Employees.ID=EmployeePayments.EmployeeId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }

            STDocRowClass r;
            STDocClass doc = null;

            // Only the first result row is used; the ID filter selects one payment.
            DataRow d = ds.Tables[0].Rows[0];

            doc = new STDocClass();
            doc.MonthNo = Convert.ToInt32(d["MonthNo"].ToString());
            doc.Amount = Convert.ToInt64(d["Amount"].ToString());
            doc.Attachment = "";
            // FishNo, when present, goes into Attachment with a fixed prefix and onto the debit
            // row.
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                doc.Attachment = "فيش شماره "+d["FishNo"].ToString();
            }
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeePayment;
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeePayment + " " + d["FirstName"].ToString() + " "
                + d["LastName"].ToString()+" در "+CF.GetMonthName(doc.MonthNo)+" ماه";
            // OtherId ties the doc back to the payment ID, and IssueDate comes from the payment's
            // PayDate.
            doc.OtherId = Convert.ToInt64(d["ID"].ToString());
            doc.IssueDate = Convert.ToInt64(d["PayDate"].ToString());
            doc.Rows = new List<STDocRowClass>();            
            
            r = new STDocRowClass();
            long DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["DebtorAccountId"].ToString());
            long amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = DebtorAccountId;
            r.OtherAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["CreditorAccountId"].ToString());
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = 0;
            r.Debtor = amount;
            r.FishNo = "";
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                r.FishNo = d["FishNo"].ToString();
            }
            r.PayDate = 0;
            doc.Rows.Add(r);

            // PayType selects the credited account: for Cheque and VarizBeHesab the BankAccountId
            // column serves as both AccountId and BankAccountId, with ChequeSerial; NaghdiSandoogh
            // and NaghdiTankhah use the STVariables accounts. For any other value DebtorAccountId
            // still holds the employee's account, and the credit lands there.
            PaymentTypes PayType = (PaymentTypes)Convert.ToInt32(ds.Tables[0].Rows[0]["PayType"].ToString());            
            r = new STDocRowClass();
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            if (PayType == PaymentTypes.Cheque || PayType == PaymentTypes.VarizBeHesab)
            {
                DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                r.BankAccountId = DebtorAccountId;
                r.ChequeSerialNo = Convert.ToInt64(ds.Tables[0].Rows[0]["ChequeSerial"].ToString());
            }
            else if (PayType == PaymentTypes.NaghdiSandoogh)
            {
                DebtorAccountId = STVariables.SandooghAccountId;
            }
            else if (PayType == PaymentTypes.NaghdiTankhah)
            {
                DebtorAccountId = STVariables.TankhahAccountId;
            }
            amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = DebtorAccountId;
            r.Creditor = amount;
            r.Debtor = 0;
            r.FishNo = "";
            r.PayDate = 0;
            doc.Rows.Add(r);

            return doc;
        }
        /// <summary>
        /// Builds the doc for one EmployeeSpecificPayments row as four rows of equal Amount: debit
        /// HoghoghAccountId, credit the employee's CreditorAccountId, debit that same account with
        /// FishNo, then credit the payment source. The two middle rows cancel on CreditorAccountId,
        /// so the net effect is Hoghogh against the source.
        /// </summary>
        public STDocClass GetEmployeeSpecificPaymentDoc(DBAccess db, long PaymentId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("EmployeeSpecificPayments");
            string q = "(EmployeeSpecificPayments.ID=" + PaymentId + ")";
            db.SelectSql = "SELECT EmployeeSpecificPayments.*, FirstName, LastName, DebtorAccountId, CreditorAccountId " +
                " FROM EmployeeSpecificPayments " +
                " INNER JOIN Employees ON Employees.ID=EmployeeSpecificPayments.EmployeeId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }

            STDocRowClass r;
            STDocClass doc = null;

            DataRow d = ds.Tables[0].Rows[0];

            doc = new STDocClass();
            doc.MonthNo = Convert.ToInt32(d["MonthNo"].ToString());
            doc.Amount = Convert.ToInt64(d["Amount"].ToString());
            doc.Attachment = "";
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                doc.Attachment = "فيش شماره " + d["FishNo"].ToString();
            }
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeSpecificPayment;
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeSpecificPayment + " " + d["FirstName"].ToString() + " "
                + d["LastName"].ToString() + " در " + CF.GetMonthName(doc.MonthNo) + " ماه";
            doc.OtherId = Convert.ToInt64(d["ID"].ToString());
            doc.IssueDate = Convert.ToInt64(d["PayDate"].ToString());
            doc.Rows = new List<STDocRowClass>();

            r = new STDocRowClass();
            // The first row debits the fixed HoghoghAccountId rather than an employee account, and
            // sets OtherAccountId to 0.
            long AccountId = STVariables.HoghoghAccountId;            
            long amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = AccountId;
            r.OtherAccountId = 0;
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = 0;
            r.Debtor = amount;
            r.FishNo = "";            
            r.PayDate = 0;
            doc.Rows.Add(r);

            r = new STDocRowClass();
             AccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["CreditorAccountId"].ToString());
             amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
             r.AccountId = AccountId;
             r.OtherAccountId = 0;
             r.BankAccountId = 0;
             r.ChequeSerialNo = 0;
             r.Creditor = amount;
             r.Debtor = 0;
             r.FishNo = "";
             r.PayDate = 0;
             doc.Rows.Add(r);

            r = new STDocRowClass();
            AccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["CreditorAccountId"].ToString());
            amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = AccountId;
            r.OtherAccountId = 0;
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = 0;
            r.Debtor = amount;
            r.FishNo = "";
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                r.FishNo = d["FishNo"].ToString();
            }
            r.PayDate = 0;
            doc.Rows.Add(r);

            // Same source choice as GetEmployeePaymentDoc; for any other PayType AccountId still
            // holds CreditorAccountId.
            PaymentTypes PayType = (PaymentTypes)Convert.ToInt32(ds.Tables[0].Rows[0]["PayType"].ToString());
            r = new STDocRowClass();
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            if (PayType == PaymentTypes.Cheque || PayType == PaymentTypes.VarizBeHesab)
            {
                AccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                r.BankAccountId = AccountId;
                r.ChequeSerialNo = Convert.ToInt64(ds.Tables[0].Rows[0]["ChequeSerial"].ToString());
            }
            else if (PayType == PaymentTypes.NaghdiSandoogh)
            {
                AccountId = STVariables.SandooghAccountId;
            }
            else if (PayType == PaymentTypes.NaghdiTankhah)
            {
                AccountId = STVariables.TankhahAccountId;
            }
            amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = AccountId;
            r.Creditor = amount;
            r.Debtor = 0;
            r.FishNo = "";
            r.PayDate = 0;
            doc.Rows.Add(r);

            return doc;
        }
        /// <summary>
        /// Reads the insurance remittance VarizId and posts a single credit row on the payment
        /// source.
        /// </summary>
        public STDocClass GetInsuranceVarizDoc(DBAccess db, long VarizId)
        {
            // Unlike most builders here, the remittance ID reaches the query as a db parameter.
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("InsuranceVariz");
            string q = "(InsuranceVariz.ID=@varizId)";
            db.AddParameter("varizId", VarizId);
            db.SelectSql = "SELECT * FROM InsuranceVariz " +
                " WHERE " + q
                + " ORDER BY PayDate";
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }

            STDocRowClass row;
            STDocClass Doc = null;
            DataRow r;

            // Only the first row is read, even though the query is ordered by PayDate.
            r = ds.Tables[0].Rows[0];
            int MonthNo = Convert.ToInt32(r["MonthNo"].ToString());
            Doc = new STDocClass();
            Doc.MonthNo = MonthNo;
            Doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeInsurancePayment;
            Doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeInsurancePayment + " " + CF.GetMonthName(MonthNo) + " ماه ";
            Doc.IssueDate = Convert.ToInt64(r["PayDate"].ToString());
            Doc.OtherId = Convert.ToInt64(r["ID"].ToString());        
            Doc.Rows = new List<STDocRowClass>();
            Doc.Amount = Convert.ToInt64(r["Amount"].ToString());
            // Amount holds the credited account ID chosen by PayType, not a sum, and stays 0 for
            // any other type; the money value is in amount.
            long Amount = 0;
            long amount = Convert.ToInt64(r["Amount"].ToString());
            PaymentTypes P = (PaymentTypes)Convert.ToInt32(r["PayType"].ToString());
            if (P == PaymentTypes.Cheque || P == PaymentTypes.VarizBeHesab)
            {
                Amount = Convert.ToInt64(r["BankAccountId"].ToString());
            }
            else if (P == PaymentTypes.NaghdiSandoogh)
            {
                Amount = STVariables.SandooghAccountId;
            }
            else if (P == PaymentTypes.NaghdiTankhah)
            {
                Amount = STVariables.TankhahAccountId;
            }
            row = new STDocRowClass();
            row.AccountId = Amount;
            // BankAccountId, ChequeSerial and FishNo are read from the row for every pay type.
            row.BankAccountId = Convert.ToInt64(r["BankAccountId"].ToString());
            row.ChequeSerialNo = Convert.ToInt64(r["ChequeSerial"].ToString());
            row.Creditor = amount;
            row.Debtor = 0;
            row.FishNo = r["FishNo"].ToString();
            row.PayDate = Convert.ToInt64(r["PayDate"].ToString());            
            Doc.Rows.Add(row);           

            return Doc;
        }
        /// <summary>
        /// Builds the doc for one EmployeeSalaryPaymented batch: every linked
        /// EmployeeSalaryEmployees entry debits that employee's CreditorAccountId with its Amount,
        /// and one final row credits the payment source with the sum. Returns null only when the
        /// batch ID matches nothing.
        /// </summary>
        public STDocClass GetEmployeeSalaryPaymentedDoc(DBAccess db, long PaymentId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("EmployeeSalaryPaymented");
            string q = "(ID=" + PaymentId + ")";
            db.SetCondition(q);
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null; ;
            }
            // Drops the ID condition from the shared db before the joined query below.
            db.RemoveCondition();            
            
            long AccountId = 0;
            STDocRowClass r;            
            STDocClass doc = null;
            DataRow d = ds.Tables[0].Rows[0];

            doc = new STDocClass();
            doc.MonthNo = Convert.ToInt32(d["MonthNo"].ToString());
            doc.Amount = 0;
            doc.Attachment = "";
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeSalary;
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeSalary + " " + CF.GetMonthName(doc.MonthNo) + " ماه";
            doc.OtherId = Convert.ToInt64(d["ID"].ToString());
            doc.IssueDate = Convert.ToInt64(d["PayDate"].ToString());
            
            PaymentTypes P = (PaymentTypes)Convert.ToInt32(d["PayType"].ToString());
            // Joins the batch to its employee entries and each entry's employee, filtered by the
            // batch ID held in doc.OtherId.
            db.SelectSql = "SELECT Employees.CreditorAccountId, EmployeeSalaryEmployees.ChequeSerial, EmployeeSalaryEmployees.FishNo, "+
                " EmployeeSalaryEmployees.Amount, EmployeeSalaryPaymented.MainChequeSerial "+
                " FROM EmployeeSalaryPaymented "+
        " INNER JOIN (Employees INNER JOIN EmployeeSalaryEmployees ON Employees.ID = EmployeeSalaryEmployees.EmployeeId) "+
        " ON EmployeeSalaryPaymented.ID = EmployeeSalaryEmployees.EmployeeSalaryPaymentedId "+
        " WHERE (EmployeeSalaryEmployees.EmployeeSalaryPaymentedId="+doc.OtherId+")";
            DataSet employees = db.GetDataSet();
            doc.Rows = new List<STDocRowClass>();

            // doc.Amount starts at 0 and grows by each entry's amount, so it becomes the total
            // credited below; if the query returns no rows the doc holds only the source row, for
            // 0.
            foreach (DataRow empRow in employees.Tables[0].Rows)
            {
                doc.Amount += Convert.ToInt64(empRow["Amount"].ToString());
                r = new STDocRowClass();
                AccountId = Convert.ToInt64(empRow["CreditorAccountId"].ToString());
                long amount = Convert.ToInt64(empRow["Amount"].ToString());
                r.AccountId = AccountId;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = 0;
                r.Debtor = amount;
                r.FishNo = "";
                // VarizBeHesab keeps each entry's FishNo, and Cheque keeps each entry's own
                // ChequeSerial.
                if (P == PaymentTypes.VarizBeHesab)
                {
                    if (empRow["FishNo"] != null && empRow["FishNo"].ToString().Equals("") == false)
                    {
                        r.FishNo = empRow["FishNo"].ToString();
                    }
                }
                else if (P == PaymentTypes.Cheque)
                {
                    r.ChequeSerialNo = Convert.ToInt64(empRow["ChequeSerial"].ToString());
                }
                r.PayDate = 0;
                doc.Rows.Add(r);
            }
            
            r = new STDocRowClass();            
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            // Cheque credits BankAccountId without a serial, while VarizBeHesab credits it with
            // MainChequeSerial from the batch row. For other types AccountId keeps the last
            // entry's CreditorAccountId, or 0 when there were none.
            if (P == PaymentTypes.Cheque)
            {
                AccountId = Convert.ToInt64(d["BankAccountId"].ToString());
                r.BankAccountId = AccountId;
                r.ChequeSerialNo = 0;
            }
            else if (P == PaymentTypes.VarizBeHesab)
            {
                AccountId = Convert.ToInt64(d["BankAccountId"].ToString());
                r.BankAccountId = AccountId;
                r.ChequeSerialNo = Convert.ToInt64(d["MainChequeSerial"].ToString());
            }
            else if (P == PaymentTypes.NaghdiSandoogh)
            {
                AccountId = STVariables.SandooghAccountId;
            }
            else if (P == PaymentTypes.NaghdiTankhah)
            {
                AccountId = STVariables.TankhahAccountId;
            }
            // amount1 is the summed employee debits, so the final credit balances the doc.
            long amount1 = doc.Amount;
            r.AccountId = AccountId;
            r.Creditor = amount1;
            r.Debtor = 0;
            r.FishNo = "";
            r.PayDate = 0;
            doc.Rows.Add(r);

            return doc;
        }
        /// <summary>
        /// Builds the loan doc for one Vams row: debit the employee's DebtorAccountId with the full
        /// Amount, credit KarmozdVamAccountId with Karmozd when positive, and credit the payment
        /// source with Amount - Karmozd. Example: Amount 10000 and Karmozd 200 give a 10000 debit
        /// against credits of 200 and 9800.
        /// </summary>
        public STDocClass GetEmployeeVamDoc(DBAccess db, long VamId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("Vams");
            string q = "(Vams.ID=" + VamId + ")";
            db.SelectSql = "SELECT Vams.*, FirstName, LastName, DebtorAccountId, CreditorAccountId " +
                " FROM Vams " +
                " INNER JOIN Employees ON Employees.ID=Vams.EmployeeId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }

            STDocRowClass r;
            STDocClass doc = null;

            DataRow d = ds.Tables[0].Rows[0];

            doc = new STDocClass();
            doc.Amount = Convert.ToInt64(d["Amount"].ToString());
            doc.Attachment = "";
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                doc.Attachment = "فيش شماره " + d["FishNo"].ToString();
            }
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeVam;
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeVam + " " + d["FirstName"].ToString() + " "
                + d["LastName"].ToString();
            doc.OtherId = Convert.ToInt64(d["ID"].ToString());
            doc.IssueDate = Convert.ToInt64(d["PayDate"].ToString());
            doc.Rows = new List<STDocRowClass>();

            r = new STDocRowClass();
            long DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["DebtorAccountId"].ToString());
            long amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
            r.AccountId = DebtorAccountId;
            r.OtherAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["CreditorAccountId"].ToString());
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = 0;
            r.Debtor = amount;
            r.FishNo = "";
            if (d["FishNo"] != null && d["FishNo"].ToString().Equals("") == false)
            {
                r.FishNo = d["FishNo"].ToString();
            }
            r.PayDate = 0;
            doc.Rows.Add(r);

            // A Karmozd of zero or less adds no row, but it is still subtracted from the source
            // credit below.
            if (Convert.ToInt64(ds.Tables[0].Rows[0]["Karmozd"].ToString()) > 0)
            {
                r = new STDocRowClass();
                DebtorAccountId = STVariables.KarmozdVamAccountId;
                amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Karmozd"].ToString());
                r.AccountId = DebtorAccountId;
                r.OtherAccountId = 0;
                r.BankAccountId = 0;
                r.ChequeSerialNo = 0;
                r.Creditor = amount;
                r.Debtor = 0;
                r.FishNo = "";                
                r.PayDate = 0;
                doc.Rows.Add(r);
            }

            // Same source selection as the payment docs; for another PayType the source row falls
            // back to the employee's DebtorAccountId.
            PaymentTypes PayType = (PaymentTypes)Convert.ToInt32(ds.Tables[0].Rows[0]["PayType"].ToString());
            r = new STDocRowClass();
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            if (PayType == PaymentTypes.Cheque || PayType == PaymentTypes.VarizBeHesab)
            {
                DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                r.BankAccountId = DebtorAccountId;
                r.ChequeSerialNo = Convert.ToInt64(ds.Tables[0].Rows[0]["ChequeSerial"].ToString());
            }
            else if (PayType == PaymentTypes.NaghdiSandoogh)
            {
                DebtorAccountId = STVariables.SandooghAccountId;
            }
            else if (PayType == PaymentTypes.NaghdiTankhah)
            {
                DebtorAccountId = STVariables.TankhahAccountId;
            }
            // The source credit plus the Karmozd row equals the debit when Karmozd is positive.
            amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString())
                - Convert.ToInt64(ds.Tables[0].Rows[0]["Karmozd"].ToString());
            r.AccountId = DebtorAccountId;
            r.Creditor = amount;
            r.Debtor = 0;
            r.FishNo = "";
            r.PayDate = 0;
            doc.Rows.Add(r);

            return doc;
        }
        /// <summary>
        /// Builds the doc for one VamGhest installment: the receiving account is debited with
        /// Amount and the employee's DebtorAccountId is credited with the same amount. The query
        /// reaches Employees through Vams.
        /// </summary>
        public STDocClass GetEmployeeGhestDoc(DBAccess db, long GhestId)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("VamGhest");
            string q = "(VamGhest.ID=" + GhestId + ")";
            db.SelectSql = "SELECT VamGhest.*, Employees.FirstName, Employees.LastName, Employees.DebtorAccountId, Employees.CreditorAccountId " +
                " FROM (Employees INNER JOIN Vams ON Employees.ID = Vams.EmployeeId) " +
                " INNER JOIN VamGhest ON Vams.ID = VamGhest.VamId " +
                " WHERE " + q;
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds) == true)
            {
                return null;
            }

            STDocRowClass r;
            STDocClass doc = null;
            // -1 stays as the debited account for any GhestPayType other than the three handled
            // below.
            long DebtorAccountId = -1;

            DataRow d = ds.Tables[0].Rows[0];
            GhestPayTypes PayType = (GhestPayTypes)Convert.ToInt32(d["GhestPayType"].ToString());
            doc = new STDocClass();
            doc.Amount = Convert.ToInt64(d["Amount"].ToString());
            doc.Attachment = "";
            // Only VarizBeHesab gets the FishNo attachment and a row FishNo.
            if (PayType == GhestPayTypes.VarizBeHesab)
            {
                doc.Attachment = "فيش شماره " + d["FishNo"].ToString();
            }
            doc.DocType = EmployeeDocTypes.DocType_SaveEmployeeVamGhest;
            doc.Title = EmployeeDocTypes.DocTitle_SaveEmployeeVamGhest + " " + d["FirstName"].ToString() + " "
                + d["LastName"].ToString();
            doc.OtherId = Convert.ToInt64(d["ID"].ToString());
            doc.IssueDate = Convert.ToInt64(d["PayDate"].ToString());
            doc.Rows = new List<STDocRowClass>();
            r = new STDocRowClass();
            long amount = Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());            
            r.FishNo = "";
            if (PayType == GhestPayTypes.VarizBeHesab)
            {
                // For VarizBeHesab the BankAccountId column becomes AccountId, but the row's own
                // BankAccountId is set to 0 below.
                DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["BankAccountId"].ToString());
                r.FishNo = ds.Tables[0].Rows[0]["FishNo"].ToString();
            }
            else if (PayType == GhestPayTypes.NaghdiSandoogh)
            {
                DebtorAccountId = STVariables.SandooghAccountId;
            }
            else if (PayType == GhestPayTypes.NaghdiTankhah)
            {
                DebtorAccountId = STVariables.TankhahAccountId;
            }
            r.AccountId = DebtorAccountId;
            r.OtherAccountId = 0;
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = 0;
            r.Debtor = amount;
            r.PayDate = 0;
            doc.Rows.Add(r);

            //افزودن  وام کارمند
            r = new STDocRowClass();
            // DebtorAccountId is reused for the employee's account, replacing the source account
            // chosen above.
            DebtorAccountId = Convert.ToInt64(ds.Tables[0].Rows[0]["DebtorAccountId"].ToString());
            r.AccountId =  DebtorAccountId;
            r.OtherAccountId = 0;
            r.BankAccountId = 0;
            r.ChequeSerialNo = 0;
            r.Creditor = amount;
            r.Debtor = 0;
            r.FishNo = "";
            r.PayDate = 0;
            doc.Rows.Add(r);

            return doc;
        }
    }
}
