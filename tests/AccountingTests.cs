/*
 * UI tests that drive the main window of the registered school (org 4001) against a test database.
 * Each test opens frmMain for a chosen fiscal year and reaches forms through their menu items.
 * Dialogs are answered by TestUtil.OnForm handlers, registered before the action that opens them;
 * the test then checks grids and database rows. Vouchers builds a fiscal year 94 with its own
 * accounts and three documents, so searches, edits, source splits, error checks and backups work
 * on known data. Several tests change shared static state (settings, the printer name, the
 * connection string, cached accounts) and put it back, since other test classes use the same
 * database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static SchoolAccounting.Tests.Database;

namespace SchoolAccounting.Tests
{
    public class AccountingTests
    {
        /// <summary>
        /// The main window with the registered school, its menu item clicked; returns the form it opened in its dock panel.
        /// </summary>
        static T OpenFromMenu<T>(frmMain main, string key) where T : DockContent
        {
            // Flattens the second menu level; Single fails unless exactly one item has the given
            // name.
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Name == key).PerformClick();
            // The newest T among the dock panel's contents is the form that the click just opened.
            return main.Controls.OfType<DockPanel>().Single().Contents.OfType<T>().Last();
        }

        /// <summary>
        /// The default year 30 is the year the other tests use. The two exit settings are cleared
        /// before frmMain is created, so the end of each using block runs with both off.
        /// </summary>
        static frmMain ShowMain(int fiscalYearId = 30)
        {
            Database.School();
            Settings.Default.currentFiscalYearId = fiscalYearId;
            Settings.Default.CheckExitFromSoftware = false;
            Settings.Default.CreateBackupAfterExit = false;
            frmMain main = new frmMain();
            main.Show();
            return main;
        }

        /// <summary>
        /// Closes the next message box, keeping its text.
        /// </summary>
        static Func<string> CloseMessage()
        {
            // The handler is registered now and fires when the box appears. The returned function
            // gives the text after the action, or null if no box was shown.
            string text = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(f => { text = f.Controls.OfType<TextBox>().Single().Text; f.Close(); });
            return () => text;
        }

        /// <summary>
        /// An account of the school; flags: AccountType, IsBankAccount, AccountBase, IsPermanent, IsCost, IsRevenue, IsRecieve.
        /// </summary>
        static void AddAccount(long id, long parentId, string title, string flags)
        {
            // Deleting first lets the insert be repeated across runs. The account's Code equals
            // its id, and flags is inserted verbatim as the last seven columns, in the order named
            // above.
            Sql("DELETE FROM Account WHERE ID=" + id);
            Sql("INSERT INTO Account (ID, parentId, orgId, Code, title, maxDebtor, maxCreditor, Properties, isActive, IsInBalance, " +
                "AccountType, IsBankAccount, AccountBase, IsPermanent, IsCost, IsRevenue, IsRecieve) VALUES (" + id + ", " + parentId +
                ", 4001, " + id + ", N'" + title + "', 0, 0, 0, 1, 1, " + flags + ")");
            // Drops the cached account list, so the next load reads the new row.
            Accounts.accounts = null;
        }

        [Fact]
        public void SettingsAreSavedToTheSettingRowAndReadBackAtStart()
        {
            using (frmMain main = ShowMain())
            {
                AddAccount(94001, 0, "بدهکاران", "0, 0, 0, 1, 0, 0, 0");
                // Rows[0] is read before the save, and its account columns are written back at the
                // end.
                DataRow before = commonFunction.getDB("Setting").GetDataSet().Tables[0].Rows[0];   // put back at the end for the other classes
                frmSetting form = OpenFromMenu<frmSetting>(main, "AccountingSetting");
                TestUtil.Find<SearchBox>(form, "cmbBedehkaran").SelectedValue = 94001;
                TestUtil.Find<TextBox>(form, "DailyBookMaxRow").Text = "25";
                TestUtil.Find<ComboBox>(form, "cmbDocSort").SelectedIndex = 1;
                // Registered before the click because the message box is shown while the click is
                // being handled.
                Func<string> told = CloseMessage();
                TestUtil.Find<Button>(form, "button1").PerformClick();
                Assert.Equal("با موفقيت انجام شد", told());
                DBAccess db = commonFunction.getDB("Setting");
                Assert.Equal(94001, db.GetLong("DebtorsParentAccountId"));
                db.Clear();

                // Set to values other than the saved ones, so the asserts below prove that
                // LoadSetting read them back.
                Accounts.BedehkaranAccountId = 0;
                Variables.DocSortBase = DocSortType.Date;
                frmSetting.LoadSetting();
                Assert.Equal(94001, Accounts.BedehkaranAccountId);
                Assert.Equal(94001, StudentTeacherManagment.STVariables.BedehkaranAccountId);
                // Index 1 of cmbDocSort is stored as DocNo.
                Assert.Equal(DocSortType.DocNo, Variables.DocSortBase);
                Assert.Equal(25, Settings.Default.DailyBookMaxRow);
                Settings.Default.DocSortBase = 1;
                Settings.Default.Save();
                // Builds one SET list of every column ending in AccountId, e.g.
                // DebtorsParentAccountId=<value before the test>, and LoadSetting then reloads
                // those values into the statics.
                Sql("UPDATE Setting SET " + string.Join(", ", before.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName.EndsWith("AccountId"))
                    .Select(c => c.ColumnName + "=" + before[c])));
                frmSetting.LoadSetting();
            }
        }

        [Fact]
        public void SignerSetIsAddedEditedAndDeleted()
        {
            using (frmMain main = ShowMain())
            {
                // Empties the school's signers, so the grid below shows exactly the one set added
                // here.
                Sql("DELETE FROM Signer WHERE orgId=4001");
                frmSigners form = OpenFromMenu<frmSigners>(main, "Signers");
                DataGridView grid = TestUtil.Find<DataGridView>(form, "dgv1");
                // Answers the define dialog that button3 opens.
                TestUtil.OnForm<frmDefineSigners>(f =>
                {
                    f.Name1.Text = "علي احمدي";
                    f.Post1.Text = "مدير";
                    f.Name2.Text = "رضا کريمي";
                    f.Post2.Text = "حسابدار";
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                TestUtil.Find<Button>(form, "button3").PerformClick();
                Assert.Equal(1, grid.Rows.Count);
                // A signer cell shows the name with the post in brackets.
                Assert.Equal("علي احمدي[مدير]", grid.Rows[0].Cells["Signer1"].Value);

                // The edit dialog must open with the stored second signer before it is cleared.
                TestUtil.OnForm<frmDefineSigners>(f =>
                {
                    Assert.Equal("رضا کريمي", f.Name2.Text);
                    f.Name2.Text = "";
                    f.Post2.Text = "";
                    f.Name3.Text = "مريم صالحي";
                    f.Post3.Text = "معاون";
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                ClickCell(grid, "btnEdit", 0);
                DBAccess db = commonFunction.getDB("Signer");
                db.SetCondition("orgId=4001");
                // A cleared name is stored as an empty string.
                Assert.Equal("", db.GetString("Name2"));
                Assert.Equal("مريم صالحي", db.GetString("Name3"));
                db.Clear();
                Assert.Equal("مريم صالحي[معاون]", grid.Rows[0].Cells["Signer3"].Value);

                // The delete confirmation has several buttons, and only the visible one labelled
                // yes is pressed.
                TestUtil.OnForm<FarsiMSGBoxForm>(ask => ask.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick());
                ClickCell(grid, "btnDelete", 0);
                Assert.Equal(0, grid.Rows.Count);
                db = commonFunction.getDB("Signer");
                db.SetCondition("orgId=4001");
                Assert.Equal(0, db.GetCount());
                db.Clear();
            }
        }

        /// <summary>
        /// The school in fiscal year 94 of these tests only (the year before year 30, so that the start picks
        /// year 30 as the one holding today), so no voucher of other test
        /// classes enters the searches and error checks here; the chart and three vouchers made anew:
        /// 9401 (a month ago) bank 5000 debit from two sources 3000 and 2000; 9402 (today) office cost 1000;
        /// 9403 (today) teaching cost 4000, an account funded from the two sources.
        /// </summary>
        static void Vouchers()
        {
            Database.School();
            DBAccess db = commonFunction.getDB("FiscalYear");
            db.SetCondition("ID=30");
            long start = db.GetLong("StartDate"), end = db.GetLong("EndDate");
            db.Clear();
            Sql("DELETE FROM FiscalYear WHERE ID=94");
            // Dates are stored as longs, so subtracting 10000 moves both ends back one year; for
            // example, a start of 14050101 becomes 14040101.
            Sql("INSERT INTO FiscalYear (ID, Title, StartDate, EndDate) VALUES (94, N'آزمون', " + (start - 10000) + ", " + (end - 10000) + ")");
            FiscalYears.loadFiscalYears();
            Sql("DELETE FROM OrgFiscalYear WHERE fiscalYearId=94");
            // The school's OrgFiscalYear row for 94 is deleted first, so createFiscalYearForOrg
            // makes it anew.
            FiscalYears.createFiscalYearForOrg(4001, 94);
            // Needed here as well as in ShowMain, because the split test opens frmCreateDoc
            // without a main window.
            Settings.Default.currentFiscalYearId = 94;

            AddAccount(94010, 0, "دارايي ها", "0, 0, 0, 1, 0, 0, 0");
            AddAccount(94011, 94010, "بانک ملي", "0, 0, 0, 1, 0, 0, 0");
            AddAccount(94020, 0, "هزينه ها", "0, 0, 0, 0, 1, 0, 0");
            AddAccount(94021, 94020, "هزينه اداري", "0, 0, 0, 0, 1, 0, 0");
            AddAccount(94030, 94020, "هزينه آموزشي", "0, 0, 0, 0, 1, 0, 0");
            // The three source accounts are the only ones with AccountBase set, the third flag.
            AddAccount(94039, 0, "منابع", "0, 0, 1, 1, 0, 0, 0");
            AddAccount(94040, 94039, "کمک دولت", "0, 0, 1, 1, 0, 0, 0");
            AddAccount(94041, 94039, "کمک اوليا", "0, 0, 1, 1, 0, 0, 0");
            // Links the teaching cost account to both sources, so its rows must be split over
            // them.
            Sql("DELETE FROM AccountSource WHERE AccountID=94030");
            Sql("INSERT INTO AccountSource (AccountID, SourceAccountID) VALUES (94030, 94040)");
            Sql("INSERT INTO AccountSource (AccountID, SourceAccountID) VALUES (94030, 94041)");
            // Deletes children before parents: row sources, then rows, then documents of year 94.
            Sql("DELETE FROM DocRowSources WHERE docRowId IN (SELECT docRowId FROM docRows WHERE docId IN (SELECT docId FROM docs WHERE fiscalYearId=94))");
            Sql("DELETE FROM docRows WHERE docId IN (SELECT docId FROM docs WHERE fiscalYearId=94)");
            Sql("DELETE FROM docs WHERE fiscalYearId=94");
            long today = DateTimeManager.GetNowDateLong();
            // 9401 debits the bank 5000 and credits 3000 and 2000 to the two sources, which gives
            // their remains of 3000 and 2000.
            AddDoc(94100, 9401, DateTimeManager.subtractInteger(today, 30), "دريافت کمکها", 94011, 5000, 94040, 3000, 94041, 2000);
            AddDoc(94101, 9402, today, "خريد لوازم التحرير", 94021, 1000, 94011, 1000);
            AddDoc(94102, 9403, today, "هزينه کلاس", 94030, 4000, 94011, 4000);
        }

        /// <summary>
        /// A voucher of year 94: the first account is debited, the others credited with the amounts given.
        /// </summary>
        static void AddDoc(long docId, int docNo, long date, string title, params long[] rows)
        {
            // Both header sums take rows[1], the debited amount, so a header is balanced only when
            // the credits add up to it.
            Sql("INSERT INTO docs (docId, docNo, orgId, fiscalYearId, issueDate, title, debtorSum, creditorSum) VALUES (" +
                docId + ", " + docNo + ", 4001, 94, " + date + ", N'" + title + "', " + rows[1] + ", " + rows[1] + ")");
            // Row ids are docId * 10 + index, so 94101 has rows 941010 and 941011; i == 0 puts the
            // amount in the debit column, every other pair in credit, and rowOrder counts from 1.
            for (int i = 0; i < rows.Length; i += 2)
                Sql("INSERT INTO docRows (docRowId, docId, accountId, debtor, creditor, rowOrder, IsCheque) VALUES (" + (docId * 10 + i / 2) +
                    ", " + docId + ", " + rows[i] + ", " + (i == 0 ? rows[i + 1] : 0) + ", " + (i == 0 ? 0 : rows[i + 1]) + ", " + (i / 2 + 1) + ", 0)");
        }

        static long[] GridDocIds(DataGridView grid)
        {
            // Keeps only the ids of this class's year-94 documents, so rows of other tests do not
            // change the asserts.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt64(r.Cells["docId"].Value)).Where(id => id >= 94100 && id < 94200).ToArray();
        }

        [Fact]
        public void VouchersAreFoundByDateAndAccountAndOneIsPrinted()
        {
            Vouchers();
            PrintSetting.InstallPath = TestUtil.TempFolder();
            PrintFontClass.LoadFonts();
            string printer = vars.PRINTER_NAME;
            vars.PRINTER_NAME = "cups-pdf";
            Variables.HAS_ERROR = false;
            try
            {
                using (frmMain main = ShowMain(94))
                {
                    evlara.forms.frmSearchDoc form = OpenFromMenu<evlara.forms.frmSearchDoc>(main, "AcountingDocsList");
                    DataGridView grid = TestUtil.Find<DataGridView>(form, "dataGridView1");
                    Assert.Equal(new long[] { 94100, 94101, 94102 }, GridDocIds(grid));
                    // Limiting the search to the last seven days drops 9401, dated 30 days ago.
                    form.checkBox1.Checked = true;   // last seven days
                    form.selectAccount(94010);
                    form.selectMiddleAccount(94011);
                    // Both of today's documents use the bank account 94011.
                    Assert.Equal(new long[] { 94101, 94102 }, GridDocIds(grid));
                    form.selectAccount(94020);
                    form.selectMiddleAccount(94021);
                    // Only 9402 uses the office cost account 94021.
                    Assert.Equal(new long[] { 94101 }, GridDocIds(grid));

                    int pages = -1;
                    // Records the page count of the print window that the detail click opens, then
                    // closes it.
                    TestUtil.OnForm<frmPrintDocument>(f => { pages = f.PageCount; f.Close(); });
                    ClickCell(grid, "detail", 0);
                    Assert.Equal(1, pages);
                    // The printed file is written under PrintedFiles/1 in the install path set
                    // above.
                    Assert.Single(Directory.GetFiles(Path.Combine(PrintSetting.InstallPath, "PrintedFiles", "1")));
                    Assert.True(FiscalYears.isFiscalYearUpdated(4001, 94));   // books rebuilt before printing
                    DBAccess db = commonFunction.getDB("docRowsTemp");
                    db.SetCondition("docId=94101");
                    // docRowsTemp holds the two rows of 94101 after the rebuild.
                    Assert.Equal(2, db.GetCount());
                    db.Clear();
                }
            }
            finally
            {
                vars.PRINTER_NAME = printer;   // a printer not installed here makes the print code of other classes throw
            }
        }

        [Fact]
        public void VoucherIsEditedFromTheListAndSaved()
        {
            Vouchers();
            using (frmMain main = ShowMain(94))
            {
                evlara.forms.frmSearchDoc form = OpenFromMenu<evlara.forms.frmSearchDoc>(main, "AcountingDocsList");
                DataGridView grid = TestUtil.Find<DataGridView>(form, "dataGridView1");
                int row = Array.IndexOf(GridDocIds(grid), 94101L);
                TestUtil.OnForm<evlara.forms.frmCreateDoc>(f =>
                {
                    TestUtil.Find<TextBox>(f, "txtTitle").Text = "خريد کاغذ";
                    DataGridView rows = TestUtil.Find<DataGridView>(f, "dgvRows");
                    // Lowering the debit and the credit to 800 keeps the document balanced, so the
                    // save goes through.
                    rows.Rows[0].Cells["debtor"].Value = "800";
                    rows.Rows[1].Cells["creditor"].Value = "800";
                    TestUtil.Find<Button>(f, "btnSave").PerformClick();
                });
                // A right mouse-down on column 2 of the row selects it; the private
                // mnuEditProperty item is then clicked, and that opens frmCreateDoc, which the
                // handler above answers.
                typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(2, row, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                ((ToolStripMenuItem)typeof(evlara.forms.frmSearchDoc).GetField("mnuEditProperty", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(form)).PerformClick();

                Assert.Equal("خريد کاغذ", grid.Rows[row].Cells["docTitle"].Value);
                docClass doc = new DocManager().getDoc(94101);
                Assert.Equal(800, doc.debtorSum);
                Assert.Equal(800, doc.creditorSum);
                Assert.Equal(new decimal[] { 800, 0 }, doc.docRows.Select(r => r.debtor).ToArray());
                // The row ids are unchanged because getRows reuses each row's docRowClass from its
                // Tag.
                Assert.Equal(new long[] { 941010, 941011 }, doc.docRows.Select(r => r.docRowId).ToArray());
                // After an edit the year no longer counts as updated, unlike after the rebuild
                // seen in the print test.
                Assert.False(FiscalYears.isFiscalYearUpdated(4001, 94));
            }
        }

        [Fact]
        public void CostIsSplitOverItsSourcesAndASplitOverASourceRemainIsRefused()
        {
            Vouchers();
            string refused = null;
            TestUtil.OnForm<evlara.forms.frmCreateDoc>(f =>
            {
                // frmSetAccountSource is opened while frmCreateDoc saves, so this handler is
                // registered inside the outer one.
                TestUtil.OnForm<evlara.forms.frmSetAccountSource>(split =>
                {
                    DataGridView rows = TestUtil.Find<DataGridView>(split, "dgv1");
                    Assert.Equal("3,000", rows.Rows[0].Cells["sourceRemain"].Value);
                    Assert.Equal("2,000", rows.Rows[1].Cells["sourceRemain"].Value);
                    // 4000 from the first source exceeds its 3000 remain, so the split is refused
                    // with a message.
                    rows.Rows[0].Cells["amount"].Value = "4000";
                    Func<string> told = CloseMessage();
                    TestUtil.Find<Button>(split, "button2").PerformClick();
                    refused = told();
                    // 2500 + 1500 = 4000 matches the row amount and fits within both remains.
                    rows.Rows[0].Cells["amount"].Value = "2500";
                    rows.Rows[1].Cells["amount"].Value = "1500";
                    TestUtil.Find<Button>(split, "button2").PerformClick();
                });
                TestUtil.Find<Button>(f, "btnSave").PerformClick();
            });
            // Opened directly for 94102, which works because Vouchers set the current year to 94.
            evlara.forms.frmCreateDoc edit = new evlara.forms.frmCreateDoc(94102);
            edit.ShowDialog();

            Assert.StartsWith("مبلغ برداشتي از ميزان اعتبار بيشتر مي باشد", refused);
            Assert.Equal(vars.NEXT_STATE, edit.winState);
            docRowAccountSourceClass[] sources = new DocManager().getDoc(94102).docRows[0].docRowAccountSources;
            Assert.Equal(new long[] { 94040, 94041 }, sources.Select(s => s.AccountId).ToArray());
            Assert.Equal(new decimal[] { 2500, 1500 }, sources.Select(s => s.amount).ToArray());
            // 3000 credited to the source minus the 2500 taken leaves 500.
            Assert.Equal(500, new DocManager().getRemainOfAccountSource(4001, 94, 94040, null));
        }

        [Fact]
        public void UnbalancedVoucherIsReported()
        {
            Vouchers();
            AddDoc(94103, 9404, DateTimeManager.GetNowDateLong(), "سند ناتراز", 94021, 700, 94040, 700);
            // Lowering one credit to 600 makes 9404 debit 700 against credit 600.
            Sql("UPDATE docRows SET creditor=600 WHERE docRowId=941031");
            Sql("UPDATE docs SET creditorSum=600 WHERE docId=94103");
            // two cheque rows of a bank whose two cheques total their credit: no error
            AddDoc(94105, 9405, DateTimeManager.GetNowDateLong(), "واريز", 94011, 500, 94040, 500);
            // The bank is credited 250 on each of two cheque rows, matched by two cheques of 250,
            // and the asserts below expect no error for this document.
            AddDoc(94104, 9406, DateTimeManager.GetNowDateLong(), "دو چک", 94021, 500, 94011, 250, 94011, 250);
            Sql("UPDATE docRows SET IsCheque=1 WHERE docId=94104");
            Sql("DELETE FROM BankAccount WHERE AccountId=94011");
            Sql("INSERT INTO BankAccount (AccountId, bankName) VALUES (94011, N'ملي')");
            Sql("INSERT INTO Cheques (chequeId, orgId, docId, serialNo, amount, issueDate) VALUES (94104, 4001, 94104, 800001, 250, 0)");
            Sql("INSERT INTO Cheques (chequeId, orgId, docId, serialNo, amount, issueDate) VALUES (94105, 4001, 94104, 800002, 250, 0)");
            using (frmMain main = ShowMain(94))
            {
                string[] shown = null;
                TestUtil.OnForm<evlara.forms.frmCheckErrors>(f =>
                {
                    shown = TestUtil.Find<DataGridView>(f, "dgvErrors").Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["docNo"].Value + ":" + r.Cells["msg"].Value).ToArray();
                    f.Close();
                });
                main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                    .Single(i => i.Name == "AcountingDocsError").PerformClick();
                // Only the unbalanced 9404 is listed.
                Assert.Equal(new[] { "9404:در اين سند مجموع بدهکار و بستانکار با هم برابر نمي باشند" }, shown);
                Assert.True(Variables.HAS_ERROR);
            }
            // Removes the extra documents and cheques so they do not show up in other tests.
            Sql("DELETE FROM docRows WHERE docId IN (94103, 94104, 94105)");
            Sql("DELETE FROM docs WHERE docId IN (94103, 94104, 94105)");
            Sql("DELETE FROM Cheques WHERE docId=94104");
            Variables.HAS_ERROR = false;
        }

        [Fact]
        public void FullBackupIsRestoredIntoAnEmptiedCatalogAndAFileNotABackupIsRefused()
        {
            Database.Connect();
            // a catalog of its own: the restore replaces rows that other test classes rely on
            string shared = SQLDB.SQL_SERVER_CONNECTION, catalog = ConnectionSetting.SQLServerDatabaseName;
            // Points the connection string at a separate Backup catalog; the NotEqual check
            // confirms that the replacement matched, so nothing below touches the shared catalog.
            SQLDB.SQL_SERVER_CONNECTION = shared.Replace("Initial Catalog=" + catalog + ";", "Initial Catalog=" + catalog + "Backup;");
            Assert.NotEqual(shared, SQLDB.SQL_SERVER_CONNECTION);
            // The cached accounts came from the shared catalog, so they are dropped.
            Accounts.accounts = null;
            try
            {
                Vouchers();
                Sql("DELETE FROM Signer WHERE ID=94001");
                Sql("INSERT INTO Signer (ID, orgId, StartDate, Name1, Post1) VALUES (94001, 4001, 14050101, N'علي احمدي', N'مدير')");
                Settings.Default.BackupPath = TestUtil.TempFolder();
                using (frmMain main = ShowMain(94))
                {
                    Assert.Equal(94, Settings.Default.currentFiscalYearId);
                    // Answers yes to the backup question; CloseMessage, registered there, closes
                    // the box that follows.
                    TestUtil.OnForm<FarsiMSGBoxForm>(ask =>
                    {
                        ask.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick();
                        CloseMessage();
                    });
                    main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                        .Single(i => i.Name == "CreateBackup").PerformClick();
                    // Single holds because the backup folder is a fresh temp folder.
                    string backup = Directory.GetFiles(Settings.Default.BackupPath).Single();

                    // Empties the tables, children first, so the restore has to bring every row
                    // back.
                    foreach (string table in new[] { "DocRowSources", "docRows", "docs", "AccountSource", "Account", "Signer", "OrgFiscalYear" })
                        Sql("DELETE FROM " + table);
                    TestUtil.OnForm<FarsiMSGBoxForm>(ask =>
                    {
                        ask.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick();
                        CloseMessage();
                    });
                    main.RestoreBackup(backup);
                    docClass doc = new DocManager().getDoc(94102);
                    Assert.Equal("هزينه کلاس", doc.title);
                    Assert.Equal(new long[] { 94030, 94011 }, doc.docRows.Select(r => r.accountId).ToArray());
                    Assert.Equal("بانک ملي", Accounts.getAccountById(4001, 94011).title);
                    DBAccess db = commonFunction.getDB("Signer");
                    db.SetCondition("ID=94001");
                    Assert.Equal("علي احمدي", db.GetString("Name1"));
                    db.Clear();
                    Assert.True(FiscalYears.existFiscalYear(4001, 94));

                    string notBackup = Path.Combine(Settings.Default.BackupPath, "notes.zip");
                    // A text file with a zip name, which the restore must refuse.
                    File.WriteAllText(notBackup, "not a backup");
                    Func<string> told = CloseMessage();
                    main.RestoreBackup(notBackup);
                    Assert.StartsWith("خطا در خواندن بسته فايل پشتيبان", told());
                    // A refused restore leaves the three restored documents in place.
                    Assert.Equal(3, new DocManager().DocCount(4001, 94));
                }
            }
            finally
            {
                // Put back even when an assert fails, because the other test classes need the
                // shared catalog.
                SQLDB.SQL_SERVER_CONNECTION = shared;
                Accounts.accounts = null;
            }
        }

        /// <summary>
        /// Raises the grid's own CellContentClick as a click on the cell would.
        /// </summary>
        static void ClickCell(DataGridView grid, string column, int row)
        {
            // OnCellContentClick is protected, so reflection is used to raise CellContentClick for
            // the named column and row as a mouse click would.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }
    }
}
