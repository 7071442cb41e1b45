/*
 * Drives the staff jobs (employees, insurance lists, tax lists, salary payouts and insurance
 * remittances) through their WinForms forms and checks the rows and vouchers they write. Each test
 * seeds tables with the static Insert helper, opens a form, and presses its buttons. Any dialog
 * the click will open gets a handler from TestUtil.OnForm registered before the click. Results are
 * read back from the grids or with Rows. Most seeded rows use fiscal year id 30. Employees and
 * their accounts are created under the account ids the constructor puts into STVariables and
 * AccountingEngin.Accounts, so AddEmployee relies on the constructor having run.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using StudentTeacherManagment;
using CF = StudentTeacherManagment.CF;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// The staff jobs through their forms, on the registered school of Database.School().
    /// </summary>
    public class StaffTests
    {
        /// <summary>
        /// Dividing a yyyymmdd value by 10000 keeps only the year. AddHokm and the pay dates
        /// rebuild full dates as Year * 10000 + mmdd.
        /// </summary>
        static readonly long Year = DateTimeManager.GetNowDateLong() / 10000;

        /// <summary>
        /// The order matches the assignments in the constructor: index 0 is the debtors parent, 1
        /// the creditors parent, 2 the cash box, and 3 to 7 the salary, insurance and tax accounts.
        /// </summary>
        static long[] accounts;

        /// <summary>
        /// The accounts the staff jobs read from the settings (frmSetting.LoadSetting fills them), made
        /// once a run and set again for each test, since other tests set them too.
        /// </summary>
        public StaffTests()
        {
            Database.School();
            // The creditors parent gets code 3300, and the employee test expects the new creditor
            // account's code to start with 3300.
            if (accounts == null)
                accounts = new[] { AddAccount("بدهکاران", 1300, -1), AddAccount("بستانکاران", 3300, -1), AddAccount("صندوق", 1100, -1),
                    AddAccount("حقوق", 8100, -1), AddAccount("بيمه سهم کارفرما", 8200, -1), AddAccount("بيمه پرداختني", 3400, -1),
                    AddAccount("ماليات", 8300, -1), AddAccount("ماليات پرداختني", 3500, -1) };
            STVariables.BedehkaranAccountId = accounts[0];
            AccountingEngin.Accounts.BestankaranAccountId = accounts[1];
            STVariables.SandooghAccountId = accounts[2];
            STVariables.HoghoghAccountId = accounts[3];
            STVariables.InsuranceAccountId = accounts[4];
            STVariables.InsurancePardakhtaniAccountId = accounts[5];
            STVariables.MaliatAccountId = accounts[6];
            STVariables.MaliatPardakhtaniAccountId = accounts[7];
            STVariables.docWorker = new SchoolDocWorker();
        }

        [Fact]
        public void EmployeeAddedWithItsAccountsEditedAndDeleteRefusedWhileAVoucherUsesIt()
        {
            using (frmEmployees list = new frmEmployees())
            {
                list.Show();
                GridEX grid = TestUtil.Find<GridEX>(list, "dgv2");
                TestUtil.OnForm<frmEmployeeEdit>(f =>
                {
                    TestUtil.Find<TextBox>(f, "FirstName").Text = "مريم";
                    TestUtil.Find<TextBox>(f, "LastName").Text = "احمدي";
                    TestUtil.Find<TextBox>(f, "InsuranceNumber").Text = "1234567";
                    TestUtil.Find<System.FaDate>(f, "IssueDate").SetDate(13650212);
                    TestUtil.Find<System.FaDate>(f, "EmployeeDate").SetDate(13950701);
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                TestUtil.Find<Button>(list, "btnAdd").PerformClick();

                // After btnAdd, the new employee is the grid's current row; its ID is read from
                // there.
                long id = Convert.ToInt64(grid.CurrentRow.Cells["ID"].Value.ToString());
                EmployeeClass emp = CF.GetEmployee(id);
                Assert.Equal("احمدي", emp.LastName);
                Assert.Equal(1234567, emp.InsuranceNumber);
                Assert.Equal(13650212, emp.IssueDate);
                Assert.True(emp.IsActive);
                // Account returns null when no row exists. Here both rows must exist, each under
                // the parent account taken from the settings.
                DataRow debtor = Account(emp.DebtorAccountId), creditor = Account(emp.CreditorAccountId);
                Assert.Equal(STVariables.BedehkaranAccountId.ToString(), debtor["parentId"].ToString());
                Assert.Equal(AccountingEngin.Accounts.BestankaranAccountId.ToString(), creditor["parentId"].ToString());
                Assert.Equal("مريم احمدي", creditor["title"].ToString());
                Assert.StartsWith("3300", creditor["Code"].ToString());

                TestUtil.OnForm<frmEmployeeEdit>(f =>
                {
                    TestUtil.Find<TextBox>(f, "LastName").Text = "احمدي نژاد";
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                // Saving the edit renames both of the employee's accounts to the new full name.
                ClickLink(grid, "btnEdit");
                Assert.Equal("مريم احمدي نژاد", Account(emp.DebtorAccountId)["title"].ToString());
                Assert.Equal("مريم احمدي نژاد", Account(emp.CreditorAccountId)["title"].ToString());

                // a voucher row on the creditor account refuses the delete
                long docId = Insert("docs", "docId", "fiscalYearId", 30L, "title", "سند آزمايشي");
                // The voucher row references the creditor account. While its voucher exists, the
                // delete is expected to be refused with a message.
                Insert("docRows", "docRowId", "docId", docId, "accountId", emp.CreditorAccountId);
                string refused = null;
                // The handler captures the message text and closes the box, so the test continues
                // after the refused delete.
                TestUtil.OnForm<FarsiMSGBoxForm>(m => { refused = m.Controls.OfType<TextBox>().Single().Text; m.Close(); });
                ClickLink(grid, "btnDelete");
                Assert.Contains("نمي توانيد", refused);
                Assert.NotNull(CF.GetEmployee(id));

                // a row left over from a deleted voucher does not
                Delete("docs", "docId=" + docId);
                // This time the confirmation is answered yes. The employee and both its accounts
                // must then be gone, even though a docRows row still names the creditor account.
                TestUtil.OnForm<FarsiMSGBoxForm>(m => TestUtil.Find<Button>(m, "btnYes").PerformClick());
                ClickLink(grid, "btnDelete");
                Assert.Null(CF.GetEmployee(id));
                Assert.Null(Account(emp.DebtorAccountId));
                Assert.Null(Account(emp.CreditorAccountId));
                // Removes the orphaned voucher row so later tests don't see it.
                Delete("docRows", "docId=" + docId);
            }
        }

        [Fact]
        public void InsuranceListIsFilledFromTheLastHokmsAndWrittenToTheTwoDiskFiles()
        {
            // Org 4001 is the orgId that AddAccount writes. Its KargahId, 7788, is expected
            // zero-padded to ten digits as the first field of each worker line.
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=4001");
            db.AddString("Title", "دبيرستان نمونه");
            db.AddString("KargahId", "7788");
            db.AddString("Address", "تهران");
            db.AddString("Karfarma", "رضا کريمي");
            db.Update();
            db.Clear();
            // The payment of kind 3 is expected in the overtime field, and the one of kind 1 is
            // expected to be added to the base salary.
            long overtime = Insert("OtherPayment", "ID", "Title", "اضافه کار", "InsuranceKind", 3);
            long insurable = Insert("OtherPayment", "ID", "Title", "حق مسکن", "InsuranceKind", 1);
            long ali = AddEmployee("علي", "کريمي");
            long sara = AddEmployee("سارا", "نوري");
            // For month 5, each employee's hokm of latest date on or before the month is used. For
            // Ali that is the month-1 hokm; his month-7 hokm and its 999 payment are ignored. For
            // Sara it is the hokm of the 15th of month 5, not her month-2 one.
            AddHokm(ali, Year * 10000 + 101, 10, 50000, 400000, 900000, 0);
            long hokm = AddHokm(ali, Year * 10000 + 701, 12, 60000, 500000, 1100000, 0);   // after the month: not read
            AddHokm(sara, Year * 10000 + 201, 20, 40000, 300000, 700000, 0);
            long saraHokm = AddHokm(sara, Year * 10000 + 515, 20, 45000, 350000, 750000, 0);
            Insert("EmployeeHokmOtherPayments", null, "EmployeeHokmId", saraHokm, "OtherPaymentId", overtime, "Amount", 200000L);
            Insert("EmployeeHokmOtherPayments", null, "EmployeeHokmId", saraHokm, "OtherPaymentId", insurable, "Amount", 100000L);
            Insert("EmployeeHokmOtherPayments", null, "EmployeeHokmId", hokm, "OtherPaymentId", overtime, "Amount", 999L);

            string folder = TestUtil.TempFolder();
            using (frmEmployeeInsurance form = new frmEmployeeInsurance())
            {
                form.Show();
                form.cmbMonth.SelectedIndex = 4;   // Mordad, month 5
                // Fills the grid from the hokms: Amount comes from InsuranceAmount and
                // SchoolAmount from InsuranceSchoolAmount. Ali's row is expected first.
                TestUtil.Find<Button>(form, "btnRestorInsurance").PerformClick();
                GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
                GridEXRow[] rows = grid.GetRows().Where(r => new[] { ali, sara }.Contains(Convert.ToInt64(r.Cells["EmployeeId"].Value))).ToArray();
                Assert.Equal(new[] { "400000", "350000" }, rows.Select(r => r.Cells["Amount"].Value.ToString()).ToArray());
                Assert.Equal(new[] { "900000", "750000" }, rows.Select(r => r.Cells["SchoolAmount"].Value.ToString()).ToArray());
                // Rows of employees added by other tests are deleted one by one, each deletion
                // confirmed, so the written files hold exactly the two lines checked below.
                foreach (GridEXRow other in grid.GetRows().Except(rows).ToArray())
                {
                    grid.MoveTo(other);
                    TestUtil.OnForm<FarsiMSGBoxForm>(m => TestUtil.Find<Button>(m, "btnYes").PerformClick());
                    ClickLink(grid, "btnDelete");
                }

                // The private folder dialog is read by reflection and given the temp folder, so
                // btnCreateFile writes there.
                FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(frmEmployeeInsurance).GetField("fbdSaveFolder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                dialog.SelectedPath = folder;
                foreach (Form message in Application.OpenForms.OfType<Common.frmShowShortMessage>().ToArray())
                    message.Close();
                // The next form opened is answered by its button captioned OK, and the message box
                // after it is closed. Both handlers are registered before btnCreateFile is
                // clicked.
                TestUtil.OnForm<Form>(d => AllControls(d).OfType<Button>().First(x => x.Text == "OK").PerformClick());
                TestUtil.OnForm<FarsiMSGBoxForm>(m => m.Close());
                TestUtil.Find<Button>(form, "btnCreateFile").PerformClick();
            }
            // Files go under Bime, then the last two digits of the year, then the month number. A
            // year ending in 5 gives the folder "05".
            folder = Path.Combine(folder, "Bime", (Year % 100).ToString("00"), "5");
            // Lines are split on the platform newline, and empty entries are dropped, so a
            // trailing newline does not count as a line.
            string[] lines = File.ReadAllText(Path.Combine(folder, "dskwor00.txt"), Encoding.UTF8).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            string[] f1 = lines[0].Split(','), f2 = lines[1].Split(',');
            Assert.Equal("0000007788", f1[0]);
            Assert.Equal(" 5", f1[2]);
            Assert.Equal("کريمي".PadLeft(25), f1[6]);
            Assert.Equal("31", f1[16]);
            // Ali: 10 hours × 50,000 × 4 = 2,000,000.
            Assert.Equal((10 * 50000 * 4).ToString().PadLeft(12), f1[17]);     // base salary of the hokm before the month's end
            // Sara: 20 × 45,000 × 4 = 3,600,000, plus the 100,000 insurable payment, gives
            // 3,700,000.
            Assert.Equal((20 * 45000 * 4 + 100000).ToString().PadLeft(12), f2[17]);
            Assert.Equal("200000".PadLeft(12), f2[19]);                       // overtime
            Assert.Equal("350000".PadLeft(12), f2[22]);                       // the list's amount
            string[] head = File.ReadAllText(Path.Combine(folder, "dskkar00.txt"), Encoding.UTF8).Split(',');
            // The header holds the worker count, the days (31 for each of the two workers, 62 in
            // all) and the summed salaries, 5,700,000.
            Assert.Equal("    2", head[6]);
            Assert.Equal("    62", head[7]);
            Assert.Equal((2000000 + 3700000).ToString().PadLeft(12), head[8]);
            // 1,650,000 is the sum of the two SchoolAmount values, 900,000 + 750,000. The test
            // expects 20% of it (330,000) and 3% of it (49,500).
            Assert.Equal((1650000 * 0.2).ToString().PadLeft(12), head[14]);
            Assert.Equal((1650000 * 0.03).ToString().PadLeft(12), head[15]);
        }

        [Fact]
        public void TaxListIsCopiedFromThePreviousMonth()
        {
            long a = AddEmployee("حسن", "مرادي"), b = AddEmployee("زهرا", "حسيني");
            Insert("EmployeeMaliat", null, "EmployeeId", a, "FiscalYearId", 30, "MonthNo", 7, "Amount", 120000L);
            Insert("EmployeeMaliat", null, "EmployeeId", b, "FiscalYearId", 30, "MonthNo", 7, "Amount", 80000L);
            Insert("EmployeeMaliat", null, "EmployeeId", b, "FiscalYearId", 30, "MonthNo", 8, "Amount", 95000L);
            using (frmEmployeeMaliat form = new frmEmployeeMaliat())
            {
                form.Show();
                // Index 7 selects month 8. Its employees are copied from month 7.
                form.cmbMonth.SelectedIndex = 7;
                TestUtil.Find<Button>(form, "btnAddPreMonthEmployees").PerformClick();
                TestUtil.Find<Button>(form, "btnAddPreMonthEmployees").PerformClick();   // twice: no duplicates
            }
            // Ordering by EmployeeId puts a first, since Insert gave it the smaller key. a gets
            // 120,000 copied from month 7. b already had a month-8 row and keeps its 95,000, not
            // the 80,000 from month 7.
            DataTable month8 = Rows("EmployeeMaliat", "(FiscalYearId=30)AND(MonthNo=8)AND(EmployeeId IN(" + a + "," + b + "))", "EmployeeId");
            Assert.Equal(new[] { "120000", "95000" }, month8.Rows.Cast<DataRow>().Select(r => r["Amount"].ToString()).ToArray());
        }

        [Fact]
        public void SalaryPayoutNetsEachEmployeesMonthAndSavesItsVoucher()
        {
            long a = AddEmployee("کاظم", "رحيمي"), b = AddEmployee("ليلا", "صادقي");
            // Each entry is table, amount column, employee and amount, all for fiscal year 30,
            // month 9. EmployeePayments is the only one of these tables inserted with a generated
            // ID.
            foreach (object[] row in new[] { new object[] { "EmployeeHoursSalary", "HoursSalary", a, 5000000L }, new object[] { "EmployeeHoursSalary", "HoursSalary", b, 300000L },
                new object[] { "EmployeeOtherPayment", "Amount", a, 200000L }, new object[] { "EmployeeOtherReduce", "Amount", a, 100000L },
                new object[] { "EmployeePayments", "Amount", a, 300000L }, new object[] { "EmployeeMaliat", "Amount", a, 150000L },
                new object[] { "EmployeeMaliat", "Amount", b, 400000L } })
            {
                if ((string)row[0] == "EmployeePayments")
                    Insert("EmployeePayments", "ID", "EmployeeId", row[2], "FiscalYearId", 30, "MonthNo", 9, "Amount", row[3]);
                else
                    Insert((string)row[0], null, "EmployeeId", row[2], "FiscalYearId", 30, "MonthNo", 9, (string)row[1], row[3]);
            }
            // Employee a's month-9 insurance share, 250,000, is also deducted from his pay.
            long insurance = Insert("InsurancePaymented", "ID", "FiscalYearId", 30, "MonthNo", 9, "PayDate", Year * 10000 + 930);
            Insert("InsurancePaymentedEmployees", null, "InsurancePaymentedId", insurance, "EmployeeId", a, "Amount", 250000L, "SchoolAmount", 500000L);
            // A loan with one installment of 400,000 to be deducted from salary, dated within
            // month 9.
            long vam = Insert("Vams", "ID", "EmployeeId", a, "Amount", 2000000L, "Karmozd", 0L, "PayDate", Year * 10000 + 801, "PayType", 3);
            Insert("VamGhest", "ID", "VamId", vam, "Amount", 400000L, "GhestPayType", (int)GhestPayTypes.KasrAzHoghogh, "PayDate", Year * 10000 + 915);

            frmEmployeeSalaryPaymentEdit form = new frmEmployeeSalaryPaymentEdit(-1);
            form.Show();
            TestUtil.Find<ComboBox>(form, "cmbMonth").SelectedIndex = 8;
            // Ticks only a and b in the selection dialog, which opens when btnAddPerson is
            // clicked.
            TestUtil.OnForm<frmSelectEmployees>(f =>
            {
                foreach (GridEXRow r in TestUtil.Find<GridEX>(f, "dgv2").GetRows())
                    if (new[] { a, b }.Contains(Convert.ToInt64(r.Cells["ID"].Value)))
                        r.Cells["IsChecked"].Value = true;
                TestUtil.Find<Button>(f, "btnOK").PerformClick();
            });
            TestUtil.Find<Button>(form, "btnAddPerson").PerformClick();
            GridEXRow[] rows = TestUtil.Find<GridEX>(form, "dgv2").GetRows();
            // 5,000,000 + 200,000 - (100,000 + 300,000 + 400,000 + 150,000 + 250,000); b nets below zero
            Assert.Equal(new object[] { a }, rows.Select(r => (object)Convert.ToInt64(r.Cells["EmployeeId"].Value)).ToArray());
            // The deductions total 1,200,000, so a nets 5,200,000 − 1,200,000 = 4,000,000.
            Assert.Equal(4000000L, Convert.ToInt64(rows[0].Cells["Amount"].Value));
            // With payment from the cash box, the header's PayType is saved as 3. The voucher's
            // second row, ordered by rowOrder, is on the cash account with a debtor amount of 0.
            TestUtil.Find<RadioButton>(form, "rdoNaghdiSandoogh").Checked = true;
            TestUtil.Find<Button>(form, "btnOk").PerformClick();
            Assert.Equal(common.vars.NEXT_STATE, form.winState);

            long paymentId = form.EmployeeSalaryPaymentedId;
            DataRow header = Rows("EmployeeSalaryPaymented", "ID=" + paymentId, "ID").Rows[0];
            Assert.Equal("3", header["PayType"].ToString());
            long docId = Convert.ToInt64(header["docId"].ToString());
            DataTable docRows = Rows("docRows", "docId=" + docId, "rowOrder");
            Assert.Equal(new[] { "4000000", "0" }, docRows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["debtor"]).ToString()).ToArray());
            Assert.Equal(STVariables.SandooghAccountId.ToString(), docRows.Rows[1]["accountId"].ToString());
            Assert.Equal(CF.GetEmployee(a).CreditorAccountId.ToString(), docRows.Rows[0]["accountId"].ToString());
            Assert.Equal(EmployeeDocTypes.DocType_SaveEmployeeSalary, Rows("docs", "docId=" + docId, "docId").Rows[0]["DocType"].ToString());

            // reopened from the saved payouts, its amount edited and saved again: the batch keeps one voucher, of the new amount
            string salaryDocs = "DocType='" + EmployeeDocTypes.DocType_SaveEmployeeSalary + "'";
            // The number of salary vouchers before reopening; it must not grow when the payout is
            // saved again.
            int count = Rows("docs", salaryDocs, "docId").Rows.Count;
            // A payout of 1,234,000 in fiscal year 31 is expected not to appear in the pick list
            // that is opened below.
            long otherYear = Insert("EmployeeSalaryPaymented", "ID", "FiscalYearId", 31, "MonthNo", 10, "PayDate", Year * 10000 + 1030);
            Insert("EmployeeSalaryEmployees", null, "EmployeeSalaryPaymentedId", otherYear, "EmployeeId", a, "Amount", 1234000L);
            SchoolAccounting.Properties.Settings.Default.CheckExitFromSoftware = false;
            using (SchoolAccounting.frmMain main = new SchoolAccounting.frmMain())
            {
                main.Show();
                // Opens the EmployeeSalaryPayments list in the main form and picks the entry
                // showing 4,000,000 ريال. The callback checks the other payout is not listed.
                frmEmployeeSalaryPaymentEdit again = TestUtil.OpenFromPickList<frmEmployeeSalaryPaymentEdit>(main, "EmployeeSalaryPayments", "4,000,000 ريال",
                    listed => Assert.DoesNotContain(listed, r => r.Contains("1,234,000")));
                GridEXRow row = TestUtil.Find<GridEX>(again, "dgv2").GetRows().Single();
                row.Cells["Amount"].Value = 3500000L;
                TestUtil.Find<Button>(again, "btnOk").PerformClick();
                // The same count shows the saved voucher was replaced, not added. Its first row
                // now holds 3,500,000.
                Assert.Equal(count, Rows("docs", salaryDocs, "docId").Rows.Count);
                DataRow saved = Rows("EmployeeSalaryPaymented", "ID=" + again.EmployeeSalaryPaymentedId, "ID").Rows[0];
                Assert.Equal("3500000", Rows("EmployeeSalaryEmployees", "EmployeeSalaryPaymentedId=" + saved["ID"], "EmployeeId").Rows[0]["Amount"].ToString());
                Assert.Equal(new[] { "3500000", "0" }, Rows("docRows", "docId=" + saved["docId"], "rowOrder").Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["debtor"]).ToString()).ToArray());
            }
        }

        [Fact]
        public void InsuranceRemittanceIsSavedWithItsVoucher()
        {
            long a = AddEmployee("ناصر", "باقري");
            long insurance = Insert("InsurancePaymented", "ID", "FiscalYearId", 30, "MonthNo", 10, "PayDate", Year * 10000 + 1030);
            // 210,000 + 490,000 gives the 700,000 that ShowVarizSetting(10) is expected to show as
            // the month-10 amount.
            Insert("InsurancePaymentedEmployees", null, "InsurancePaymentedId", insurance, "EmployeeId", a, "Amount", 210000L, "SchoolAmount", 490000L);
            long bank = AddAccount("بانک ملي", 1150, -1);
            // Listing the account in BankAccount makes it selectable in the BankAccountId box.
            Insert("BankAccount", null, "AccountId", bank);
            using (frmInsuranceVariz form = new frmInsuranceVariz())
            {
                form.Show();
                form.ShowVarizSetting(10);
                Assert.Equal(700000, TestUtil.Find<NumberBox>(form, "Amount").Value);
                TestUtil.Find<SearchBox>(form, "BankAccountId").SelectedValue = bank;
                TestUtil.Find<TextBox>(form, "FishNo").Text = "5544";
                TestUtil.Find<Button>(form, "btnSave").PerformClick();
                // After saving, the amount box is reset to 0.
                Assert.Equal(0, TestUtil.Find<NumberBox>(form, "Amount").Value);
            }
            DataRow variz = Rows("InsuranceVariz", "(FiscalYearId=30)AND(MonthNo=10)", "ID").Rows[0];
            DataTable docRows = Rows("docRows", "docId=" + variz["docId"], "rowOrder");
            Assert.Equal(2, docRows.Rows.Count);
            // Exactly two voucher rows: the bank account is credited and the insurance-payable
            // account is debited 700,000.
            DataRow credit = docRows.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["creditor"]) > 0);
            DataRow debit = docRows.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["debtor"]) > 0);
            Assert.Equal(bank.ToString(), credit["accountId"].ToString());
            Assert.Equal(STVariables.InsurancePardakhtaniAccountId.ToString(), debit["accountId"].ToString());
            Assert.Equal(700000L, Convert.ToInt64(debit["debtor"]));
        }

        /// <summary>
        /// Raises a click on a link cell by calling the DataGridView's protected OnCellContentClick
        /// through reflection. It uses the column named by key and the current row, so a current
        /// cell must be set. It also requires exactly one DataGridView child inside the GridEX.
        /// </summary>
        static void ClickLink(GridEX grid, string key)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { new DataGridViewCellEventArgs(view.Columns[key].Index, view.CurrentCell.RowIndex) });
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            // Depth first: each control is followed by all of its descendants, so buttons nested
            // inside panels are found too.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        static long AddAccount(string title, long code, long parentId)
        {
            // Every account is written with orgId 4001 and zero limits and flags.
            return Insert("Account", "ID", "title", title, "Code", code, "parentId", parentId, "orgId", 4001L,   // and what the chart loader reads
                "maxDebtor", 0L, "maxCreditor", 0L, "Properties", 0L, "AccountBase", 0L, "AccountType", 0L);
        }

        static long AddEmployee(string first, string last)
        {
            // Both accounts hang under the parent ids currently set in the settings, so the
            // constructor must have assigned them first.
            long debtor = AddAccount(first + " " + last, 0, STVariables.BedehkaranAccountId);
            long creditor = AddAccount(first + " " + last, 0, AccountingEngin.Accounts.BestankaranAccountId);
            return Insert("Employees", "ID", "FirstName", first, "LastName", last, "Father", "محمد", "IDNumber", 55L, "IssuePosition", "تهران",
                "IssueDate", 13600101L, "IsMen", 1, "Country", "ايراني", "Post", "معلم", "EmployeeDate", 13900101L, "InsuranceNumber", "8877",
                "DebtorAccountId", debtor, "CreditorAccountId", creditor, "IsActive", 1);
        }

        /// <summary>
        /// Adds an employment hokm. afterDate is a yyyymmdd value from which the hokm applies.
        /// </summary>
        static long AddHokm(long employee, long afterDate, long hours, long price, long insurance, long school, long maliat)
        {
            return Insert("EmployeeHokms", "ID", "EmployeeId", employee, "HokmType", (int)HokmTypes.Employment, "AfterDate", afterDate, "HoursPerWeek", hours,
                "PricePerHour", price, "InsuranceAmount", insurance, "InsuranceSchoolAmount", school, "MaliatAmount", maliat);
        }

        /// <summary>
        /// Inserts a row; with key, its next value (max+1) is the row's key and is returned.
        /// </summary>
        static long Insert(string table, string key, params object[] fields)
        {
            DBAccess db = commonFunction.getDB(table);
            long id = 0;
            if (key != null)
            {
                // With a key, GetProperValue supplies the next key, which is added first.
                id = db.GetProperValue(key);
                db.AddLong(key, id);
            }
            // fields are name/value pairs, so an odd count would index past the end of the array.
            for (int i = 0; i < fields.Length; i += 2)
                db.addObject((string)fields[i], fields[i + 1]);
            db.Insert();
            db.Clear();
            // Returns 0 when no key column was given.
            return id;
        }

        static void Delete(string table, string condition)
        {
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition(condition);
            db.Delete();
            db.Clear();
        }

        static DataTable Rows(string table, string condition, string order)
        {
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition(condition);
            db.SetOrderBy(order);
            // Returns the first table of the result, ordered by the given column(s).
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            return dt;
        }

        static DataRow Account(long id)
        {
            DataTable dt = Rows("Account", "ID=" + id, "ID");
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
    }
}
