using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using common;
using SchoolAccounting.Properties;
using Xunit;

// WinForms and the shared static settings of the program are not thread safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SchoolAccounting.Tests
{
    static class TestUtil
    {
        static readonly System.Collections.Generic.HashSet<Form> handled = new System.Collections.Generic.HashSet<Form>();

        /// <summary>
        /// Acts once on the next open form of type T when the message loop is idle (for modal dialogs).
        /// </summary>
        public static void OnForm<T>(Action<T> action) where T : Form
        {
            EventHandler handler = null;
            handler = delegate
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !handled.Contains(f));
                if (form == null) return;
                Application.Idle -= handler;
                handled.Add(form);
                action(form);
            };
            Application.Idle += handler;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Raises the control's own KeyDown handlers as a key press would.
        /// </summary>
        public static void PressKey(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Clicks the main window's menu item, hands the pick list's rows to listed, picks the row whose
        /// text holds row, and returns the form that opened in the window's dock panel.
        /// </summary>
        public static T OpenFromPickList<T>(frmMain main, string key, string row, Action<string[]> listed = null) where T : WeifenLuo.WinFormsUI.Docking.DockContent
        {
            OnForm<Form>(pick =>
            {
                ListBox list = pick.Controls.OfType<ListBox>().Single();
                if (listed != null)
                    listed(list.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(row));
                ((Button)pick.AcceptButton).PerformClick();
            });
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Single(i => i.Name == key).PerformClick();
            return main.Controls.OfType<WeifenLuo.WinFormsUI.Docking.DockPanel>().Single().Contents.OfType<T>().Last();
        }

        public static string TempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "sa-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }

    /// <summary>
    /// Points the program's data layer at the SQL Server stand-in (tests/run.sh starts it), through
    /// the program's own connection-settings file, on a catalog of its own.
    /// </summary>
    public class Database
    {
        static bool connected;
        static string installPath;

        public static void Connect()
        {
            if (connected) return;
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330";
            ConnectionSetting.SQLServerName = "127.0.0.1," + port;
            ConnectionSetting.SQLServerDatabaseName = "SchoolAccountingTest" + DateTime.Now.Ticks;
            ConnectionSetting.SQLServerUsername = "sa";
            ConnectionSetting.SQLServerPassword = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD") ?? "StandIn-1";
            ConnectionSetting.CurrentDatabaseType = DatabaseType.SqlServer;
            // the program's own install folder for this run, holding its connection-settings file
            vars.InstallPath = installPath = TestUtil.TempFolder();
            string file = Path.Combine(vars.InstallPath, "common.info");
            new ConnectionManager(file).SaveSetting();
            Assert.True(new ConnectionManager(file).LoadSetting());
            connected = true;
        }

        /// <summary>A statement of the test's own, run through the program's data layer</summary>
        public static void Sql(string sql)
        {
            DBAccess db = commonFunction.getDB();
            db.ExecuteSQL(sql);
            db.Clear();
        }

        /// <summary>
        /// The school as a registered one has it (tried behind the certificate check): the org row
        /// of currentOrgId 4001, fiscal year 30 holding today and its orgFiscalYear row. Made once a run.
        /// </summary>
        public static void School()
        {
            Connect();
            vars.InstallPath = installPath;   // where the program's connection file is (a test may have moved it)
            Settings.Default.currentOrgId = 4001;
            Settings.Default.currentFiscalYearId = 30;
            Settings.Default.currentOrgTitle = "دبيرستان نمونه";
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=4001");
            bool exist = db.GetCount() > 0;
            db.Clear();
            if (exist) return;
            long year = DateTimeManager.GetNowDateLong() / 10000;
            db.AddLong("ID", 4001);
            db.AddString("Name", "دبيرستان نمونه");
            db.Insert();
            db.SetTableName("FiscalYear");
            db.ResetFieldCount();
            db.AddInteger("ID", 30);
            db.AddString("Title", year.ToString());
            db.AddLong("StartDate", year * 10000 + 101);
            db.AddLong("EndDate", year * 10000 + 1229);
            db.Insert();
            db.Clear();
            AccountingEngin.FiscalYears.createFiscalYearForOrg(4001, 30);
        }
    }
}
