using System;
using System.Data;

namespace StudentTeacherManagment
{
    /// <summary>
    /// مبالغ ماهانه کارکنان که سازنده اسناد (DocsWorker) مي خواند
    /// </summary>
    public partial class CF
    {
        /// <summary>
        /// حقوق و کسور يک کارمند در يک ماه سال مالي جاري: حقوق ساعتي و پرداختهاي ديگر (Amount)، کسور ديگر (Reduce)،
        /// بيمه سهم کارمند، ماليات و پرداختهاي علي الحساب
        /// </summary>
        public static EmployeeMonthMaliClass GetEmployeeMonthMali(common.DBAccess db, int MonthNo, long EmployeeId)
        {
            string cond = "(EmployeeId=@p0)AND(FiscalYearId=@p1)AND(MonthNo=@p2)";
            EmployeeMonthMaliClass mali = new EmployeeMonthMaliClass();
            mali.EmployeeId = EmployeeId;
            mali.MonthNO = MonthNo;
            mali.Amount = SumOf(db, "SELECT SUM(HoursSalary) AS Amount FROM EmployeeHoursSalary WHERE " + cond, EmployeeId, STVariables.FiscalYearId, MonthNo)
                + SumOf(db, "SELECT SUM(Amount) AS Amount FROM EmployeeOtherPayment WHERE " + cond, EmployeeId, STVariables.FiscalYearId, MonthNo);
            mali.Reduce = SumOf(db, "SELECT SUM(Amount) AS Amount FROM EmployeeOtherReduce WHERE " + cond, EmployeeId, STVariables.FiscalYearId, MonthNo);
            mali.Payment = SumOf(db, "SELECT SUM(Amount) AS Amount FROM EmployeePayments WHERE " + cond, EmployeeId, STVariables.FiscalYearId, MonthNo);
            mali.Maliat = SumOf(db, "SELECT SUM(Amount) AS Amount FROM EmployeeMaliat WHERE " + cond, EmployeeId, STVariables.FiscalYearId, MonthNo);
            mali.Insurance = SumOf(db, "SELECT SUM(InsurancePaymentedEmployees.Amount) AS Amount FROM InsurancePaymented INNER JOIN InsurancePaymentedEmployees"
                + " ON InsurancePaymented.ID=InsurancePaymentedEmployees.InsurancePaymentedId"
                + " WHERE (InsurancePaymentedEmployees.EmployeeId=@p0)AND(InsurancePaymented.FiscalYearId=@p1"
                + ")AND(InsurancePaymented.MonthNo=@p2)", EmployeeId, STVariables.FiscalYearId, MonthNo);
            mali.GhestAmount = GetEmployeeGhestAmount(db, MonthNo, EmployeeId);
            return mali;
        }

        /// <summary>
        /// سهم کارفرما از بيمه کارکنان در يک ماه سال مالي جاري
        /// </summary>
        public static long GetInsuranceSchool(common.DBAccess db, int MonthNo)
        {
            return SumOf(db, "SELECT SUM(InsurancePaymentedEmployees.SchoolAmount) AS Amount FROM InsurancePaymented INNER JOIN InsurancePaymentedEmployees"
                + " ON InsurancePaymented.ID=InsurancePaymentedEmployees.InsurancePaymentedId"
                + " WHERE (InsurancePaymented.FiscalYearId=@p0)AND(InsurancePaymented.MonthNo=@p1)", STVariables.FiscalYearId, MonthNo);
        }

        /// <summary>
        /// values: مقادير @p0، @p1، ... در متن sql
        /// </summary>
        private static long SumOf(common.DBAccess db, string sql, params object[] values)
        {
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SelectSql = sql;
            db.ResetFieldCount();
            db.AddParameterList("p", values);
            DataSet ds = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(ds) || ds.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                return 0;
            return Convert.ToInt64(ds.Tables[0].Rows[0]["Amount"].ToString());
        }
    }
}
