/*
 * Runs the data layer against a real database: writing, reading, updating and deleting rows
 * through `DBAccess`, the SQL text carried in error messages, the events log and its viewer, and
 * lookup controls filled from tables. A `DBAccess` keeps its added fields and its condition
 * between calls, so the tests reset or clear it before building the next statement. Rows are given
 * high or freshly fetched IDs so they can be picked out by condition afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using common;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class DataTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the connection is opened before every
        /// test.
        /// </summary>
        public DataTests()
        {
            Database.Connect();
        }

        /// <summary>
        /// Adds one account row with every column filled, then clears the fields so the next call
        /// starts empty.
        /// </summary>
        static void AddAccount(long id, long code, string title, bool bank)
        {
            DBAccess db = commonFunction.getDB("Account");
            db.AddLong("ID", id);
            db.AddLong("Code", code);
            db.AddString("title", title);
            db.AddLong("parentId", 0);
            db.AddBoolean("isBankAccount", bank);
            foreach (string column in new[] { "maxDebtor", "maxCreditor", "Properties", "AccountBase", "AccountType" })
                db.AddLong(column, 0);   // as the program writes every account: the shared chart loader reads these
            db.Insert();
            db.Clear();
        }

        [Fact]
        public void DataLayerWritesReadsAndDeletesRows()
        {
            DBAccess db = commonFunction.getDB("Scale");
            // The test expects the next free ID here. After three inserts starting at `id`, it
            // must equal `id` plus 3.
            long id = db.GetProperValue("ID");
            foreach (string title in new[] { "\u06a9\u06cc\u0644\u0648\u06af\u0631\u0645", "عدد", "متر" })   // Persian yeh
            {
                // Without this reset, the fields of the previous row would be carried into the
                // next insert.
                db.ResetFieldCount();
                db.AddLong("ID", id++);
                db.AddString("Title", title);
                db.Insert();
            }
            Assert.Equal(id, db.GetProperValue("ID"));

            db.ResetFieldCount();
            // Taking `id` as 13 after the loop, the rows are 10, 11 and 12, so this updates 12,
            // the last row written.
            db.SetCondition("ID=" + (id - 1));
            db.AddString("Title", "متر مربع");
            db.Update();

            // Setting a condition replaces the previous one. Here it covers rows 10 to 12 from the
            // example above.
            db.SetCondition("ID>=" + (id - 3));
            db.SetOrderBy("Title");
            DataSet ds = db.GetDataSet();
            // stored as the code writes text: with Arabic yeh
            Assert.Equal(new[] { "عدد", "متر مربع", "\u06a9\u064a\u0644\u0648\u06af\u0631\u0645" },
                ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["Title"].ToString()).ToArray());
            // The first row by title is the second one inserted, which is `id` minus 2.
            Assert.Equal(id - 2, Convert.ToInt64(ds.Tables[0].Rows[0]["ID"]));
            Assert.Equal("متر مربع", ds.Tables[0].Rows[1]["Title"]);

            // Removing one of the three rows leaves 2 under the condition below.
            db.SetCondition("ID=" + (id - 2));
            db.Delete();
            db.SetCondition("ID>=" + (id - 3));
            Assert.Equal(2, db.GetCount());
            db.Clear();
        }

        [Fact]
        public void BadSqlComesBackWithItsStatement()
        {
            DBAccess db = commonFunction.getDB("Scale");
            // A failing statement must come back with its own SQL text in the message.
            Exception ex = Assert.ThrowsAny<Exception>(() => db.ExecuteSQL("UPDATE NoSuchTable SET x=1"));
            Assert.Contains("UPDATE NoSuchTable SET x=1", ex.Message);
            // The fields stay set after `Insert`, so the second `Insert` below sends the same key
            // again.
            db.AddLong("ID", db.GetProperValue("ID"));
            db.AddString("Title", "x");
            db.Insert();
            ex = Assert.ThrowsAny<Exception>(() => db.Insert());   // the same key again
            Assert.Contains("INSERT INTO Scale", ex.Message);
            db.Clear();
        }

        [Fact]
        public void EventsAreLoggedAndListedInTheViewer()
        {
            // Saved events are expected to carry the current user name from `vars`.
            vars.username = "tester";
            EventsLogManager.SaveEvent(new EventsLogClass("تنظيمات", "ثبت تنظيمات جديد", 41, 42, EventLogOperation.Insert));
            EventsLogClass saved = EventsLogManager.getEvents("(pkId=41)").Single();
            // An event saved with `Insert` is read back as `Create`, and the viewer shows it with
            // the text "ايجاد".
            Assert.Equal(EventLogOperation.Create, saved.operation);
            Assert.Equal("tester", saved.username);
            // When no date is given, the saved event carries today's date.
            Assert.Equal(DateTimeManager.GetNowDateLong(), saved.issueDate);
            EventsLogClass night = new EventsLogClass("تنظيمات", "ثبت پس از نيمه شب", 43, 43, EventLogOperation.Insert);
            // The time is 00:12:05. The viewer is expected to show it with an unpadded hour, as
            // 0:12:05.
            night.issueTime = DateTimeManager.GetTimeLong(new DateTime(2026, 1, 1, 0, 12, 5));
            EventsLogManager.SaveEvent(night);

            using (frmShowEvents viewer = new frmShowEvents())
            {
                // The grid is filled when the viewer is shown, so `Show` must come before the rows
                // are checked.
                viewer.Show();
                DataGridView grid = viewer.Controls.OfType<DataGridView>().Single();
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "ثبت تنظيمات جديد".Equals(r.Cells["title"].Value) && "ايجاد".Equals(r.Cells["operation"].Value));
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "ثبت پس از نيمه شب".Equals(r.Cells["title"].Value) && "0:12:05".Equals(r.Cells["issueTime"].Value));
            }
        }

        [Fact]
        public void LookupsFillFromTheDatabaseAndFindByCodeOrTitle()
        {
            AddAccount(901, 3101, "بانک ملي شعبه مرکزي", true);
            AddAccount(902, 3102, "بانک صادرات", true);
            AddAccount(903, 3103, "صندوق", false);
            SearchFormItems setting = AccountingEngin.Accounts.GetBankAccountSearchSetting();
            // Narrows the bank lookup to the accounts added above. Account 903 is not a bank
            // account, so two items remain.
            setting.baseCondition += "AND(ID>900)";

            Combo.Combo combo = new Combo.Combo();
            combo.FillFromDb(commonFunction.getDB(), setting);
            Assert.Equal(2, combo.Items.Count);
            combo.selectedCode = "3102";
            Assert.Equal(902, combo.selectedValue);

            using (Form host = new Form())
            {
                SearchBox box = new SearchBox();
                host.Controls.Add(box);
                host.Show();
                // Limits the list to at most 10 items.
                box.MaxItemShow = 10;
                box.FillFromDb(commonFunction.getDB(), setting);
                TextBox text = TestUtil.Find<TextBox>(box, "txtTitle");
                // Enter looks up the typed text as a code first and then as part of a title. This
                // is why "3101" finds 901 and "صادرات" finds 902.
                text.Text = "3101";
                TestUtil.PressKey(text, Keys.Enter);
                Assert.Equal(901, box.SelectedItem.ID);
                text.Text = "صادرات";
                TestUtil.PressKey(text, Keys.Enter);
                Assert.Equal(902, box.SelectedItem.ID);
                text.Text = "صندوق";   // not a bank account: nothing is picked
                TestUtil.PressKey(text, Keys.Enter);
                // When nothing matches, the selected item is kept, with an ID of -1.
                Assert.Equal(-1, box.SelectedItem.ID);

                // a text code: the student number 0012 is found as typed
                Database.School();
                Database.Sql("INSERT INTO students (studentId, studentNo, FirstName, LastName, orgId) VALUES (904, '0012', N'مريم', N'نوري', 4001)");
                // The student is given a row in `studentFiscalYears` as well as in `students`
                // before the student lookup is filled.
                Database.Sql("INSERT INTO studentFiscalYears (StudentId, FiscalYearId) VALUES (904, 30)");
                box.FillFromDb(commonFunction.getDB(), CF.GetStudentSearchSetting());
                text.Text = "0012";
                TestUtil.PressKey(text, Keys.Enter);
                Assert.Equal(904, box.SelectedItem.ID);
            }
        }
    }
}
