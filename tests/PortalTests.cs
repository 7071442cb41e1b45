/*
 * Sends student and employee bills to the parents' portal through the two send forms and checks
 * what the portal kept. School seeds the rows once per process and on later calls only reactivates
 * them. Upload ticks rows, signs in, sends, and then deactivates the rows in its finally block.
 * AssertKeptBills compares the one new XML file with the program's own bill for each id. The last
 * test expects an error message and no new file when nothing listens at the portal URL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using SchoolAccounting.Properties;
using StudentTeacherManagment;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// The students' and staff bills uploaded to the parents' portal (the portal part of the web-services
    /// stand-in, which keeps each upload in WEBSERVICES_DATA/portal/&lt;school&gt;). Students and employees 14001-14003.
    /// </summary>
    public class PortalTests
    {
        /// <summary>
        /// Static, so it outlives the instances xUnit creates per test: the rows are inserted only
        /// on the first School call in the process.
        /// </summary>
        static bool inserted;

        static void School()
        {
            Database.School();
            // Every call sets the portal URL again, so the unreachable address set by the last
            // test doesn't carry over; the port comes from WEBSERVICES_PORT, else 14361.
            Portal("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEBSERVICES_PORT") ?? "14361") + "/WebServices/PortalWebService.asmx");
            DBAccess db = commonFunction.getDB();
            if (inserted)
            {
                Activate(db, 1);
                db.Clear();
                return;
            }
            inserted = true;
            // The date long divides into a year here and is rebuilt below as year*10000 plus month
            // and day, e.g. +301 for day 1 of month 3.
            long year = DateTimeManager.GetNowDateLong() / 10000;
            for (long id = 14001; id <= 14003; id++)
            {
                Insert(db, "Student", "ID", id, "FirstName", "دانش آموز", "LastName", "شماره " + id, "DebtorAccountId", -1, "CreditorAccountId", -1, "IsActive", 1);
                // Tuition and payment grow with the id: 14003 gets 3 × 1,000,000 = 3,000,000 and
                // pays 3 × 300,000 = 900,000.
                Insert(db, "StudentFiscalYears", "StudentId", id, "FiscalYearId", 30, "ShahrieForLevel", 1000000 * (id - 14000));
                Insert(db, "StudentPayments", "StudentId", id, "PayDate", year * 10000 + 301, "Amount", 300000 * (id - 14000), "BankAccountId", 0, "Comment", "قسط اول");
                Insert(db, "Employees", "ID", id, "FirstName", "کارمند", "LastName", "شماره " + id, "Post", "دبير", "DebtorAccountId", -1, "CreditorAccountId", -1, "IsActive", 1);
                // Month 1 salary is 20,000,000 plus the id, e.g. 20,014,002 for 14002, against a
                // 1,000,000 tax and a 5,000,000 payment in month 2.
                Insert(db, "EmployeeHoursSalary", "EmployeeId", id, "FiscalYearId", 30, "MonthNo", 1, "HoursSalary", 20000000 + id);
                Insert(db, "EmployeeMaliat", "EmployeeId", id, "FiscalYearId", 30, "MonthNo", 1, "Amount", 1000000);
                Insert(db, "EmployeePayments", "ID", id, "EmployeeId", id, "FiscalYearId", 30, "MonthNo", 2, "PayDate", year * 10000 + 215, "PayType", 3, "Amount", 5000000);
            }
            db.Clear();
        }

        /// <summary>
        /// These students and employees are active only while a test of this file runs, so that the
        /// other files' lists and vouchers of all active ones don't see them.
        /// </summary>
        static void Activate(DBAccess db, int active)
        {
            db.ExecuteSQL("UPDATE Student SET IsActive=" + active + " WHERE ID BETWEEN 14001 AND 14003");
            db.ExecuteSQL("UPDATE Employees SET IsActive=" + active + " WHERE ID BETWEEN 14001 AND 14003");
        }

        /// <summary>
        /// Takes the fields as name/value pairs: string values go in with AddString, every other
        /// value is converted to long; an odd count makes fields[i + 1] run past the end.
        /// </summary>
        static void Insert(DBAccess db, string table, params object[] fields)
        {
            db.SetTableName(table);
            db.ResetFieldCount();
            for (int i = 0; i < fields.Length; i += 2)
            {
                if (fields[i + 1] is string) db.AddString((string)fields[i], (string)fields[i + 1]);
                else db.AddLong((string)fields[i], Convert.ToInt64(fields[i + 1]));
            }
            db.Insert();
        }

        static void Portal(string url)
        {
            Settings.Default["StudentTeacherManagment_PortalReference_PortalWebService"] = url;
        }

        static string[] Kept(string kind)
        {
            // A missing folder gives an empty list, so the before snapshot works while the school
            // has no uploads yet.
            string dir = Path.Combine(Office.Data, "portal", "4001");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, kind + "-*.xml") : new string[0];
        }

        /// <summary>
        /// Opens the upload form, ticks the rows of the given ids, signs in to the portal and sends;
        /// returns the short message the form shows.
        /// </summary>
        static string Upload(WeifenLuo.WinFormsUI.Docking.DockContent form, params long[] ids)
        {
            form.Show();
            try
            {
                GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
                foreach (GridEXRow row in grid.GetRows())
                    if (ids.Contains(Convert.ToInt64(row.Cells["ID"].Value)))
                    {
                        row.BeginEdit();
                        row.Cells["IsChecked"].Value = true;
                        row.EndEdit();
                    }
                // Queued before the send click, since the password dialog appears during it; the
                // click's result is then read from the last short-message form open.
                TestUtil.OnForm<frmGetPortalPassword>(f =>
                {
                    TestUtil.Find<TextBox>(f, "txtUsername").Text = "school4001";
                    TestUtil.Find<TextBox>(f, "txtPassword").Text = "portal-pass";
                    TestUtil.Find<Button>(f, "btnOK").PerformClick();
                });
                TestUtil.Find<Button>(form, "btnOK").PerformClick();
                Common.frmShowShortMessage message = Application.OpenForms.OfType<Common.frmShowShortMessage>().Last();
                message.Close();
                return message.Message;
            }
            finally
            {
                // Runs even when a step fails, so the seeded rows are inactive again outside this
                // file's tests.
                form.Close();
                DBAccess db = commonFunction.getDB();
                Activate(db, 0);
                db.Clear();
            }
        }

        /// <summary>
        /// The one new upload of that kind, read back; its rows must be the bills of the ids, in order.
        /// </summary>
        static DataTable AssertKeptBills(string kind, string[] before, Func<DBAccess, long, DataTable> bill, params long[] ids)
        {
            // Single needs exactly one new file of this kind since the snapshot; none or several
            // make it throw.
            string file = Kept(kind).Except(before).Single();
            DataSet kept = new DataSet();
            kept.ReadXml(file);
            DBAccess db = commonFunction.getDB();
            List<string> expected = new List<string>();
            // The expected lines come from the program's own bill query for each id, in the order
            // given, each row's values joined with '|' as the kept rows are.
            foreach (long id in ids)
                foreach (DataRow row in bill(db, id).Rows)
                    expected.Add(string.Join("|", row.ItemArray));
            db.Clear();
            Assert.Equal(expected, kept.Tables["Data"].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList());
            return kept.Tables["Data"];
        }

        [Fact]
        public void BillsOfTheTickedStudentsAreKeptByThePortal()
        {
            School();
            string[] before = Kept("StudentsBill");
            Assert.Equal("با موفقيت ارسال گرديد", Upload(new frmSendStudentsBillToWeb(), 14001, 14003));
            DataTable kept = AssertKeptBills("StudentsBill", before, StudentTeacherManagment.CF.GetStudentBill, 14001, 14003);
            // 14003: tuition 3,000,000, paid 900,000
            DataRow total = kept.Rows.Cast<DataRow>().Last();
            // The total is the kept table's last row; its balance is 3,000,000 − 900,000 =
            // 2,100,000.
            Assert.Equal("14003|0|0|جمع کل : |3000000|900000|2100000|بدهکار", string.Join("|", total.ItemArray));
        }

        [Fact]
        public void BillsOfTheTickedEmployeesAreKeptByThePortal()
        {
            School();
            string[] before = Kept("EmployeesBill");
            Assert.Equal("با موفقيت ارسال گرديد", Upload(new frmSendEmployeesBillToWeb(), 14002, 14003));
            // For 14002 the balance runs down from the 20,014,002 salary: less the 1,000,000 tax
            // is 19,014,002, less the 5,000,000 payment is 14,014,002, and the debits total
            // 6,000,000.
            DataTable kept = AssertKeptBills("EmployeesBill", before, StudentTeacherManagment.CF.GetEmployeeBill, 14002, 14003);
            // 14002: salary of month 1 credited, its tax and a payment in month 2 debited
            Assert.Equal(new[] {
                "14002|1||حقوق و مزاياي ماه فروردين|0|20014002|20014002|بستانکار",
                "14002|2||ماليات ماه فروردين|1000000|0|19014002|بستانکار",
                "14002|3||پرداخت علي الحساب ماه ارديبهشت|5000000|0|14014002|بستانکار",
                "14002|0||جمع کل : |6000000|20014002|14014002|بستانکار" },
                kept.Rows.Cast<DataRow>().Where(r => r["EmployeeId"].ToString() == "14002").Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void UnreachablePortalEndsInTheUploadErrorMessage()
        {
            School();
            // Port 0 lets the system pick a free port; once the listener stops nothing listens
            // there, so the send cannot connect.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Portal("http://127.0.0.1:" + port + "/WebServices/PortalWebService.asmx");
            string[] before = Kept("EmployeesBill");
            string message = Upload(new frmSendEmployeesBillToWeb(), 14001);
            Assert.StartsWith("خطا در ارسال اطلاعات" + Environment.NewLine + "خطا در ارتباط با پايگاه اينترنتي", message);
            // The failed send leaves the portal's files as they were.
            Assert.Equal(before, Kept("EmployeesBill"));
        }
    }
}
