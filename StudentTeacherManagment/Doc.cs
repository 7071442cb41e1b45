/*
 * Holds plain data types for accounting documents and two sets of document kind constants, with no
 * logic of its own. STDocClass is a document header whose Rows list holds STDocRowClass entries,
 * each putting debtor and creditor amounts against an account. AccountRemainClass pairs a debtor
 * total with a creditor total. StudentDocTypes and EmployeeDocTypes give each document kind a
 * matching DocType key and DocTitle text.
 */
using System;
using System.Collections.Generic;

namespace StudentTeacherManagment
{
    /// <summary>
    /// Holds a debtor figure and a creditor figure side by side as 64-bit integers; both start at
    /// zero when a new instance is created.
    /// </summary>
    public class AccountRemainClass
    {
        public Int64 Debtor;
        public Int64 Creditor;
    }

    /// <summary>
    /// Document header; every string field starts as an empty string rather than null, so reading
    /// Title, DocType or Attachment on a new instance never yields null.
    /// </summary>
    public class STDocClass
    {
        public String Title = "";
        public String DocType = "";
        public Int32 MonthNo;
        public Int64 IssueDate;
        public Int64 Amount;
        public String Attachment = "";
        /// <summary>
        /// Rows has no initializer and starts null, so a list must be assigned before rows are
        /// added to it.
        /// </summary>
        public List<STDocRowClass> Rows;
        public Int64 OtherId;
    }

    /// <summary>
    /// One posting line: Debtor and Creditor hold the amounts for AccountId, and OtherAccountId
    /// names a second account on the same line; FishNo starts empty and the numeric fields start at
    /// zero.
    /// </summary>
    public class STDocRowClass
    {
        public Int64 AccountId;
        public Int64 OtherAccountId;
        public Int64 Debtor;
        public Int64 Creditor;
        public Int64 BankAccountId;
        public String FishNo = "";
        public Int64 ChequeSerialNo;
        public Int64 PayDate;
    }

    /// <summary>
    /// Each document kind is a pair of public static strings, one DocType key and one DocTitle.
    /// Every key's text equals its field name after the prefix, for example
    /// DocType_SaveStudentRebate holds "SaveStudentRebate".
    /// </summary>
    public class StudentDocTypes
    {
        public static String DocType_SaveStudentDebtor = "SaveStudentDebtor";

        public static String DocTitle_SaveStudentDebtor = "بابت ثبت شهريه دانش آموزان";

        public static String DocType_SaveStudentPayment = "SaveStudentPayment";

        public static String DocTitle_SaveStudentPayment = "بابت ثبت دريافتي ها از دانش آموزان";

        public static String DocType_SaveStudentSpecificPayment = "SaveStudentSpecificPayment";

        public static String DocTitle_SaveStudentSpecificPayment = "بابت ثبت دريافتي ها ويژه از دانش آموزان";

        public static String DocType_SaveStudentRebate = "SaveStudentRebate";

        public static String DocTitle_SaveStudentRebate = "بابت ثبت تخفيف هاي دانش آموزان";

        public static String DocType_SaveStudentCheques = "SaveStudentCheques";

        public static String DocTitle_SaveStudentCheques = "بابت ثبت چک هاي دانش آموزان";

        public static String DocType_SaveStudentChequesPassed = "SaveStudentChequesPassed";

        public static String DocTitle_SaveStudentChequesPassed = "بابت ثبت چک هاي وصول شده دانش آموزان";

        public static String DocType_SaveStudentChequesReturnBack = "SaveStudentChequesReturnBack";

        public static String DocTitle_SaveStudentChequesReturnBack = "بابت پس دادن چک به دانش آموزان";

        public static String DocType_SaveStudentDebtorEdit = "SaveStudentDebtorEdit";

        public static String DocTitle_SaveStudentDebtorEdit = "بابت اصلاح ثبت شهريه دانش آموزان";

        public static String DocType_SaveStudentRebateEdit = "SaveStudentRebateEdit";

        public static String DocTitle_SaveStudentRebateEdit = "بابت اصلاح ثبت تخفيف هاي دانش آموزان";
    }

    /// <summary>
    /// Uses the same paired key and title layout as StudentDocTypes for staff documents. The fields
    /// are static but not const or readonly, so any code can reassign them at run time.
    /// </summary>
    public class EmployeeDocTypes
    {
        public static String DocType_SaveEmployeeCreditor = "SaveEmployeeCreditor";

        public static String DocTitle_SaveEmployeeCreditor = "بابت ثبت حقوق پرسنل";

        public static String DocType_SaveEmployeeMaliat = "SaveEmployeeMaliat";

        public static String DocTitle_SaveEmployeeMaliat = "بابت ثبت ماليات بر درآمد پرسنل";

        public static String DocType_SaveEmployeeInsurance = "SaveEmployeeInsurance";
        
        public static String DocTitle_SaveEmployeeInsurance = "بابت ثبت بيمه پرسنل";

        public static String DocType_SaveSchoolInsurance = "SaveSchoolInsurance";

        public static String DocTitle_SaveSchoolInsurance = "بابت ثبت بيمه پرسنل سهم مدرسه";

        public static String DocType_SaveEmployeePayment = "SaveEmployeePayment";

        public static String DocTitle_SaveEmployeePayment = "بابت پرداخت موردي";

        public static String DocType_SaveEmployeeSpecificPayment = "SaveEmployeeSpecificPayment";

        public static String DocTitle_SaveEmployeeSpecificPayment = "بابت پرداخت ويژه";

        public static String DocType_SaveEmployeeVam = "SaveEmployeeVam";

        public static String DocTitle_SaveEmployeeVam = "بابت پرداخت وام";

        public static String DocType_SaveEmployeeVamGhest = "SaveEmployeeVamGhest";

        public static String DocTitle_SaveEmployeeVamGhest = "بابت پرداخت قسط";

        public static String DocType_SaveEmployeeInsurancePayment = "SaveEmployeeInsurancePayment";

        public static String DocTitle_SaveEmployeeInsurancePayment = "بابت پرداخت بيمه پرسنل";

        public static String DocType_SaveEmployeeSalary = "SaveEmployeeSalary";

        public static String DocTitle_SaveEmployeeSalary = "بابت پرداخت حقوق";

    }

}
