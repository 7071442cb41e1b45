/*
 * Tests school registration, basic tables, received vouchers and assets, asset editing and signers
 * against a local web service and the school database. The Office class points the program's
 * service URLs at that service and writes DataPacker-packed DataSets into its data folder. Each
 * test then drives a setup form as a user would and checks the database through Query. Message
 * boxes are answered by NextMessage, whose handler must be registered before the click that raises
 * the box. Some tests reach private form members by reflection, either to set the state a passed
 * check would leave or to call a handler directly.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// The office's web services stand-in (tests/run.sh starts it on WEBSERVICES_PORT with the data
    /// folder WEBSERVICES_DATA): points the program's service URLs at it and puts the office's files.
    /// </summary>
    static class Office
    {
        /// <summary>
        /// Read on every call. It is null when the variable is unset, and then Path.Combine in the
        /// methods below throws.
        /// </summary>
        public static string Data { get { return Environment.GetEnvironmentVariable("WEBSERVICES_DATA"); } }

        public static void Connect(string port = null)
        {
            // An explicit port wins, then WEBSERVICES_PORT, then a fixed default. Passing a port
            // where nothing listens, as one test does, makes the service unreachable.
            port = port ?? Environment.GetEnvironmentVariable("WEBSERVICES_PORT") ?? "14361";
            // Settings.Default is indexed by setting name, so these writes change the service URLs
            // for later calls in this process.
            Settings.Default["SchoolAccounting_obreno_AccountingWebService"] = "http://127.0.0.1:" + port + "/WebServices/AccountingWebService.asmx";
            Settings.Default["SchoolAccounting_obrenoProperty_PropertyWebService"] = "http://127.0.0.1:" + port + "/WebServices/PropertyWebService.asmx";
        }

        /// <summary>The school's folder at the office, with its internet password.</summary>
        public static string School(long orgId, string password)
        {
            // Each school gets a folder named by its org id under the data folder. The password
            // file holds the internet password that the tests then type into the forms.
            string dir = Path.Combine(Data, orgId.ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "password"), password);
            return dir;
        }

        public static void Put(string relative, DataSet ds)
        {
            string file = Path.Combine(Data, relative);
            // Missing folders are created first, for example 4001/docs/30 for a vouchers file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, DataPacker.PackDataSet(ds));
        }

        /// <summary>
        /// Columns added by name alone are string columns, so every row value, numbers included, is
        /// given as text.
        /// </summary>
        public static DataTable Table(string name, params string[] columns)
        {
            DataTable t = new DataTable(name);
            foreach (string c in columns)
                t.Columns.Add(c);
            return t;
        }

        /// <summary>Answers the next message box with the button of that text (or closes it), keeping its text.</summary>
        public static Func<string> NextMessage(string button = null)
        {
            string text = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(f =>
            {
                // CRLF is turned into \n so that expected texts can be written with \n.
                text = f.Controls.Find("textBox1", true)[0].Text.Replace("\r\n", "\n");
                if (button == null) f.Close();
                else f.Controls.OfType<Button>().Single(b => b.Visible && b.Text == button).PerformClick();
            });
            return () => text;
        }
    }

    /// <summary>
    /// Every test calls Database.School first. The office-facing tests then call Office.Connect and
    /// Office.School for org 4001 or for the test's own org id.
    /// </summary>
    public class SchoolSetupTests
    {
        /// <summary>A basic-tables file as the office makes it (CreateFileManager.CreateBasicTables' tables).</summary>
        static DataSet BasicTables(string fiscalYearId, string accountId, string daysToSend)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(Office.Table("FiscalYear", "ID", "Title", "StartDate", "EndDate"));
            ds.Tables["FiscalYear"].Rows.Add(fiscalYearId, "سال مالي " + fiscalYearId, "13000101", "13001229");
            long year = DateTimeManager.GetNowDateLong() / 10000;   // the school's own year, which the search clears and the file brings back
            // If GetNowDateLong gives an eight-digit value whose first four digits are Y, the
            // row's title is Y and its dates run from Y*10000+101 to Y*10000+1229.
            ds.Tables["FiscalYear"].Rows.Add("30", year.ToString(), (year * 10000 + 101).ToString(), (year * 10000 + 1229).ToString());
            ds.Tables.Add(Office.Table("Scale", "ID", "Title"));
            ds.Tables["Scale"].Rows.Add(fiscalYearId, "کيلوگرم");
            ds.Tables.Add(Office.Table("Account", "ID", "parentId", "orgId", "Code", "title", "isActive", "maxDebtor", "maxCreditor", "Properties", "AccountBase", "AccountType"));
            ds.Tables["Account"].Rows.Add(accountId, "0", "4899", accountId, "حساب جداول پايه", "1", "0", "0", "0", "0", "0");
            ds.Tables.Add(Office.Table("AccountSource", "AccountID", "SourceAccountID"));
            ds.Tables.Add(Office.Table("Subsidy", "AccountID", "ScaleID", "Percent"));
            ds.Tables["Subsidy"].Rows.Add(accountId, fiscalYearId, "10");
            ds.Tables.Add(Office.Table("Setting", "tableName", "dataType", "fieldName", "value"));
            ds.Tables["Setting"].Rows.Add("Setting", "int", "MaxDaysToSendData", daysToSend);
            return ds;
        }

        /// <summary>A school certificate (table org, 9 columns; SecurityCode as the office would give).</summary>
        static DataSet Certificate(long orgId, long managerId, string securityCode)
        {
            DataSet ds = new DataSet("OrgCertificate");
            ds.Tables.Add(Office.Table("org", "ID", "Name", "RegionID", "Gender", "LevelID", "SchoolTypeID", "ManagerId", "ManagerName", "SecurityCode"));
            ds.Tables["org"].Rows.Add(orgId.ToString(), "هنرستان آزمايشي", "5801", "1", "2", "1", managerId.ToString(), "مدير آزمايشي", securityCode);
            return ds;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or null when no rows come back, so
        /// tests can assert that a row is absent. The DataSet is read after db.Clear.
        /// </summary>
        static string Query(string sql)
        {
            DBAccess db = commonFunction.getDB();
            db.SelectSql = sql;
            DataSet ds = db.GetDataSet();
            db.Clear();
            return commonFunction.isDataSetEmpty(ds) ? null : ds.Tables[0].Rows[0][0].ToString();
        }

        [Fact]
        public void RegistrationEndsInTheCertificateRefusalAndWritesNoSchool()
        {
            Database.School();
            Office.Connect();
            // The school folder and password let the internet option reach the certificate that
            // Put places under 4801/4801.crt.
            string dir = Office.School(4801, "pass4801");
            Office.Put(Path.Combine("4801", "4801.crt"), Certificate(4801, 777, "123456"));
            Office.Put("SchoolAccountingBasicTables.zip", BasicTables("801", "880001", "45"));

            using (Setting.frmGetOrgCertificate form = new Setting.frmGetOrgCertificate(null))
            {
                form.Show();
                TestUtil.Find<TextBox>(form, "txtOrgCode").Text = "4801";
                TestUtil.Find<TextBox>(form, "txtManagerCode").Text = "777";
                TestUtil.Find<RadioButton>(form, "rdoInternet").Checked = true;
                TestUtil.Find<TextBox>(form, "txtInternetPassword").Text = "pass4801";
                // Registered before the click that fetches and checks the certificate. The refusal
                // leaves btnOk disabled, so none of the writing that OK performs can run.
                Func<string> message = Office.NextMessage();
                TestUtil.Find<Button>(form, "btnSelectCertificate").PerformClick();
                Assert.Equal("مجوز انتخاب شده نامعتبر است\nفايل مجوز دستکاري شده است", message());
                Assert.False(TestUtil.Find<Button>(form, "btnOk").Enabled);
            }
            // No Org row for 4801 shows that nothing was written after the refusal.
            Assert.Null(Query("SELECT ID FROM Org WHERE ID=4801"));
        }

        [Fact]
        public void CertificateIsRefusedWhenTheOfficeCannotConfirmIt()
        {
            Database.School();
            string folder = TestUtil.TempFolder(), certificate = Path.Combine(folder, "4803.crt");
            foreach (string port in new[] { "1", null })   // the service unreachable, then a school it does not know
            {
                Office.Connect(port);
                SendAndRecieveManager man = new SendAndRecieveManager();
                // Whatever this call leaves in errorTitle is written into the certificate as
                // SecurityCode. In both rounds the check below must refuse it.
                man.GetSchoolCertificateFromServer("s4803", "4803", "");
                File.WriteAllBytes(certificate, DataPacker.PackDataSet(Certificate(4803, 779, man.errorTitle)));
                using (Setting.frmGetOrgCertificate form = new Setting.frmGetOrgCertificate(null))
                {
                    form.Show();
                    TestUtil.Find<TextBox>(form, "txtOrgCode").Text = "4803";
                    TestUtil.Find<TextBox>(form, "txtManagerCode").Text = "779";
                    Func<string> message = Office.NextMessage();
                    // CheckCertificateFile is private, so it is invoked by reflection with the
                    // file's path. It returns false and shows the box that NextMessage catches.
                    Assert.False((bool)typeof(Setting.frmGetOrgCertificate).GetMethod("CheckCertificateFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { certificate }));
                    Assert.Equal("مجوز انتخاب شده نامعتبر است\nفايل مجوز دستکاري شده است", message());
                }
            }
            // Neither round adds an Org row for 4803.
            Assert.Null(Query("SELECT ID FROM Org WHERE ID=4803"));
        }

        [Fact]
        public void CertificateStepsBehindTheCheckWriteTheSchoolAndItsBasicTables()
        {
            Database.School();
            string folder = TestUtil.TempFolder();
            string certificate = Path.Combine(folder, "4802.crt"), basicTables = Path.Combine(folder, "SchoolAccountingBasicTables.zip");
            // Both files are written straight into a temp folder, not through the office, because
            // the checks that would fetch them are bypassed below.
            File.WriteAllBytes(certificate, DataPacker.PackDataSet(Certificate(4802, 778, "0")));
            File.WriteAllBytes(basicTables, DataPacker.PackDataSet(BasicTables("802", "880002", "46")));
            try
            {
                using (Setting.frmGetOrgCertificate form = new Setting.frmGetOrgCertificate(null))
                {
                    form.Show();
                    TestUtil.Find<TextBox>(form, "txtOrgCode").Text = "4802";
                    // the state the checks leave when they pass (the office's confirmation can't be had here)
                    typeof(Setting.frmGetOrgCertificate).GetField("CertificateFileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, certificate);
                    typeof(Setting.frmGetOrgCertificate).GetField("BasicTableFileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, basicTables);
                    // btnOk is enabled by hand, as a passing check would leave it. Clicking it
                    // then writes the Org row, the basic tables and currentOrgId.
                    TestUtil.Find<Button>(form, "btnOk").Enabled = true;
                    Func<string> message = Office.NextMessage();
                    TestUtil.Find<Button>(form, "btnOk").PerformClick();
                    Assert.Equal("مجوز آموزشگاه و تنظيمات با موفقيت ثبت گرديدند", message());
                    Assert.Equal(common.vars.NEXT_STATE, form.winState);
                }
                Assert.Equal("هنرستان آزمايشي", Query("SELECT Name FROM Org WHERE ID=4802"));
                Assert.Equal("778", Query("SELECT ManagerId FROM Org WHERE ID=4802"));
                // Registering the certificate also makes 4802 the current org.
                Assert.Equal(4802, Settings.Default.currentOrgId);
                Assert.Equal("سال مالي 802", Query("SELECT Title FROM FiscalYear WHERE ID=802"));
                Assert.Equal("10", Query("SELECT [Percent] FROM Subsidy WHERE AccountID=880002"));
                Assert.Equal("46", Query("SELECT MaxDaysToSendData FROM Setting"));
            }
            finally
            {
                // Set back to 4001 even when an assertion fails, because the other tests work on
                // org 4001 and one of them asserts that it is still current.
                Settings.Default.currentOrgId = 4001;
            }
        }

        [Fact]
        public void BasicTablesFileFromTheOfficeIsSavedIntoItsTables()
        {
            Database.School();
            Office.Connect();
            Office.School(4001, "secret");
            Office.Put("SchoolAccountingBasicTables.zip", BasicTables("803", "880003", "47"));
            DBAccess db = commonFunction.getDB("FiscalYear");
            db.AddInteger("ID", 913);   // a later year that the file does not carry
            db.AddString("Title", "سال مالي 913");
            db.AddLong("StartDate", 15000101);
            db.AddLong("EndDate", 15001229);
            db.Insert();
            db.Clear();
            // Year 914 is linked to the school through OrgFiscalYear, unlike 913, so the save is
            // expected to keep 914 and drop 913.
            Database.Sql("INSERT INTO FiscalYear (ID, Title, StartDate, EndDate) VALUES (914, N'سال مالي 914', 16000101, 16001229)");
            Database.Sql("INSERT INTO OrgFiscalYear (orgId, fiscalYearId, isClosed) VALUES (4001, 914, 0)");   // a year the school has
            using (frmMain main = new frmMain())
            using (Setting.frmGetBasicTables form = new Setting.frmGetBasicTables(main))
            {
                form.Show();
                TestUtil.Find<RadioButton>(form, "rdoInternet").Checked = true;
                TestUtil.Find<TextBox>(form, "txtInternetPassword").Text = "secret";
                Func<string> done = null;
                // The first box is a yes/no question. Its handler registers the handler for the
                // next box before pressing the yes button, because that press leads on to the
                // success message.
                TestUtil.OnForm<FarsiMSGBoxForm>(ask =>
                {
                    done = Office.NextMessage();
                    ask.Controls.OfType<Button>().Single(b => b.Visible && b.Text == "بله").PerformClick();
                });
                // Reads the file over the internet with the password, asks the question, then
                // saves the tables.
                TestUtil.Find<Button>(form, "btnSelectCertificate").PerformClick();
                Assert.Equal("جداول پايه و تنظيمات با موفقيت ثبت گرديدند", done());
                Assert.Equal(common.vars.NEXT_STATE, form.winState);
            }
            Assert.Equal("کيلوگرم", Query("SELECT Title FROM Scale WHERE ID=803"));
            Assert.Equal("حساب جداول پايه", Query("SELECT title FROM Account WHERE ID=880003"));
            Assert.Equal("47", Query("SELECT MaxDaysToSendData FROM Setting"));
            Assert.NotNull(Query("SELECT ID FROM FiscalYear WHERE ID=30"));   // the school's own year, from the file
            Assert.Null(Query("SELECT ID FROM FiscalYear WHERE ID=913"));
            Assert.NotNull(Query("SELECT ID FROM FiscalYear WHERE ID=914"));
            // 914 is removed by hand so that a later run can insert the same fixed IDs again
            // without a key clash.
            Database.Sql("DELETE FROM OrgFiscalYear WHERE fiscalYearId=914");
            Database.Sql("DELETE FROM FiscalYear WHERE ID=914");
            // Importing basic tables leaves the current org unchanged.
            Assert.Equal(4001, Settings.Default.currentOrgId);
        }

        [Fact]
        public void WrongBasicTablesOrCertificateFileIsRefusedWithItsReason()
        {
            string folder = TestUtil.TempFolder();
            string junk = Path.Combine(folder, "SchoolAccountingBasicTables.zip");
            // Text that is not DataPacker output fails when it is unpacked, and errorTitle gives
            // the unpacking reason.
            File.WriteAllText(junk, "not a packed file");
            BasicTablesManager manager = new BasicTablesManager();
            Assert.False(manager.CheckBasicTableFile(junk));
            Assert.StartsWith("خطا در خواندن بسته فايل جداول پايه", manager.errorTitle);
            DataSet noSetting = BasicTables("804", "880004", "1");
            // A packed file without the Setting table unpacks but is still refused, with a
            // different reason in errorTitle.
            noSetting.Tables.Remove("Setting");
            File.WriteAllBytes(junk, DataPacker.PackDataSet(noSetting));
            Assert.False(manager.CheckBasicTableFile(junk));
            Assert.Contains("تنظيمات", manager.errorTitle);
        }

        /// <summary>A vouchers file of the school as the office sends it (BackupManager's internet backup).</summary>
        static DataSet DocsFile(long orgId, int fiscalYearId, int docNo)
        {
            DataSet ds = new DataSet();
            DataTable info = new BackupManager().CreateBackupInfoFile(BackupTypes.Internet, orgId, DateTimeManager.GetNowDateLong(), "اسناد", fiscalYearId);
            info.Rows[0]["IsDelivered"] = "1";
            ds.Tables.Add(info);
            DBAccess db = commonFunction.getDB("BackupTables");
            db.SetCondition("tableName IN ('docs','docRows')");
            db.SetOrderBy("rowOrder");
            // Copy detaches the table from the DataSet that GetDataSet returned, because a
            // DataTable can belong to only one DataSet.
            DataTable tables = db.GetDataSet().Tables[0].Copy();
            db.Clear();
            tables.TableName = "BackupTables";
            ds.Tables.Add(tables);
            ds.Tables.Add(Office.Table("docs", "docId", "docNo", "orgId", "fiscalYearId", "issueDate", "title", "debtorSum", "creditorSum", "SendState"));
            ds.Tables["docs"].Rows.Add("5", docNo.ToString(), orgId.ToString(), fiscalYearId.ToString(), DateTimeManager.GetNowDateLong().ToString(), "سند اداره", "1500", "1500", "0");
            ds.Tables.Add(Office.Table("docRows", "docRowId", "docId", "accountId", "debtor", "creditor", "rowOrder"));
            ds.Tables["docRows"].Rows.Add("7", "5", "1100", "1500", "0", "1");
            ds.Tables["docRows"].Rows.Add("8", "5", "9700", "0", "1500", "2");
            // Each of these is added by name and left without rows.
            foreach (string t in new[] { "Cheques", "DaryaftAzKhazane", "docAttachments", "Products", "SalleRecieves", "SalleRecievesDone", "Salles", "saranes", "VarizBeKhazane", "DocRowDetails", "DocRowPayments", "DocRowSources", "DocRowSubsidy" })
                ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void VouchersFileIsReceivedCheckedRestoredAndMarkedDelivered()
        {
            Database.School();
            Office.Connect();
            Office.School(4001, "secret");
            // The folder's year 30 matches the voucher's fiscal year and the file name carries org
            // 4001.
            Office.Put(Path.Combine("4001", "docs", "30", "SchAccDocs-4001-1.zip"), DocsFile(4001, 30, 8801));
            using (Setting.frmGetDocs form = new Setting.frmGetDocs())
            {
                form.Show();
                TestUtil.Find<RadioButton>(form, "rdoInternet").Checked = true;
                TestUtil.Find<TextBox>(form, "txtInternetPassword").Text = "secret";
                // The search lists the office's files in dgv1, where the file name is read back
                // from the fileAddress column.
                TestUtil.Find<Button>(form, "btnStartInternetSearch").PerformClick();
                DataGridView list = TestUtil.Find<DataGridView>(form, "dgv1");
                Assert.Equal("SchAccDocs-4001-1.zip", list.Rows[0].Cells["fileAddress"].Value);

                string shown = null;
                Func<string> done = null;
                // The check form opens from the file's view button. The handler records the single
                // voucher number it lists and registers the success-message handler before
                // pressing OK.
                TestUtil.OnForm<Setting.frmGetAndCheckDocsFile>(check =>
                {
                    DataGridView docs = TestUtil.Find<DataGridView>(check, "dgvDocs");
                    shown = docs.Rows.Count == 1 ? docs.Rows[0].Cells["docNo"].Value.ToString() : null;
                    done = Office.NextMessage();
                    TestUtil.Find<Button>(check, "btnOk").PerformClick();
                });
                // The cell-click handler is private, so it is invoked with the btnViewFile column
                // of row 0, as a click on that button cell would raise it.
                typeof(Setting.frmGetDocs).GetMethod("dgv1_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(form, new object[] { list, new DataGridViewCellEventArgs(list.Columns["btnViewFile"].Index, 0) });
                Assert.Equal("8801", shown);
                Assert.Equal("اسناد با موفقيت ثبت گرديدند", done());
            }
            // SendState 2 and two docRows show that the voucher was restored. delivered.txt then
            // holds the line with org, year and voucher number.
            Assert.Equal("2", Query("SELECT SendState FROM docs WHERE orgId=4001 AND fiscalYearId=30 AND docNo=8801"));
            Assert.Equal("2", Query("SELECT COUNT(*) FROM docRows WHERE docId IN (SELECT docId FROM docs WHERE docNo=8801)"));
            Assert.Contains("4001 30 8801", File.ReadAllLines(Path.Combine(Office.Data, "delivered.txt")));
        }

        [Fact]
        public void AssetsFileIsReceivedIntoTheSchoolsAssetTables()
        {
            Database.School();
            // ManagerId is set to 555 first because the query below expects the received
            // property's PersonId to be that manager.
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=4001");
            db.AddLong("ManagerId", 555);
            db.Update();
            db.Clear();
            Office.Connect();
            Office.School(4001, "secret");
            DataSet file = new DataSet();
            file.Tables.Add(Office.Table("PropertyInfo", "SystemName", "SchoolId"));
            // The info row carries this program's system name and school 4001.
            file.Tables["PropertyInfo"].Rows.Add(common.vars.systemName, "4001");
            file.Tables.Add(Office.Table("propertys", "ID", "PropertyTypeId", "LableNumber", "TakingTypeId", "TakingDate", "BuyPrice", "IsMasrafi", "AnalyzePrice", "Amount",
                "OtherDescribtion", "Comment", "StateId", "field1", "field1_2", "field2", "field3", "field4", "field5", "field5_2", "field6", "field7", "field8", "clientId"));
            file.Tables["propertys"].Rows.Add("1", "3", "1001", "1", "14020101", "250000", "0", "0", "2", "", "ميز تحرير", "15001", "", "", "", "", "", "", "", "", "", "", "");
            file.Tables.Add(Office.Table("PropertyTransmiterInfo", "PropertyId", "TransmiterId", "LetterDate", "LetterNo", "ReturnDate", "LabelNumber"));
            file.Tables["PropertyTransmiterInfo"].Rows.Add("1", "9", "14020102", "ن-12", "0", "1001");
            file.Tables.Add(Office.Table("estates", "address", "title", "estateFunctionalTypeId", "estateLicenceTypeId", "estatePositionId", "estateLordTypeId",
                "estateLicenceStateId", "bakhshSabti", "bakshAsli", "bakhshFari", "archivePosition", "lordDate", "bulidDate", "arenaArea", "ayanArea", "lordName"));
            file.Tables["estates"].Rows.Add("خيابان اول", "ساختمان اصلي", "1", "1", "1", "1", "1", "2", "3", "4", "", "13900101", "13850101", "600", "400", "آموزش و پرورش");
            file.Tables.Add(Office.Table("waterGrants", "commonNumber", "tariffTypeId", "unitsNo", "pelaksabti", "pipeSizeId", "branchNo", "takingDate", "price", "comment"));
            file.Tables["waterGrants"].Rows.Add("W-1", "1", "1", "12", "1", "3", "13900101", "1000", "");
            foreach (string t in new[] { "electricityGrants", "gasGrants", "phoneGrants", "mobileGrants" })
                file.Tables.Add(t);
            Office.Put(Path.Combine("4001", "properties", "SchoolProperties-4001.zip"), file);

            using (evlara.forms.frmRecieveProperties form = new evlara.forms.frmRecieveProperties())
            {
                form.Show();
                TestUtil.Find<TextBox>(form, "txtInternetPassword").Text = "secret";
                Func<string> done = Office.NextMessage();
                // button2 receives and saves the file, and lblAll then shows the single property
                // received.
                TestUtil.Find<Button>(form, "button2").PerformClick();
                Assert.Equal("اموال دريافتي از پايگاه، با موفقيت در سيستم ثبت گرديد", done());
                Assert.Equal("1", TestUtil.Find<Label>(form, "lblAll").Text);
            }
            Assert.Equal("ميز تحرير", Query("SELECT Comment FROM Propertys WHERE SchoolId=4001"));
            Assert.Equal("555", Query("SELECT PersonId FROM Propertys WHERE SchoolId=4001"));
            Assert.Equal("ن-12", Query("SELECT LetterNo FROM PropertyTransmiterInfo WHERE PropertyId IN (SELECT ID FROM Propertys WHERE SchoolId=4001)"));
            Assert.Equal("ساختمان اصلي", Query("SELECT title FROM estates WHERE SchoolId=4001"));
            Assert.Equal("W-1", Query("SELECT commonNumber FROM waterGrants WHERE SchoolId=4001"));

            file.Tables["waterGrants"].Rows[0]["price"] = "";   // a number left empty: nothing of the file is saved, and nothing is lost
            Office.Put(Path.Combine("4001", "properties", "SchoolProperties-4001.zip"), file);
            using (evlara.forms.frmRecieveProperties form = new evlara.forms.frmRecieveProperties())
            {
                form.Show();
                TestUtil.Find<TextBox>(form, "txtInternetPassword").Text = "secret";
                // The second import shows the failure box. The first import's values are asserted
                // afterwards.
                Func<string> failed = Office.NextMessage();
                TestUtil.Find<Button>(form, "button2").PerformClick();
                Assert.Equal("خطا در ثبت اموال دريافتي در سيستم", failed());
            }
            Assert.Equal("ميز تحرير", Query("SELECT Comment FROM Propertys WHERE SchoolId=4001"));
            Assert.Equal("W-1", Query("SELECT commonNumber FROM waterGrants WHERE SchoolId=4001"));
        }

        [Fact]
        public void AssetRecordEditorInsertsThenUpdatesARow()
        {
            Database.School();
            long id;
            // itemId -1 opens the editor for a new row. After saving, itemId holds the new row's
            // ID, and reopening the editor with that ID edits the row.
            using (frmOtherPropertyEdit form = new frmOtherPropertyEdit("phoneGrants", -1))
            {
                form.Show();
                TestUtil.Find<TextBox>(form, "txtphoneNo").Text = "02112345678";
                TestUtil.Find<TextBox>(form, "txtprice").Text = "90000";
                Func<string> done = Office.NextMessage();
                TestUtil.Find<Button>(form, "button1").PerformClick();
                Assert.Equal("با موفقيت ثبت گرديد", done());
                id = form.itemId;
            }
            Assert.Equal("02112345678", Query("SELECT phoneNo FROM phoneGrants WHERE ID=" + id + " AND SchoolId=4001"));
            using (frmOtherPropertyEdit form = new frmOtherPropertyEdit("phoneGrants", id))
            {
                form.Show();
                Assert.Equal("90000", TestUtil.Find<TextBox>(form, "txtprice").Text);
                // A non-numeric price is refused with a message naming the field. The form stays
                // open, so the value is corrected and saved again.
                TestUtil.Find<TextBox>(form, "txtprice").Text = "95000x";
                Func<string> refused = Office.NextMessage();
                TestUtil.Find<Button>(form, "button1").PerformClick();
                Assert.Equal("price را بصورت عددي وارد کنيد", refused());
                TestUtil.Find<TextBox>(form, "txtprice").Text = "95000";
                TestUtil.Find<Button>(form, "button1").PerformClick();
            }
            Assert.Equal("95000", Query("SELECT price FROM phoneGrants WHERE ID=" + id));
            // A count of 1 shows that the second save updated the row instead of inserting
            // another.
            Assert.Equal("1", Query("SELECT COUNT(*) FROM phoneGrants WHERE SchoolId=4001 AND phoneNo='02112345678'"));

            Database.Sql("INSERT INTO TariffTypes (ID, Title) VALUES (9801, N'تجاري')");
            Database.Sql("UPDATE TableFieldsSetting SET Control='combo2' WHERE [table]='gasGrants' AND Name='tariffTypeId'");   // picked by code or title
            using (frmOtherPropertyEdit form = new frmOtherPropertyEdit("gasGrants", -1))
            {
                form.Show();
                // The search box is named sb plus the field name, and its SelectedValue is what
                // the editor saves.
                TestUtil.Find<SearchBox>(form, "sbtariffTypeId").SelectedValue = 9801;
                Func<string> done = Office.NextMessage();
                TestUtil.Find<Button>(form, "button1").PerformClick();
                Assert.Equal("با موفقيت ثبت گرديد", done());
                id = form.itemId;
            }
            // Control is set back to combo1, so later tests see the field as it was.
            Database.Sql("UPDATE TableFieldsSetting SET Control='combo1' WHERE [table]='gasGrants' AND Name='tariffTypeId'");
            Assert.Equal("9801", Query("SELECT tariffTypeId FROM gasGrants WHERE ID=" + id));
        }

        [Fact]
        public void SignersOfTheSchoolAtADate()
        {
            Database.School();
            DBAccess db = commonFunction.getDB("Signer");
            db.SetCondition("orgId=4001");
            // The existing signers of 4001 are deleted so that only the two sets inserted below
            // count.
            db.Delete();
            foreach (long[] set in new[] { new long[] { 88001, 14000101 }, new long[] { 88002, 14020101 } })
            {
                // The condition and field list are reset on each pass so the same DBAccess inserts
                // a fresh row.
                db.RemoveCondition();
                db.ResetFieldCount();
                db.AddLong("ID", set[0]);
                db.AddLong("orgId", 4001);
                db.AddLong("StartDate", set[1]);
                db.AddString("Name1", "مدير " + set[0]);
                db.AddString("Post1", "مدير");
                db.AddString("Name2", set[0] == 88002 ? "حسابدار" : "");
                db.Insert();
            }
            db.Clear();
            int count = 0;
            // A date before the first StartDate finds no signer set and gives null.
            Assert.Null(new BasicTablesManager().GetSigners(4001, 13991229, ref count));
            // This date lies after the first start and before the second, so only the first set
            // applies and count is 1.
            SignerClass signer = new BasicTablesManager().GetSigners(4001, 14011010, ref count);
            Assert.Equal("مدير 88001", signer.Name1);
            Assert.Equal(1, count);
            // A date after both starts picks the later set and count is 2. Name3 was never set and
            // reads back as an empty string.
            signer = new BasicTablesManager().GetSigners(4001, 14030101, ref count);
            Assert.Equal("حسابدار", signer.Name2);
            Assert.Equal("", signer.Name3);
            Assert.Equal(2, count);
        }
    }
}
