/*
 * Staff helpers of CF. They read an employee together with the hokm in force at a date, create the
 * employee's ledger account, total loan installments, split hokm amounts for the insurance file,
 * and build grids and buttons for forms. Query methods reuse a caller's DBAccess for several
 * queries in a row, so they set the table, condition and ordering before each query and remove
 * them afterwards. The employee read, GetHokm and GetHokmPayments all run on one object. Database
 * values pass through ToLong, which turns anything unparsable into 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// توابع بخش کارکنان: مشخصات کارمند و آخرين حکم او، ارقام حقوق يک ماه، بيمه و اقساط
    /// </summary>
    public partial class CF
    {
        /// <summary>
        /// ساعات حکم هفتگي است؛ حقوق ماه چهار هفته حساب مي شود
        /// </summary>
        public const long WeeksPerMonth = 4;

        public static EmployeeClass GetEmployee(long ID)
        {
            DBAccess db = commonFunction.getDB();
            // KeepConnection is set before the three successive queries of the overload (employee,
            // hokm, hokm payments); Clear runs once they finish.
            db.KeepConnection = true;
            EmployeeClass emp = GetEmployee(db, ID);
            db.Clear();
            return emp;
        }

        /// <summary>
        /// کارمند با آخرين حکم صادر شده او (هر تاريخي که باشد)
        /// </summary>
        public static EmployeeClass GetEmployee(DBAccess db, long ID)
        {
            // 99999999 is larger than any yyyymmdd date, so AfterDate<=@date matches every hokm;
            // for example, 14021230 <= 99999999.
            return GetEmployee(db, ID, 99999999);
        }

        /// <summary>
        /// کارمند با آخرين حکمي که تا تاريخ Date (yyyymmdd) اجرا شده است؛ بدون حکم LastHokm تهي است
        /// </summary>
        public static EmployeeClass GetEmployee(DBAccess db, long ID, long Date)
        {
            db.RemoveOrderBy();
            db.ResetFieldCount();
            db.SetTableName("Employees");
            db.SetCondition("ID=@id");
            // The hokm query below reuses this @id and adds only @date, so nothing that drops
            // parameters may come between the two queries.
            db.AddParameter("id", ID);
            DataSet ds = db.GetDataSet();
            db.RemoveCondition();
            // Returns null when no employee has this ID; callers must check before using the
            // result.
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            DataRow r = ds.Tables[0].Rows[0];
            EmployeeClass emp = new EmployeeClass();
            emp.ID = ID;
            emp.FirstName = r["FirstName"].ToString();
            emp.LastName = r["LastName"].ToString();
            emp.Father = r["Father"].ToString();
            emp.Post = r["Post"].ToString();
            emp.InsuranceNumber = ToLong(r["InsuranceNumber"]);
            emp.IDNumber = ToLong(r["IDNumber"]);
            emp.IssuePosition = r["IssuePosition"].ToString();
            emp.IssueDate = ToLong(r["IssueDate"]);
            // Only the exact text "1" counts as true; any other value, including empty, gives
            // false.
            emp.IsMen = r["IsMen"].ToString().Equals("1");
            emp.Country = r["Country"].ToString();
            emp.EmployeeDate = ToLong(r["EmployeeDate"]);
            emp.BankName = r["BankName"].ToString();
            emp.BankBranch = r["BankBranch"].ToString();
            emp.BankAccountNo = r["BankAccountNo"].ToString();
            emp.DebtorAccountId = ToLong(r["DebtorAccountId"]);
            emp.CreditorAccountId = ToLong(r["CreditorAccountId"]);
            emp.IsActive = r["IsActive"].ToString().Equals("1");

            db.SetTableName("EmployeeHokms");
            db.SetCondition("(EmployeeId=@id)AND(AfterDate<=@date)");
            db.AddParameter("date", Date);
            // Row zero is the latest hokm in effect; on a tie in AfterDate the higher ID wins, so
            // IDs 5 and 8 both dated 14020701 yield 8.
            db.SetOrderBy("AfterDate DESC, ID DESC");
            ds = db.GetDataSet();
            db.RemoveCondition();
            db.RemoveOrderBy();
            if (!commonFunction.isDataSetEmpty(ds))
                emp.LastHokm = GetHokm(db, ds.Tables[0].Rows[0]);
            return emp;
        }

        /// <summary>
        /// حساب معين کارمند با شناسه AccountId زير حساب ParentId؛ کد آن کد بعدي زير حساب پدر است
        /// (اولين فرزند: کد پدر و 00001)
        /// </summary>
        public static void CreateEmployeeAccount(DBAccess db, long AccountId, long ParentId, string Title)
        {
            db.ResetFieldCount();
            db.RemoveOrderBy();
            db.SetTableName("Account");
            db.SetCondition("ID=@parentId");
            db.AddParameter("parentId", ParentId);
            // A missing parent row gives parent code 0.
            long parentCode = db.GetCount() > 0 ? ToLong(db.GetString("Code")) : 0;
            db.SetCondition("parentId=@parentId");
            long code = db.GetProperValue("Code");
            // A value of 1 is treated as the first child, so parent code 1101 becomes
            // "1101"+"00001", which is 110100001; with parent code 0 the text "000001" parses to
            // 1.
            if (code == 1)
                code = Convert.ToInt64(parentCode.ToString() + "00001");
            // The lookup condition is dropped before the field list is built, so the insert
            // carries only the fields added below.
            db.RemoveCondition();
            db.ResetFieldCount();
            db.AddLong("ID", AccountId);
            db.AddLong("parentId", ParentId);
            db.AddLong("orgId", STVariables.CurrentOrgId);
            db.AddLong("Code", code);
            db.AddString("title", Title);
            db.AddBoolean("isActive", true);
            db.AddBoolean("IsPermanent", true);
            // Every other account flag is stored as false.
            foreach (string flag in new string[] { "IsInBalance", "isBankAccount", "IsCost", "IsRevenue", "IsRecieve", "IsSubsidy", "HasMaliat", "CreateMiddleForMojtama" })
                db.AddBoolean(flag, false);
            db.AddInteger("AccountBase", 0);
            db.AddInteger("AccountType", 0);
            db.AddDecimal("maxDebtor", 0);
            db.AddDecimal("maxCreditor", 0);
            db.AddLong("Properties", 0);
            db.Insert();
        }

        /// <summary>
        /// يک سطر EmployeeHokms با اقلام پرداختي آن
        /// </summary>
        public static EmployeeHokmClass GetHokm(DBAccess db, DataRow r)
        {
            EmployeeHokmClass hokm = new EmployeeHokmClass();
            hokm.ID = ToLong(r["ID"]);
            hokm.EmployeeId = ToLong(r["EmployeeId"]);
            // The stored number is cast without a check, so a value outside HokmTypes becomes an
            // unnamed enum value rather than an error.
            hokm.HokmType = (HokmTypes)ToLong(r["HokmType"]);
            hokm.AfterDate = ToLong(r["AfterDate"]);
            hokm.HoursPerWeek = ToLong(r["HoursPerWeek"]);
            hokm.PricePerHour = ToLong(r["PricePerHour"]);
            hokm.InsuranceAmount = ToLong(r["InsuranceAmount"]);
            hokm.InsuranceSchoolAmount = ToLong(r["InsuranceSchoolAmount"]);
            hokm.MaliatAmount = ToLong(r["MaliatAmount"]);
            // This leaves db's condition and SelectSql changed, so callers must reset them before
            // their next query.
            hokm.Payments = GetHokmPayments(db, hokm.ID);
            return hokm;
        }

        /// <summary>
        /// اقلام پرداختي حکم (EmployeeHokmOtherPayments)، شناسه هر قلم شناسه OtherPayment آن است
        /// </summary>
        public static List<HokmItemClass> GetHokmPayments(DBAccess db, long HokmId)
        {
            db.RemoveOrderBy();
            db.RemoveCondition();
            // The LEFT JOIN keeps items whose OtherPayment row is missing; their Title comes back
            // empty.
            db.SelectSql = "SELECT EmployeeHokmOtherPayments.OtherPaymentId AS ID, OtherPayment.Title, EmployeeHokmOtherPayments.Amount "
                + "FROM EmployeeHokmOtherPayments LEFT JOIN OtherPayment ON EmployeeHokmOtherPayments.OtherPaymentId=OtherPayment.ID";
            db.SetCondition("EmployeeHokmId=@hokmId");
            db.ResetFieldCount();
            db.AddParameter("hokmId", HokmId);
            DataSet ds = db.GetDataSet();
            db.RemoveCondition();
            List<HokmItemClass> list = new List<HokmItemClass>();
            // No rows gives an empty list, never null.
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                HokmItemClass item = new HokmItemClass();
                // ID is the OtherPaymentId; CalculateInturanceRelated matches it against
                // OtherPayment.ID to find InsuranceKind.
                item.ID = ToLong(r["ID"]);
                item.Title = r["Title"].ToString();
                item.Amount = ToLong(r["Amount"]);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// آيا حقوق ماه MonthNo سال مالي جاري ثبت شده است (جدول EmployeeSalary)
        /// </summary>
        public static bool IsSalarySet(int MonthNo)
        {
            // Uses its own DBAccess instead of a caller's, and clears it before returning.
            DBAccess db = commonFunction.getDB("EmployeeSalary");
            db.SetCondition("(FiscalYearId=@fiscalYearId)AND(MonthNo=@monthNo)");
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("monthNo", MonthNo);
            bool isSet = db.GetCount() > 0;
            db.Clear();
            return isSet;
        }

        /// <summary>
        /// اقساط وام کارمند که در ماه MonthNo از حقوق کسر مي شوند (GhestPayTypes.KasrAzHoghogh)
        /// </summary>
        public static long GetEmployeeGhestAmount(DBAccess db, int MonthNo, long EmployeeId)
        {
            // Both month bounds are inclusive, and SumOf gives 0 when no installment falls in the
            // range.
            return SumOf(db, "SELECT SUM(VamGhest.Amount) AS Amount FROM VamGhest INNER JOIN Vams ON Vams.ID = VamGhest.VamId"
                + " WHERE (Vams.EmployeeId=@p0)AND(VamGhest.GhestPayType=@p1)"
                + "AND(VamGhest.PayDate>=@p2)AND(VamGhest.PayDate<=@p3)",
                EmployeeId, (int)GhestPayTypes.KasrAzHoghogh, GetMonthStartDate(MonthNo), GetMonthEndDate(MonthNo));
        }

        /// <summary>
        /// ارقام فايل بيمه از آخرين حکم کارمند: حقوق پايه (ساعات هفتگي در نرخ ساعت در چهار هفته) و
        /// اقلام پرداختي حکم به ترتيب ستون InsuranceKind جدول OtherPayment: 1 مشمول بيمه (به حقوق پايه
        /// افزوده مي شود)، 3 اضافه کار، 4 حق بيماري، 5 درمان؛ بقيه مزاياي غير مشمول (FreeSalary)
        /// </summary>
        public static void CalculateInturanceRelated(DataTable OtherPayment, EmployeeClass emp, ref long BaseSalary,
            ref long FreeSalary, ref long Overtime, ref long Morbidity, ref long CurableDisease)
        {
            // All outputs are zeroed first, so both early returns leave zeros rather than the
            // caller's previous values.
            BaseSalary = FreeSalary = Overtime = Morbidity = CurableDisease = 0;
            if (emp.LastHokm == null)
                return;
            // Example: 24 hours a week at 50000 per hour gives 24 * 50000 * 4 = 4800000.
            BaseSalary = emp.LastHokm.HoursPerWeek * emp.LastHokm.PricePerHour * WeeksPerMonth;
            if (emp.LastHokm.Payments == null)
                return;
            foreach (HokmItemClass item in emp.LastHokm.Payments)
            {
                // item.ID is a long, so the filter compares numbers.
                DataRow[] kind = OtherPayment.Select("ID=" + item.ID);
                // A payment with no matching OtherPayment row gets kind 0, and kind 2 is not
                // listed either; both fall to FreeSalary. An item of kind 3 for 200000 adds 200000
                // to Overtime.
                switch (kind.Length > 0 ? (int)ToLong(kind[0]["InsuranceKind"]) : 0)
                {
                    case 1: BaseSalary += item.Amount; break;
                    case 3: Overtime += item.Amount; break;
                    case 4: Morbidity += item.Amount; break;
                    case 5: CurableDisease += item.Amount; break;
                    default: FreeSalary += item.Amount; break;
                }
            }
        }

        /// <summary>
        /// جدول فرم با ستونهاي چيدمان آن در resx فرم (name_DesignTimeLayout.LayoutString)
        /// </summary>
        public static Janus.Windows.GridEX.GridEX NewGrid(System.ComponentModel.ComponentResourceManager resources, string name, int x, int y, int width, int height)
        {
            Janus.Windows.GridEX.GridEX grid = new Janus.Windows.GridEX.GridEX();
            Janus.Windows.GridEX.GridEXLayout layout = new Janus.Windows.GridEX.GridEXLayout();
            // The key is the grid name plus "_DesignTimeLayout.LayoutString";
            // ResourceManager.GetString returns null for a missing key.
            layout.LayoutString = resources.GetString(name + "_DesignTimeLayout.LayoutString");
            grid.DesignTimeLayout = layout;
            grid.Name = name;
            grid.SetBounds(x, y, width, height);
            // Unlike NewButton, the grid is not added to any parent; the caller must place it.
            return grid;
        }

        public static System.Windows.Forms.Button NewButton(System.Windows.Forms.Control parent, string name, string text, int x, int y, EventHandler click)
        {
            System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
            btn.Name = name;
            btn.Text = text;
            // Every button gets the same 80 by 28 size; only the position varies.
            btn.SetBounds(x, y, 80, 28);
            btn.Click += click;
            // The button is already in parent.Controls when returned, so adding it again is
            // unnecessary.
            parent.Controls.Add(btn);
            return btn;
        }

        static long ToLong(object value)
        {
            long result;
            // Anything after the first dot is cut off before parsing, so "12.75" becomes 12 and
            // "-3.5" becomes -3. Null, DBNull (which prints as empty), non-numeric text and values
            // beyond the long range all return 0.
            if (value == null || !long.TryParse(value.ToString().Split('.')[0], out result))
                return 0;
            return result;
        }
    }
}
