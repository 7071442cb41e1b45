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

namespace SchoolAccounting.Tests
{
    public class AccountingTests
    {
        /// <summary>
        /// The main window with the registered school, its menu item clicked; returns the form it opened in its dock panel.
        /// </summary>
        static T OpenFromMenu<T>(frmMain main, string key) where T : DockContent
        {
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Name == key).PerformClick();
            return main.Controls.OfType<DockPanel>().Single().Contents.OfType<T>().Last();
        }

        static frmMain ShowMain()
        {
            Database.School();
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
            string text = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(f => { text = f.Controls.OfType<TextBox>().Single().Text; f.Close(); });
            return () => text;
        }

        static void Sql(string sql)
        {
            DBAccess db = commonFunction.getDB();
            db.ExecuteSQL(sql);
            db.Clear();
        }

        /// <summary>
        /// An account of the school; flags: AccountType, IsBankAccount, AccountBase, IsPermanent, IsCost, IsRevenue, IsRecieve.
        /// </summary>
        static void AddAccount(long id, long parentId, string title, string flags)
        {
            Sql("DELETE FROM Account WHERE ID=" + id);
            Sql("INSERT INTO Account (ID, parentId, orgId, Code, title, maxDebtor, maxCreditor, Properties, isActive, IsInBalance, " +
                "AccountType, IsBankAccount, AccountBase, IsPermanent, IsCost, IsRevenue, IsRecieve) VALUES (" + id + ", " + parentId +
                ", 4001, " + id + ", N'" + title + "', 0, 0, 0, 1, 1, " + flags + ")");
            Accounts.accounts = null;
        }

        [Fact]
        public void SettingsAreSavedToTheSettingRowAndReadBackAtStart()
        {
            using (frmMain main = ShowMain())
            {
                AddAccount(94001, 0, "بدهکاران", "0, 0, 0, 1, 0, 0, 0");
                frmSetting form = OpenFromMenu<frmSetting>(main, "AccountingSetting");
                TestUtil.Find<SearchBox>(form, "cmbBedehkaran").SelectedValue = 94001;
                TestUtil.Find<TextBox>(form, "DailyBookMaxRow").Text = "25";
                TestUtil.Find<ComboBox>(form, "cmbDocSort").SelectedIndex = 1;
                Func<string> told = CloseMessage();
                TestUtil.Find<Button>(form, "button1").PerformClick();
                Assert.Equal("با موفقيت انجام شد", told());
                DBAccess db = commonFunction.getDB("Setting");
                Assert.Equal(94001, db.GetLong("DebtorsParentAccountId"));
                db.Clear();

                Accounts.BedehkaranAccountId = 0;
                Variables.DocSortBase = DocSortType.Date;
                frmSetting.LoadSetting();
                Assert.Equal(94001, Accounts.BedehkaranAccountId);
                Assert.Equal(94001, StudentTeacherManagment.STVariables.BedehkaranAccountId);
                Assert.Equal(DocSortType.DocNo, Variables.DocSortBase);
                Assert.Equal(25, Settings.Default.DailyBookMaxRow);
                Settings.Default.DocSortBase = 1;
                Settings.Default.Save();
                frmSetting.LoadSetting();
            }
        }

        [Fact]
        public void SignerSetIsAddedEditedAndDeleted()
        {
            using (frmMain main = ShowMain())
            {
                Sql("DELETE FROM Signer WHERE orgId=4001");
                frmSigners form = OpenFromMenu<frmSigners>(main, "Signers");
                DataGridView grid = TestUtil.Find<DataGridView>(form, "dgv1");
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
                Assert.Equal("علي احمدي[مدير]", grid.Rows[0].Cells["Signer1"].Value);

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
                Assert.Equal("", db.GetString("Name2"));
                Assert.Equal("مريم صالحي", db.GetString("Name3"));
                db.Clear();
                Assert.Equal("مريم صالحي[معاون]", grid.Rows[0].Cells["Signer3"].Value);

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
        /// Raises the grid's own CellContentClick as a click on the cell would.
        /// </summary>
        static void ClickCell(DataGridView grid, string column, int row)
        {
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }
    }
}
