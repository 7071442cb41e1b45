/*
 * Declares an abstract base whose subclasses create and delete documents: one delete by document
 * id, a reload of accounts, five student document builders keyed by pay date or cheque id, and
 * eight employee builders keyed by month and set date or by a payment, variz, vam or ghest id. It
 * holds no state or logic; callers use a subclass instance and call the members they need.
 */
namespace common
{
    public abstract class SEDocWorker
    {
        public abstract void DeleteDoc(long docId);
        /// <summary>
        /// Reloads the accounts that the student and staff forms keep in memory.
        /// </summary>
        public abstract void LoadAccounts();
        #region StudentDocs
        public abstract void CreateStudentPaymentDoc(long PayDate);
        public abstract void CreateStudentSpecificPaymentDoc(long PayDate);
        public abstract void CreateStudentChequeDoc(long ChequeId);
        public abstract void CreateStudentChequePassedDoc(long ChequeId);
        public abstract void CreateStudentChequeReturnBackDoc(long ChequeId);
        #endregion

        /// <summary>
        /// The two month-based builders take an int month number plus a long set date; every other
        /// builder takes a single long.
        /// </summary>
        public abstract void CreateEmployeeSallarySetDoc(int MonthNo, long SetDate);
        public abstract void CreateSchoolInsuranceDoc(int MonthNo, long SetDate);
        public abstract void CreateEmployeePaymentDoc(long PaymentId);
        public abstract void CreateEmployeeSpecificPaymentDoc(long PaymentId);
        public abstract void CreateInsuranceVarizDoc(long VarizId);
        public abstract void CreateEmployeeSalaryPaymentDoc(long PaymentId);
        public abstract void CreateEmployeeVamDoc(long VamId);
        public abstract void CreateEmployeeGhestDoc(long GhestId);
        
    }
}
