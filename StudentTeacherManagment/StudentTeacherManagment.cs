/*
 * Plain data holders with public fields and no methods, for student and employee records and the
 * charges, payments, cheques and monthly figures tied to them. Objects nest: StudentShahrieClass
 * holds StudentOtherShahrieClass entries, EmployeeHokmClass holds HokmItemClass lists,
 * EmployeeClass holds its LastHokm, and EmployeeMaliClass holds per-month EmployeeMonthMaliClass
 * entries. No list or object field is initialized here, so each is null until a caller assigns it.
 */
using System.Collections.Generic;

namespace StudentTeacherManagment
{
    public class StudentClass
    {
        public long ID;
        public string FirstName;
        public string LastName;
        public string Father;
        public long LevelId;
        public int Degree;
        public long FieldId;
        /// <summary>
        /// Both account ids start at -1 rather than the default 0, so code reading a fresh object
        /// sees -1 until an account id is assigned.
        /// </summary>
        public long DebtorAccountId = -1;
        public long CreditorAccountId = -1;
        /// <summary>
        /// New objects start active; IsActive must be cleared explicitly.
        /// </summary>
        public bool IsActive = true;
        /// <summary>
        /// The three term flags start false.
        /// </summary>
        public bool IsInTerm1;
        public bool IsInTerm2;
        public bool IsInTerm3;
    }

    public class StudentShahrieClass
    {
        public long ShahrieForLevel;
        public long ShahrieForFieldUnits;
        public long ShahrieForTerm1;
        public long ShahrieForTerm2;
        public long ShahrieForTerm3;
        public long HiddenAmount;
        public long Paymented;

        /// <summary>
        /// Null on a new object; a caller must create the list before adding to or iterating
        /// Others.
        /// </summary>
        public List<StudentOtherShahrieClass> Others;
    }
    public class StudentOtherShahrieClass
    {
        public long ID;
        public long Amount;
        public long AccountId;
        public long Paymented;
        public string Title;
    }
    public class StudentChequesSumClass
    {
        public long AllAmount;
        public long AllPassed;
    }
    public class StudentRebateClass
    {
        public long ID;
        public long Amount;
        public string Title;
    }
    public class StudentPaymentClass
    {
        public long PayDate;
        public string FishNo;
        public long Amount;
        public long BankAccountId;
        public string Comment;
    }
    public class StudentChequeClass
    {
        public long TakeDate;
        public long ChequeDate;
        public long PassDate;
        public string SerialNo;
        public long Amount;
    }



    public class HokmItemClass
    {
        public long ID;
        public string Title;
        public long Amount;
    }
    public class EmployeeHokmClass
    {
        public long ID;
        public HokmTypes HokmType;
        public long EmployeeId;
        public long AfterDate;
        public long HoursPerWeek;
        public long PricePerHour;
        public long InsuranceAmount;
        public long InsuranceSchoolAmount;
        public long MaliatAmount;
        public long HiddenAmount;

        /// <summary>
        /// Payments and Reduces share the same item type with ID, Title and Amount; both lists
        /// start null.
        /// </summary>
        public List<HokmItemClass> Payments;
        public List<HokmItemClass> Reduces;
    }
    public class EmployeeClass
    {
        public long ID;
        public string FirstName;
        public string LastName;
        public long InsuranceNumber;
        public string Post;
        public string BankName;
        public string BankBranch;
        public string BankAccountNo;

        public long IDNumber;
        public string Father;
        public string IssuePosition;
        public long IssueDate;
        public bool IsMen;
        public bool HasInsurance;
        public bool HasMaliat;
        public string Country;
        public bool IsMaried;
        public int ChildCount;
        public int TakafolCount;
        public long EmployeeDate;
        /// <summary>
        /// Null until a hokm is assigned, so code reading LastHokm fields must check it first.
        /// </summary>
        public EmployeeHokmClass LastHokm;
        /// <summary>
        /// Same -1 starting values as the student account ids.
        /// </summary>
        public long DebtorAccountId = -1;
        public long CreditorAccountId = -1;
        public bool IsActive = true;
        /// <summary>
        /// Every new employee starts with the General type until changed.
        /// </summary>
        public EmployeeTypes EmployeeType = EmployeeTypes.General;
    }
    public class EmployeeOtherReduceClass
    {
     
        public long EmployeeId;
        public long ID;
        public long AccountId;
        public long Amount;
        public string Title;
    /// <summary>
    /// MonthNo here is an int, as in the other per-month classes, while ids and amounts are long.
    /// </summary>
    public int MonthNo;
    }
    public class EmployeeOtherPaymentClass
    {
        public long EmployeeId;
        public long ID;
        public long AccountId;
        public long Amount;
        public string Title;
    public int MonthNo;

    }
    public class EmployeeHoursClass
    {
        public long EmployeeId;
        /// <summary>
        /// Spelled MonthNO here and in EmployeeMonthMaliClass but MonthNo in the other classes, so
        /// code copying month numbers between them must use each class's spelling.
        /// </summary>
        public int MonthNO;
        public long Amount;
        public int Count;
    }
    public class EmployeeMonthPaymentedClass
    {
        public long ID;
        public long EmployeeId;
        public int MonthNo;
        public long PayDate;
        public PaymentTypes PayType;
        public long ChequeSerial;
        public long Amount;
        public long BankAccountId;
        /// <summary>
        /// FishNo starts as a non-null empty string, unlike the other string fields in this file,
        /// which start null.
        /// </summary>
        public string FishNo="";
        public string Comment;
    }
    public class EmployeeMonthMaliClass
    {
        public long EmployeeId;
        public int MonthNO;
        public long Amount;
        public long Maliat;
        public long Insurance;
        public long Reduce;
        public bool IsPaymented;
        public long SetDate;
        public long PayDate;
        public long Payment;
        public long VamPaymented;

        public long GhestAmount ;
        public long GhestPaymented   ;
        /// <summary>
        /// Null until assigned; holds the hour entry for this month.
        /// </summary>
        public EmployeeHoursClass hours;
        public List<EmployeeOtherPaymentClass> OtherPayments;
        public List<EmployeeOtherReduceClass> OtherReduces;
        /// <summary>
        /// The three lists start null and must be created before use.
        /// </summary>
        public List<EmployeeMonthPaymentedClass> Payments;
    }

    /// <summary>
    /// Repeats the amount fields of EmployeeMonthMaliClass (Amount, Maliat, Insurance, Reduce,
    /// Payment, GhestPaymented), adds VamRemain, and keeps the month entries in detail.
    /// </summary>
    public class EmployeeMaliClass
    {
        public long EmployeeId;
        public long Amount;
        public long Maliat;

        public long  Insurance;
        public long Reduce;
        public long Payment;
        public long GhestPaymented;
        public long VamRemain;
        /// <summary>
        /// Null until assigned, like the other lists here.
        /// </summary>
        public List<EmployeeMonthMaliClass> detail;
      
    }

}
