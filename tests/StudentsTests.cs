/*
 * Drives the school accounting program's student forms and fee routines through xUnit tests and
 * checks what they wrote by querying the database afterwards. The constructor puts the account ids
 * into the program's static settings and seeds the accounts, level and field once. Each test then
 * inserts its own rows with raw SQL. It either opens a form through Show or calls the static
 * routines directly. Clicks and edits on the grids are simulated on the DataGridView inside each
 * GridEX, partly through reflection. Any dialog a click will open is answered by a handler
 * registered before the click, through TestUtil.OnForm or PickFile.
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
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using StudentTeacherManagment;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static SchoolAccounting.Tests.Database;
using CF = StudentTeacherManagment.CF;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// Students (012/013) through the program's forms. Student numbers 710xx, accounts 9120xx and
    /// level 83 / field 87 belong to these tests.
    /// </summary>
    public class StudentsTests
    {
        /// <summary>
        /// Account ids that the constructor gives to the program's settings and creates in the
        /// Account table. Tests use them to find which account a voucher row was posted to.
        /// </summary>
        const long Debtors = 912001, Daramad = 912002, Takhfif = 912003, Asnad = 912004, Sandoogh = 912005;

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. The static
        /// settings are assigned every time, because another test class may have changed them.
        /// </summary>
        public StudentsTests()
        {
            Database.School();
            // what Program.Main and frmSetting.LoadSetting set at start
            STVariables.docWorker = new SchoolDocWorker();
            STVariables.BedehkaranAccountId = Debtors;
            STVariables.DaramadShahrieAccountId = Daramad;
            STVariables.TakhfifAccountId = Takhfif;
            STVariables.AsnadDayaftaniAccountId = Asnad;
            STVariables.SandooghAccountId = Sandoogh;
            // The seed rows are inserted only when the debtor account is missing. Running again
            // against the same database therefore adds no duplicate IDs.
            if (Count("Account", "ID=" + Debtors) > 0) return;
            // Parent 0 places these accounts at the top. The first test expects each new student's
            // account to hang under Debtors, with a code that begins with this account's code,
            // 1201.
            AddAccount(Debtors, 0, 1201, "بدهکاران");
            AddAccount(Daramad, 0, 6101, "درآمد شهريه");
            AddAccount(Takhfif, 0, 6201, "تخفيفات");
            AddAccount(Asnad, 0, 1301, "اسناد دريافتني");
            AddAccount(Sandoogh, 0, 1101, "صندوق");
            Sql("INSERT INTO [Level] (ID, [Name]) VALUES (83, 'ابتدايي')");
            Sql("INSERT INTO StudentFields (ID, Title) VALUES (87, 'حسابداري')");
        }

        [Fact]
        public void StudentIsAddedWithItsAccountRenamedAndDeletedUnlessThisYearHasVouchers()
        {
            // AddStudent gives each student level 83 and grade 2. That is why grade 2 is expected
            // for fiscal year 30 below.
            frmStudents form = Show(new frmStudents());
            AddStudent(form, 71001, "علي", "احمدي");
            AddStudent(form, 71002, "رضا", "کريمي");
            long account = Long("SELECT DebtorAccountId FROM Student WHERE ID=71001");
            long first = Long("SELECT Code FROM Account WHERE ID=" + account);
            // The two students were added one after the other, so their debtor accounts get
            // consecutive codes: if the first is 1201x, the second is 1201x+1.
            Assert.Equal(first + 1, Long("SELECT Code FROM Account WHERE ID=(SELECT DebtorAccountId FROM Student WHERE ID=71002)"));
            Assert.StartsWith("1201", first.ToString());
            Assert.Equal(Debtors, Long("SELECT parentId FROM Account WHERE ID=" + account));
            Assert.Equal(2, Long("SELECT Degree FROM StudentFiscalYears WHERE (StudentId=71001)AND(FiscalYearId=30)"));

            GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
            // Changing only the first name also retitles the student's account, to the first name,
            // a space and the last name.
            EditCell(grid, RowOf(grid, 71001), "FirstName", "علي اکبر");
            Assert.Equal("علي اکبر", Text("SELECT FirstName FROM Student WHERE ID=71001"));
            Assert.Equal("علي اکبر احمدي", Text("SELECT title FROM Account WHERE ID=" + account));

            // PickFile must be queued before the click, because the save dialog only appears
            // during the click. The file is read back as UTF-16, with each value quoted and the
            // values separated by tabs.
            string sheet = Path.Combine(TestUtil.TempFolder(), "list.xls");   // the list exported for Excel
            PickFile(sheet);
            TestUtil.Find<Button>(form, "btnExcelExport").PerformClick();
            Assert.Contains("\"علي اکبر\"\t\"احمدي\"", File.ReadAllText(sheet, Encoding.Unicode));

            // A voucher row in fiscal year 30 on the student's debtor account must block the
            // deletion. The message box is read and closed without confirming anything.
            Sql("INSERT INTO docs (docId, orgId, fiscalYearId, DocType) VALUES (9710001, 4001, 30, 'x')");
            Sql("INSERT INTO docRows (docRowId, docId, accountId, debtor, creditor) VALUES (9710001, 9710001, " + account + ", 10, 0)");
            string refused = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(m => { refused = m.Controls.OfType<TextBox>().Single().Text; m.Close(); });
            ClickLink(grid, RowOf(grid, 71001), "btnDelete");
            // Lets the queued message-box handler run before its captured text is checked.
            Application.DoEvents();
            Assert.Contains("نمي توانيد آنرا حذف کنيد", refused);
            Assert.Equal(1, Count("Student", "ID=71001"));

            Sql("DELETE FROM docRows WHERE docRowId=9710001");
            Sql("DELETE FROM docs WHERE docId=9710001");
            // With the voucher gone, the confirmation box is answered with its visible yes button.
            // The student, its account and its grid row must all disappear.
            TestUtil.OnForm<FarsiMSGBoxForm>(m => m.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick());
            ClickLink(grid, RowOf(grid, 71001), "btnDelete");
            Assert.Equal(0, Count("Student", "ID=71001"));
            Assert.Equal(0, Count("Account", "ID=" + account));
            Assert.Equal(-1, RowOf(grid, 71001));

            // This voucher lies in year 29, not the current year 30. The delete then brings up a
            // box whose text differs from the refusal above, and the test only checks that text
            // before closing the form.
            long creditor = Long("SELECT CreditorAccountId FROM Student WHERE ID=71002");   // posted on in an earlier year only
            Sql("INSERT INTO docs (docId, orgId, fiscalYearId, DocType) VALUES (9710002, 4001, 29, 'x')");
            Sql("INSERT INTO docRows (docRowId, docId, accountId, debtor, creditor) VALUES (9710002, 9710002, " + creditor + ", 0, 10)");
            string asked = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(m => { asked = m.Controls.OfType<TextBox>().Single().Text; m.Close(); });
            ClickLink(grid, RowOf(grid, 71002), "btnDelete");
            Application.DoEvents();
            Assert.Contains("فقط از دوره جاري", asked);
            form.Close();
        }

        [Fact]
        public void StudentsAreImportedFromAnExcelFileAndADosCommaFile()
        {
            string xls = Path.Combine(TestUtil.TempFolder(), "students.xls");
            // Builds a legacy .xls workbook in memory with NPOI: a header row and three student
            // rows whose level and grade columns hold 83 and grades 3 to 5.
            IWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            string[][] rows = { new[] { "شماره", "نام", "نام خانوادگي", "نام پدر", "مقطع", "پايه" },
                new[] { "71011", "مريم", "صادقي", "حسن", "83", "3" }, new[] { "71012", "سارا", "نوري", "محمد", "83", "4" },
                new[] { "71014", "زهرا", "اميري", "علي", "83", "5" } };
            for (int i = 0; i < rows.Length; i++)
            {
                IRow row = sheet.CreateRow(i);
                // A cell is created only for a non-empty value, so any blank entry would leave a
                // missing cell rather than an empty string.
                for (int j = 0; j < rows[i].Length; j++) if (rows[i][j] != "") row.CreateCell(j).SetCellValue(rows[i][j]);
            }
            using (FileStream fs = File.Create(xls)) book.Write(fs);
            string dos = Path.Combine(TestUtil.TempFolder(), "students.txt");
            // An ASCII comma-separated file with a header and one student: the second import path
            // reads this file.
            File.WriteAllBytes(dos, Encoding.ASCII.GetBytes("ID,Name,Family,Father\r\n71013,Hasan,Rezaei,Ali\r\n"));

            frmStudents form = Show(new frmStudents());
            PickFile(xls);
            ((ToolStripMenuItem)Field(form, "selectExcelFile")).PerformClick();
            PickFile(dos);
            ((ToolStripMenuItem)Field(form, "SelectRpgFile")).PerformClick();

            Assert.Equal("صادقي", Text("SELECT LastName FROM Student WHERE ID=71011"));
            Assert.Equal(4, Long("SELECT Degree FROM StudentFiscalYears WHERE (StudentId=71012)AND(FiscalYearId=30)"));
            Assert.Equal("مريم صادقي", Text("SELECT title FROM Account WHERE ID=(SELECT DebtorAccountId FROM Student WHERE ID=71011)"));
            // Grade 5 comes from the sheet's final row, so it shows that the import reads to the
            // end of the sheet.
            Assert.Equal(5, Long("SELECT Degree FROM StudentFiscalYears WHERE (StudentId=71014)AND(FiscalYearId=30)"));   // the sheet's last
            Assert.Equal("Ali", Text("SELECT Father FROM Student WHERE ID=71013"));
            // The comma file's student is enrolled in year 30 exactly once, and also appears in
            // the form's grid.
            Assert.Equal(1, Count("StudentFiscalYears", "(StudentId=71013)AND(FiscalYearId=30)"));
            GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
            Assert.True(RowOf(grid, 71013) >= 0);
            form.Close();
        }

        [Fact]
        public void LastYearsStudentsAreEnrolledAgainByTheChosenOption()
        {
            // last year is the year holding the days before year 30 starts: another test class may have made one
            long start = Long("SELECT StartDate FROM FiscalYear WHERE ID=30"), before = DateTimeManager.subtractInteger(start, 10);
            // Text returns null when no fiscal year covers the date ten days before year 30
            // begins.
            string last = Text("SELECT ID FROM FiscalYear WHERE (StartDate<=" + before + ")AND(EndDate>=" + before + ")");
            if (last == null)
                Sql("INSERT INTO FiscalYear (ID, Title, StartDate, EndDate) VALUES (" + (last = "29") + ", 'قبل', " + (start - 10000) + ", " + (start - 10000 + 1128) + ")");
            // Three inactive students without accounts (-1). The first had level 83, grade 2 last
            // year. The second had field 87 with terms 1 and 3. The third has no row for last year
            // and is never ticked.
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71031, 'نيما', 'راد', 'رضا', -1, -1, 0)");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71032, 'مينا', 'راد', 'رضا', -1, -1, 0)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree) VALUES (71031, " + last + ", 83, 2)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, FieldId, IsInTerm1, IsInTerm2, IsInTerm3) VALUES (71032, " + last + ", 87, 1, 0, 1)");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71033, 'سيما', 'راد', 'رضا', -1, -1, 0)");

            frmStudents form = Show(new frmStudents());
            int[] dark = null;
            // Both dialog handlers are queued before the menu click that opens them. The selection
            // list comes first, then the options dialog.
            TestUtil.OnForm<frmSelectStudents>(select =>
            {
                GridEX list = TestUtil.Find<GridEX>(select, "dgv2");
                ClickCell(list, RowOf(list, 71031), "IsChecked");
                ClickCell(list, RowOf(list, 71032), "IsChecked");
                // The tick cells are measured before OK closes the list, while the grid is still
                // drawn.
                dark = new[] { 71031, 71032, 71033 }.Select(id => DarkPixels(list, RowOf(list, id), "IsChecked")).ToArray();
                TestUtil.Find<Button>(select, "btnOK").PerformClick();
            });
            TestUtil.OnForm<frmAddOtherYearStudentOption>(option =>
            {
                option.rdoLevelChange.Checked = true;     // same level, next grade
                option.rdoFieldNotChange.Checked = true;  // same field and terms
                TestUtil.Find<Button>(option, "btnOk").PerformClick();
            });
            ((ToolStripMenuItem)Field(form, "mnuSelectFromInActiveStudents")).PerformClick();

            // The level option moves 71031 from grade 2 to grade 3 at the same level 83.
            Assert.Equal(3, Long("SELECT Degree FROM StudentFiscalYears WHERE (StudentId=71031)AND(FiscalYearId=30)"));
            Assert.Equal(83, Long("SELECT LevelId FROM StudentFiscalYears WHERE (StudentId=71031)AND(FiscalYearId=30)"));
            Assert.Equal("87,1,0,1", Text("SELECT FieldId || ',' || IsInTerm1 || ',' || IsInTerm2 || ',' || IsInTerm3 FROM StudentFiscalYears WHERE (StudentId=71032)AND(FiscalYearId=30)"));
            // Enrolment makes a selected student active again, while the student who was not
            // ticked stays inactive.
            Assert.Equal(1, Long("SELECT IsActive FROM Student WHERE ID=71031"));
            Assert.Equal(0, Long("SELECT IsActive FROM Student WHERE ID=71033"));
            // A ticked cell must hold more dark pixels than the unticked cell of 71033, which
            // shows that the tick is actually drawn.
            Assert.True(dark[0] > dark[2] && dark[1] > dark[2], "ticks drawn: " + string.Join(",", dark));
            form.Close();
        }

        [Fact]
        public void TuitionPerLevelIsRebuiltIntoTheStudentsDebts()
        {
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71041, 'کيان', 'مهر', 'علي', -1, -1, 1)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree) VALUES (71041, 30, 83, 5)");
            // The price of 900 belongs to year 29. The expected debt of 4,500,000 shows that only
            // the current year's price is used.
            Sql("INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount) VALUES (83, 5, 29, 900)");   // an older year's price

            frmLevelShahrie form = Show(new frmLevelShahrie());
            GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
            // The row is found by the texts shown in its level and grade cells, not by its index.
            int row = grid.GetRows().First(r => r.Cells["LevelId"].Text == "83" && r.Cells["Degree"].Text == "5").RowIndex;
            EditCell(grid, row, "Amount", "4500000");
            Assert.Equal(4500000, Long("SELECT Amount FROM LevelShahrie WHERE (LevelId=83)AND(Degree=5)AND(FiscalYearId=30)"));

            // Copies each level and grade price into the enrolled students' year rows. The debt
            // routine then reports the same 4,500,000.
            TestUtil.Find<Button>(form, "btnSetStudentUnits").PerformClick();
            Assert.Equal(4500000, Long("SELECT ShahrieForLevel FROM StudentFiscalYears WHERE (StudentId=71041)AND(FiscalYearId=30)"));
            DBAccess db = commonFunction.getDB();
            Assert.Equal(4500000, CF.GetStudentAllDebtor(db, 71041));
            // Every DBAccess taken from commonFunction.getDB is cleared once it has been read.
            db.Clear();
            Assert.Equal("با موفقيت انجام گرديد", LastMessage());
            form.Close();
        }

        [Fact]
        public void StudentsAreGroupedByFieldAndTerms()
        {
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71051, 'تينا', 'پاک', 'علي', -1, -1, 1)");
            // The student is enrolled for year 30 but has no field or terms. That puts it in the
            // list of students not yet in a group (dgv2).
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId) VALUES (71051, 30)");

            frmStudentGroupSetting form = Show(new frmStudentGroupSetting());
            TestUtil.Find<RadioButton>(form, "rdoField").Checked = true;
            TestUtil.Find<SearchBox>(form, "Fields").SelectedValue = 87;
            TestUtil.Find<CheckBox>(form, "IsInTerm2").Checked = true;
            GridEX free = TestUtil.Find<GridEX>(form, "dgv2");
            // MoveTo makes this student the grid's current row, which btnAddSingle then adds.
            free.MoveTo(free.GetRows().First(r => r.Cells["ID"].Text == "71051"));
            TestUtil.Find<Button>(form, "btnAddSingle").PerformClick();

            // Only term 2 was ticked, so the student gets field 87 with the terms 0,1,0.
            Assert.Equal("87,0,1,0", Text("SELECT FieldId || ',' || IsInTerm1 || ',' || IsInTerm2 || ',' || IsInTerm3 FROM StudentFiscalYears WHERE (StudentId=71051)AND(FiscalYearId=30)"));
            GridEX group = TestUtil.Find<GridEX>(form, "dgv1");
            Assert.Contains(group.GetRows(), r => r.Cells["ID"].Text == "71051");

            TestUtil.Find<CheckBox>(form, "IsInTerm3").Checked = true;   // terms for the whole field
            // After the field-wide button, term 3 is set for the student even though it was not
            // ticked when the student was added.
            TestUtil.Find<Button>(form, "button1").PerformClick();
            Assert.Equal(1, Long("SELECT IsInTerm3 FROM StudentFiscalYears WHERE (StudentId=71051)AND(FiscalYearId=30)"));
            form.Close();
        }

        [Fact]
        public void DebtorListShowsTuitionLessRebatesAndPayments()
        {
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71061, 'آرش', 'نيک', 'علي', -1, -1, 1)");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71062, 'آرين', 'نيک', 'علي', -1, -1, 1)");
            // 71061 owes 1,000,000 less a 100,000 rebate and a 300,000 payment, leaving 600,000.
            // 71062 owes 500,000 and has paid 500,000, leaving nothing.
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree, ShahrieForLevel) VALUES (71061, 30, 83, 1, 1000000)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree, ShahrieForLevel) VALUES (71062, 30, 83, 1, 500000)");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71063, 'آوا', 'نيک', 'علي', -1, -1, 0)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree, ShahrieForLevel) VALUES (71063, 30, 83, 1, 200000)");
            Sql("INSERT INTO StudentRebates (StudentId, RebateId, FiscalYearId, Amount) VALUES (71061, 1, 30, 100000)");
            long start = Long("SELECT StartDate FROM FiscalYear WHERE ID=30");
            // Both payments are dated five days after year 30 starts, so they fall inside the
            // year.
            Sql("INSERT INTO StudentPayments (StudentId, PayDate, Amount, BankAccountId) VALUES (71061, " + (start + 5) + ", 300000, 0)");
            Sql("INSERT INTO StudentPayments (StudentId, PayDate, Amount, BankAccountId) VALUES (71062, " + (start + 5) + ", 500000, 0)");

            frmDebtorStudents form = Show(new frmDebtorStudents());
            GridEX grid = TestUtil.Find<GridEX>(form, "dgv2");
            GridEXRow row = grid.GetRows().Single(r => r.Cells["ID"].Text == "71061");
            Assert.Equal("600000", row.Cells["Remain"].Value.ToString());
            Assert.Equal("100000", row.Cells["Rebate"].Value.ToString());
            // A student with a remaining balance of zero is left out of the list.
            Assert.DoesNotContain(grid.GetRows(), r => r.Cells["ID"].Text == "71062");   // settled
            Assert.Contains(grid.GetRows(), r => r.Cells["ID"].Text == "71063");   // enrolled this year, though inactive
            Assert.Equal(0, Long("SELECT IsActive FROM Student WHERE ID=71063"));   // and left inactive
            form.Close();
        }

        [Fact]
        public void TuitionVoucherIsSavedBalancedAndDeletedAgain()
        {
            // A debtor account under Debtors is created by hand, because SQL inserts bypass the
            // form that would normally create one.
            AddAccount(9120071, Debtors, 120199971, "سينا");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71071, 'سينا', 'مهر', 'علي', 9120071, -1, 1)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree, ShahrieForLevel) VALUES (71071, 30, 83, 1, 2000000)");
            SchoolDocWorker worker = (SchoolDocWorker)STVariables.docWorker;

            // The returned count must be positive. The voucher debits the student's account by the
            // full tuition, credits Daramad, and its debits and credits must sum to the same
            // total.
            Assert.True(worker.CreateStudentsDebtorDocs(14000101) > 0);
            long docId = Long("SELECT docId FROM docs WHERE docId IN (SELECT docId FROM docRows WHERE accountId=9120071)");
            Assert.Equal(2000000, Long("SELECT debtor FROM docRows WHERE (docId=" + docId + ")AND(accountId=9120071)"));
            Assert.Equal(Long("SELECT SUM(debtor) FROM docRows WHERE docId=" + docId), Long("SELECT SUM(creditor) FROM docRows WHERE docId=" + docId));
            Assert.True(Long("SELECT creditor FROM docRows WHERE (docId=" + docId + ")AND(accountId=" + Daramad + ")") > 0);
            Assert.Equal("SaveStudentDebtor", Text("SELECT DocType FROM docs WHERE docId=" + docId));
            worker.CreateStudentsDebtorDocs(14000102);
            // A second run, dated the next day, posts nothing more for this student, since the
            // tuition is already on a voucher.
            Assert.Equal(0, Count("docRows", "(accountId=9120071)AND(docId IN (SELECT docId FROM docs WHERE issueDate=14000102))"));   // nothing new to post

            // Deleting the voucher removes its docs row and every docRow under it.
            worker.DeleteDoc(docId);
            Assert.Equal(0, Count("docs", "docId=" + docId));
            Assert.Equal(0, Count("docRows", "docId=" + docId));
        }

        [Fact]
        public void ReturnedChequeGetsItsVoucherWhichGoesWithTheReturn()
        {
            AddAccount(9120081, Debtors, 120199981, "نگار");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71081, 'نگار', 'مهر', 'علي', 9120081, -1, 1)");
            // The first cheque is taken nine days into year 30. The second is taken the day before
            // the year begins, and only the first is expected in the pick list.
            Sql("INSERT INTO StudentCheques (ID, StudentId, TakeDate, Amount, SerialNo) VALUES (97108, 71081, " + (Long("SELECT StartDate FROM FiscalYear WHERE ID=30") + 9) + ", 750000, '123456')");
            Sql("INSERT INTO StudentCheques (ID, StudentId, TakeDate, Amount, SerialNo) VALUES (97109, 71081, " + (Long("SELECT StartDate FROM FiscalYear WHERE ID=30") - 1) + ", 640000, '654321')");   // taken the year before

            SchoolAccounting.Properties.Settings.Default.CheckExitFromSoftware = false;
            using (SchoolAccounting.frmMain main = new SchoolAccounting.frmMain())
            {
                main.Show();
                frmStudentChequesReturnBack form = TestUtil.OpenFromPickList<frmStudentChequesReturnBack>(main, "StudentChequesReturnBack", "123456",
                    rows => Assert.Equal(new[] { "750,000 ريال" }, rows.Select(r => r.Split('-')[2].Trim()).ToArray()));
                Assert.Equal("نگار", TestUtil.Find<TextBox>(form, "FirstName").Text);
                TestUtil.Find<System.FaDate>(form, "ReturnBackDate").SetDate(14000120);
                TestUtil.Find<Button>(form, "btnOk").PerformClick();
                // NEXT_STATE in winState shows that saving succeeded.
                Assert.Equal(vars.NEXT_STATE, form.winState);
                // docId3 holds the id of the voucher made for the return. It debits the student's
                // account and credits Asnad with the cheque's 750,000.
                long docId = Long("SELECT docId3 FROM StudentCheques WHERE ID=97108");
                Assert.Equal(14000120, Long("SELECT issueDate FROM docs WHERE docId=" + docId));
                Assert.Equal(750000, Long("SELECT debtor FROM docRows WHERE (docId=" + docId + ")AND(accountId=9120081)"));
                Assert.Equal(750000, Long("SELECT creditor FROM docRows WHERE (docId=" + docId + ")AND(accountId=" + Asnad + ")"));

                // the returned cheque is listed again with its return date, and its return is undone
                form = TestUtil.OpenFromPickList<frmStudentChequesReturnBack>(main, "StudentChequesReturnBack", "123456",
                    rows => Assert.EndsWith("پس داده شده " + DateTimeManager.ChangeDate(14000120), rows.Single()));
                // Deleting the return removes its voucher and clears the return date and voucher
                // id. Text gives "" for a NULL cell, whereas it gives null for no row at all.
                TestUtil.Find<Button>(form, "btnDelete").PerformClick();
                Assert.Equal(0, Count("docs", "docId=" + docId));
                Assert.Equal("", Text("SELECT ReturnBackDate FROM StudentCheques WHERE ID=97108"));
                Assert.Equal("", Text("SELECT docId3 FROM StudentCheques WHERE ID=97108"));
            }
        }

        [Fact]
        public void FeeEngineChargesByLevelByFieldUnitsAndAppliesRebates()
        {
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71091, 'امير', 'ياس', 'علي', -1, -1, 1)");
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71092, 'امين', 'ياس', 'علي', -1, -1, 1)");
            Sql("INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount) VALUES (83, 9, 30, 3000000)");
            Sql("INSERT INTO StudentFieldCourses (FieldId, FiscalYearId, CourseTypeId, Term1UnitsCount, Term2UnitsCount, Term3UnitsCount) VALUES (87, 30, 9701, 4, 2, 6)");
            Sql("INSERT INTO CourceTypePrices (CourseTypeId, FiscalYearId, Price) VALUES (9701, 30, 10000)");
            Sql("INSERT INTO StudentFieldShahrie (FieldId, FiscalYearId, Term1Amount, Term2Amount, Term3Amount) VALUES (87, 30, 500, 700, 900)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree) VALUES (71091, 30, 83, 9)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, FieldId, IsInTerm1, IsInTerm2, IsInTerm3) VALUES (71092, 30, 87, 1, 0, 1)");
            DBAccess db = commonFunction.getDB();

            // Level route: grade 9 at level 83 costs 3,000,000 this year, and that becomes the
            // education debt.
            CF.RepairStudentShahrie(db, CF.GetStudent(db, 71091, 30));
            Assert.Equal(3000000, CF.GetStudentEducationDebtor(db, 71091));

            CF.RestoreStudentUnits(87, 71092);   // the field's units for the terms taken: 4 and 6
            // Units must be restored before the field tuition is rebuilt, since the amount is
            // units times the course type's price: (4+6)×10000 = 100,000.
            Assert.True(CF.RestoreShahrieForField(0) > 0);   // 0: every field
            Assert.Equal((4 + 6) * 10000, Long("SELECT ShahrieForFieldUnits FROM StudentFiscalYears WHERE (StudentId=71092)AND(FiscalYearId=30)"));
            CF.RepairStudentShahrie(db, CF.GetStudent(db, 71092, 30));
            // The field route adds the fixed amounts for the terms taken, 500 for term 1 and 900
            // for term 3: 100,000 + 1,400 = 101,400.
            Assert.Equal((4 + 6) * 10000 + 500 + 900, CF.GetStudentEducationDebtor(db, 71092));

            // Rebate rows start at amount 0. RestoreStudentRebates fills them from the year's
            // percent or fixed amount.
            Sql("INSERT INTO StudentRebates (StudentId, RebateId, FiscalYearId, Amount) VALUES (71091, 9711, 30, 0)");
            Sql("INSERT INTO StudentRebates (StudentId, RebateId, FiscalYearId, Amount) VALUES (71092, 9712, 30, 0)");
            Sql("INSERT INTO RebateFiscalYear (RebateId, FiscalYearId, RebatePercent, RebateAmount) VALUES (9711, 30, 15, 0)");
            Sql("INSERT INTO RebateFiscalYear (RebateId, FiscalYearId, RebatePercent, RebateAmount) VALUES (9712, 30, 0, 25000)");
            CF.RestoreStudentRebates(9711);
            CF.RestoreStudentRebates(9712);
            Assert.Equal(450000, CF.GetStudentRebateSum(db, 71091));   // 15% of 3,000,000
            Assert.Equal(25000, CF.GetStudentRebateSum(db, 71092));    // fixed
            db.Clear();
        }

        [Fact]
        public void StudentsTuitionAndRebateAreEditedForTheYear()
        {
            Sql("INSERT INTO Student (ID, FirstName, LastName, Father, DebtorAccountId, CreditorAccountId, IsActive) VALUES (71101, 'ليلا', 'ياس', 'علي', -1, -1, 1)");
            Sql("INSERT INTO StudentFiscalYears (StudentId, FiscalYearId, LevelId, Degree, ShahrieForLevel) VALUES (71101, 30, 83, 1, 1000)");
            Sql("INSERT INTO Rebates (ID, Title) VALUES (9721, 'فرزند دوم')");
            Sql("INSERT INTO RebateFiscalYear (RebateId, FiscalYearId, RebatePercent, RebateAmount) VALUES (9721, 30, 10, 0)");

            // Queued before ShowDialog, since the modal loop would otherwise block until the form
            // is closed by hand.
            TestUtil.OnForm<frmStudentShahrieEdit>(f =>
            {
                f.ShahrieForLevel.Value = 2500000;
                TestUtil.Find<Button>(f, "btnOk").PerformClick();
            });
            // ShowDialog returns once the queued handler has clicked OK. The new tuition of
            // 2,500,000 is then stored for year 30.
            frmStudentShahrieEdit tuition = new frmStudentShahrieEdit(71101);
            tuition.ShowDialog();
            Assert.Equal(vars.NEXT_STATE, tuition.winState);
            Assert.Equal(2500000, Long("SELECT ShahrieForLevel FROM StudentFiscalYears WHERE (StudentId=71101)AND(FiscalYearId=30)"));

            TestUtil.OnForm<frmStudentRebateEdit>(f =>
            {
                DataGridView grid = TestUtil.Find<DataGridView>(f, "dgvRebates");
                foreach (DataGridViewRow r in grid.Rows)
                    if (r.Cells["ID"].Value.ToString() == "9721")
                        r.Cells["IsChecked"].Value = true;
                TestUtil.Find<Button>(f, "btnOk").PerformClick();
            });
            new frmStudentRebateEdit(71101).ShowDialog();
            // The 10% rebate is 250,000, calculated from the edited tuition of 2,500,000, not from
            // the original 1000.
            Assert.Equal(250000, Long("SELECT Amount FROM StudentRebates WHERE (StudentId=71101)AND(RebateId=9721)AND(FiscalYearId=30)"));   // 10% of the tuition
        }

        // ---------------------------------------------------------------- helpers

        static T Show<T>(T content) where T : DockContent
        {
            // A plain window with a full-size DockPanel hosts the content the way the main window
            // would. Closing the content also closes this host, so no windows are left open after
            // a test.
            Form host = new Form();
            DockPanel panel = new DockPanel();
            panel.Dock = DockStyle.Fill;
            panel.DocumentStyle = DocumentStyle.DockingWindow;
            panel.Theme = new VS2005Theme();
            host.Controls.Add(panel);
            host.Size = new System.Drawing.Size(1000, 700);
            host.Show();
            content.Show(panel);
            content.FormClosed += delegate { host.Close(); };
            // Lets the form finish showing and loading before the test touches its controls.
            Application.DoEvents();
            return content;
        }

        void AddStudent(frmStudents form, long id, string first, string last)
        {
            ((DoubleNumberBox)Field(form, "ID")).Value = id;
            TestUtil.Find<TextBox>(form, "FirstName").Text = first;
            TestUtil.Find<TextBox>(form, "LastName").Text = last;
            TestUtil.Find<TextBox>(form, "Father").Text = "محمد";
            TestUtil.Find<RadioButton>(form, "rdoLevel").Checked = true;
            TestUtil.Find<SearchBox>(form, "Levels").SelectedValue = 83;
            TestUtil.Find<NumberBox>(form, "Degree").Value = 2;
            // button1 saves the student. The count check makes a failed save show up here, not in
            // a later assertion.
            TestUtil.Find<Button>(form, "button1").PerformClick();
            Assert.Equal(1, Count("Student", "ID=" + id));
        }

        /// <summary>
        /// Answers the next open-file dialog (Mono's dialog form) with the file
        /// </summary>
        static void PickFile(string file)
        {
            // Runs on each Application.Idle event, including those raised inside the dialog's
            // modal loop. It therefore has to be registered before the click that opens the
            // dialog.
            EventHandler handler = null;
            handler = delegate
            {
                // The dialog is taken as the last visible open form whose type name contains
                // "Dialog" and which has an accept button. Until one exists, the handler just
                // returns and waits for the next idle event.
                Form dialog = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.GetType().FullName.Contains("Dialog") && f.AcceptButton != null);
                if (dialog == null) return;
                // Unsubscribing as soon as a dialog is found means one call answers exactly one
                // dialog.
                Application.Idle -= handler;
                // the second plain ComboBox holds the file name
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Last().Text = file;
                dialog.AcceptButton.PerformClick();
            };
            Application.Idle += handler;
        }

        static object Field(object o, string name)
        {
            // Reads a public or non-public instance field declared on the object's own type. If no
            // such field exists, GetField returns null and this throws.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static DataGridView Inner(GridEX grid)
        {
            // Every grid helper works on the first DataGridView inside the GridEX, not on the
            // GridEX itself.
            return grid.Controls.OfType<DataGridView>().First();
        }

        /// <summary>
        /// The row of the grid's DataGridView (a filter row may stand above the records) whose ID cell shows the id
        /// </summary>
        static int RowOf(GridEX grid, long id)
        {
            DataGridView dgv = Inner(grid);
            for (int i = 0; i < dgv.RowCount; i++)
                if (Convert.ToString(dgv[dgv.Columns["ID"].Index, i].Value) == id.ToString())
                    return i;
            return -1;
        }

        static void EditCell(GridEX grid, int row, string key, string text)
        {
            DataGridView dgv = Inner(grid);
            // The cell is made current before its value is set, as a user's edit would do, and the
            // grid converts the text.
            dgv.CurrentCell = dgv[dgv.Columns[key].Index, row];
            dgv[dgv.Columns[key].Index, row].Value = text;
        }

        /// <summary>
        /// A click on the cell, as the grid's DataGridView raises it: cell click, then content click
        /// </summary>
        static void ClickCell(GridEX grid, int row, string key)
        {
            DataGridView dgv = Inner(grid);
            // Invokes DataGridView's protected handlers by reflection so that both the CellClick
            // and the CellContentClick events fire, in that order.
            foreach (string name in new[] { "OnCellClick", "OnCellContentClick" })
                typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(dgv.Columns[key].Index, row) });
        }

        /// <summary>
        /// The dark pixels drawn in the cell (a tick's stroke)
        /// </summary>
        static int DarkPixels(GridEX grid, int row, string key)
        {
            DataGridView dgv = Inner(grid);
            // With cutOverflow false, this gives the cell's full rectangle. For a cell that is not
            // displayed it is empty, and the count is 0.
            System.Drawing.Rectangle r = dgv.GetCellDisplayRectangle(dgv.Columns[key].Index, row, false);
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(dgv.Width, dgv.Height))
            {
                // The whole grid is drawn into the bitmap, so the cell rectangle's grid
                // coordinates can be used on it directly.
                dgv.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, dgv.Width, dgv.Height));
                int n = 0;
                for (int x = r.Left; x < r.Right; x++)
                    for (int y = r.Top; y < r.Bottom; y++)
                        if (b.GetPixel(x, y).GetBrightness() < 0.3)
                            n++;
                return n;
            }
        }

        static void ClickLink(GridEX grid, int row, string key)
        {
            DataGridView dgv = Inner(grid);
            // Link and button columns react to content clicks, so only that event is raised, after
            // the cell has been made current.
            dgv.CurrentCell = dgv[dgv.Columns[key].Index, row];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(dgv.Columns[key].Index, row) });
        }

        static string LastMessage()
        {
            // Reads the newest open short-message form. Last throws if no such form is open.
            return Application.OpenForms.OfType<Common.frmShowShortMessage>().Last().Message;
        }

        static void AddAccount(long id, long parent, long code, string title)
        {
            // Always creates an active account under organisation 4001 with zero limits and zero
            // type fields. The title is placed between quotes in the SQL.
            Sql("INSERT INTO Account (ID, parentId, orgId, Code, title, maxDebtor, maxCreditor, isActive, AccountBase, AccountType, Properties) VALUES ("
                + id + ", " + parent + ", 4001, " + code + ", '" + title + "', 0, 0, 1, 0, 0, 0)");
        }

        static int Count(string table, string condition)
        {
            // Counts the table's rows that match the SQL condition, then clears the accessor.
            DBAccess db = commonFunction.getDB(table);
            db.SetCondition(condition);
            int n = db.GetCount();
            db.Clear();
            return n;
        }

        static string Text(string sql)
        {
            DBAccess db = commonFunction.getDB();
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();
            db.Clear();
            // Returns the first column of the first row as text, or null when there are no rows. A
            // NULL cell turns into "".
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0].ToString();
        }

        static long Long(string sql)
        {
            // Convert.ToInt64 turns a null string into 0, so a missing row reads as 0, while an
            // empty string from a NULL cell throws.
            return Convert.ToInt64(Text(sql));
        }
    }
}
