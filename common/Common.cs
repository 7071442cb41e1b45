/*
 * Splits one shared Access database into one .mdb file per school, deletes a single school's rows
 * from a database, and lists the per-school files. It also offers static helpers for grids,
 * currency text boxes, lookup-form presets and a few SQL lookups. DeleteSchool sends a fixed
 * sequence of DELETE statements through ExecuteSql, one transaction per statement, removing child
 * rows before the parent rows their filters select through. SplitDatabasePerSchools and
 * GetAllSchools change the global ConnectionSetting.AccessFileName and save it through
 * ConnectionManager, so that later connections and getDB calls reach a different file; both put
 * the original name back at the end. CF's two currency repair methods share one static flag that
 * stops a nested call from running while a repair is in progress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace common
{
    /// <summary>
    /// Works on whichever database file the saved connection setting names at the time of each
    /// call, so the order of SaveSetting calls decides which file a step changes.
    /// </summary>
    public class DatabaseFileManager
    {
        /// <summary>
        /// A database with the IsSingle column counts as single.
        /// </summary>
        public bool IsSingleDatabase()
        {
            // Only the column's presence is checked, not its value, so a file where IsSingle
            // exists but holds 0 still reports true.
            DatabaseUpdater dbUpdater = new DatabaseUpdater();
            return dbUpdater.ExistColumn("Setting", "IsSingle");
        }

        /// <summary>
        /// True when the Org table, read through commonFunction.getDB, returns at least one row.
        /// </summary>
        public bool ExistSchool()
        {
            DBAccess db = commonFunction.getDB("Org");
            DataSet ds = db.GetDataSet();
            db.Clear();
            return !commonFunction.isDataSetEmpty(ds);
        }

        /// <summary>
        /// Runs one statement in its own transaction on the given connection and commits it. On any
        /// exception it tries a rollback and returns normally, so the caller gets no error and
        /// later statements still run. The connection is left open so a run of calls can reuse it,
        /// and the caller closes it.
        /// </summary>
        public void ExecuteSql(OleDbConnection connection, string sql)
        {
            OleDbCommand command = new OleDbCommand();
            OleDbTransaction trans = null;
            command.Connection = connection;
            try 
            {
                // The connection is opened only when it is not already open, so repeated calls
                // from DeleteSchool share one open connection.
                if (connection.State!=ConnectionState.Open)
                   connection.Open();
                trans = connection.BeginTransaction();
                command.Connection = connection;
                command.Transaction = trans;
                command.CommandText = sql;
                command.ExecuteNonQuery();
                trans.Commit();
            }
            catch (Exception)
            {
                // If Open or BeginTransaction threw, trans is still null and Rollback throws; the
                // empty catch absorbs that too.
                try
                {
                    trans.Rollback();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds its own connection from the freshly loaded saved setting, so it deletes from
        /// whatever file was last saved. This is why SplitDatabasePerSchools saves the setting
        /// before each call. The progress form is ticked after each step.
        /// </summary>
        public void DeleteSchool(long schoolId, string msg)
        {
            ConnectionManager cn = new ConnectionManager(Common.Functions.filename);
            cn.LoadSetting();
            string connectionString = cn.GetConnectionString();
            OleDbConnection AccountingConnection =
                new OleDbConnection(connectionString);

            DatabaseUpdater dbUpdater = new DatabaseUpdater();
            DBAccess db = commonFunction.getDB();
            frmProgress frm = frmProgress.ShowProgress(msg, 37);

            AccountingEngin.DocManager docMan = new AccountingEngin.DocManager();            
            docMan.clearAllTarazMaliForSend();
            frm.Increase();

            // The detail tables reach docs only through docRows subqueries, so they must run
            // before docRows and Docs are deleted. Once the parent rows are gone, these filters
            // would match nothing and the detail rows would stay behind.
            ExecuteSql(AccountingConnection, "delete from docAttachments WHERE docId in (select docId from docs where orgId=" + schoolId + ")");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from DocRowDetails WHERE DocRowID in (select docRowId from docRows where docId in (select docId from docs where orgId=" + schoolId + "))");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from DocRowPayments WHERE DocRowID in (select docRowId from docRows where docId in (select docId from docs where orgId=" + schoolId + "))");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from DocRowSources WHERE DocRowID in (select docRowId from docRows where docId in (select docId from docs where orgId=" + schoolId + "))");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from DocRowSubsidy WHERE DocRowID in (select docRowId from docRows where docId in (select docId from docs where orgId=" + schoolId + "))");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from docRows WHERE docId in (select docId from docs where orgId=" + schoolId + ")");
            frm.Increase();
            // A second pass removes docRows that point at this school's accounts even when the
            // document belongs to another org. It must come before the Account delete, because its
            // subquery reads Account.
            ExecuteSql(AccountingConnection, "delete from docRows WHERE accountId in (select ID from Account where orgId=" + schoolId + ")");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Docs WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Sessions WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Cheques WHERE orgId=" + schoolId);
            frm.Increase();
            // ChequeBooks and BankAccount are keyed by accountId, so they are filtered through
            // Account and must run while this school's Account rows still exist.
            ExecuteSql(AccountingConnection, "delete from ChequeBooks WHERE accountId IN(SELECT ID FROM Account WHERE orgId=" + schoolId + ")");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from BankAccount WHERE accountId IN(SELECT ID FROM Account WHERE orgId=" + schoolId + ")");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Balances WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from OrgFiscalYear WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from OrgAttach WHERE orgId=" + schoolId);
            frm.Increase();
            // These NOT IN(docs) statements are not limited to this school. They remove every row
            // whose docId no longer exists in docs, so they depend on the Docs delete above having
            // run, and they also drop such rows left by other schools.
            ExecuteSql(AccountingConnection, "delete from SalleRecievesDone WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from SalleRecieves WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Salles WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Products WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from WorkShopes WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from AutoAccountSetting WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from VarizBeKhazane WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            // studentFiscalYears is filtered through students, so it must be deleted before the
            // students rows.
            ExecuteSql(AccountingConnection, "delete from studentFiscalYears WHERE studentId IN(SELECT studentId FROM students WHERE orgId=" + schoolId + ")");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from students WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from Signer WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from saranes WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from groups WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from BankCoverages WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from BankCoveragesManual WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from BankInfo WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from BankInfoManual WHERE orgId=" + schoolId);
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from DaryaftAzKhazane WHERE docId NOT IN(SELECT docId FROM docs)");
            frm.Increase();
            ExecuteSql(AccountingConnection, "delete from ebtalcheques WHERE orgId=" + schoolId);
            frm.Increase();
            // Account goes only after every earlier statement that selects through Account.ID.
            ExecuteSql(AccountingConnection, "delete from Account WHERE orgId=" + schoolId);
            frm.Increase();
            // The optional tables are guarded with ExistTable, so a database without them skips
            // the statement. RoomPropertys goes before Rooms because its filter reads Rooms.
            if (dbUpdater.ExistTable("RoomPropertys"))
                ExecuteSql(AccountingConnection, "delete from RoomPropertys WHERE RoomId IN(SELECT ID FROM Rooms WHERE orgId=" + schoolId + ")");
            frm.Increase();
            if (dbUpdater.ExistTable("Rooms"))
                ExecuteSql(AccountingConnection, "delete from Rooms WHERE orgId=" + schoolId);
            frm.Increase();
            // These tables hold the school under a SchoolId column rather than orgId.
            if (dbUpdater.ExistTable("estates"))
                ExecuteSql(AccountingConnection, "delete from estates WHERE SchoolId=" + schoolId );
            frm.Increase();
            if (dbUpdater.ExistTable("electricityGrants"))
                ExecuteSql(AccountingConnection, "delete from electricityGrants WHERE SchoolId=" + schoolId );
            frm.Increase();
            if (dbUpdater.ExistTable("gasGrants"))
                ExecuteSql(AccountingConnection, "delete from gasGrants WHERE SchoolId=" + schoolId );
            frm.Increase();
            if (dbUpdater.ExistTable("phoneGrants"))
                ExecuteSql(AccountingConnection, "delete from phoneGrants WHERE SchoolId=" + schoolId );
            frm.Increase();
            if (dbUpdater.ExistTable("mobileGrants"))
                ExecuteSql(AccountingConnection, "delete from mobileGrants WHERE SchoolId=" + schoolId );
            frm.Increase();
            if (dbUpdater.ExistTable("waterGrants"))
                ExecuteSql(AccountingConnection, "delete from waterGrants WHERE SchoolId=" + schoolId );
            frm.Increase();
            
            // The Org row itself is removed last, after every table that refers to it.
            ExecuteSql(AccountingConnection, "delete from Org WHERE ID=" + schoolId);

            // The connection stays open after the ExecuteSql calls, so it is closed here; a
            // failure to close is ignored.
            try
            {
                AccountingConnection.Close();
            }
            catch
            {
            }
            frm.Close();
        }

        /// <summary>
        /// For each chosen school, copies the shared file to Data\&lt;ID&gt;.mdb, saves that copy
        /// as the current file and deletes every other school from it. It then switches back to the
        /// shared file and deletes the chosen school there. Example with Org IDs 3 and 5 and
        /// SchoolId 0: 3.mdb is copied and keeps only 3, then 3 is removed from the shared file.
        /// 5.mdb is copied from that reduced shared file and keeps only 5. Finally the shared file
        /// loses 5 and its remaining Account rows.
        /// </summary>
        public void SplitDatabasePerSchools(long SchoolId)
        {
            DatabaseUpdater dbUpdater = new DatabaseUpdater();
            // The shared file's name is captured before the loop changes the setting, so it can be
            // restored after each school.
            string filename = ConnectionSetting.AccessFileName;
            DBAccess db = commonFunction.getDB("Org");
            DataSet ds = db.GetDataSet();
            db.Clear();
            // With no Org rows there is nothing to split, and the setting is left untouched.
            if (commonFunction.isDataSetEmpty(ds))
                return;

            ConnectionManager cnSetting = new ConnectionManager(Common.Functions.filename);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // SchoolId of zero or less copies a file for every school; a positive id copies
                // only the matching row, and only that school is deleted from the shared file
                // below.
                if (SchoolId <= 0 || dr["ID"].ToString().Equals(SchoolId.ToString()))
                {
                    // The copy overwrites any existing file with the same ID name.
                    System.IO.File.Copy(filename, commonFunction.getInstallPath() + "\\Data\\" + dr["ID"].ToString() + ".mdb", true);
                    // Saving the setting makes DeleteSchool, which reloads it, connect to the new
                    // copy instead of the shared file.
                    ConnectionSetting.AccessFileName = commonFunction.getInstallPath() + "\\Data\\" + dr["ID"].ToString() + ".mdb";
                    cnSetting.SaveSetting();
                    // Deletes every school other than dr from the copy; rows already removed from
                    // the shared file in earlier passes simply match nothing.
                    foreach (DataRow dr2 in ds.Tables[0].Rows)
                    {
                        if (!dr["ID"].ToString().Equals(dr2["ID"].ToString()))                        
                        {
                            DeleteSchool(Convert.ToInt64(dr2["ID"].ToString()), "در حال تفکيک مدارس از همديگر...");
                        }

                    }
                    // The IsSingle column marks a copy as a one-school file; IsSingleDatabase
                    // reports true only when this column exists.
                    if (!dbUpdater.ExistColumn("Setting", "IsSingle"))
                    {
                        db = commonFunction.getDB();
                        db.ExecuteSQL("ALTER TABLE Setting ADD COLUMN IsSingle byte");
                        // Every Setting row in the copy gets IsSingle = 1 right after the column
                        // is added.
                        db.ExecuteSQL("UPDATE Setting SET IsSingle = 1");
                        db.Clear();
                    }


                    // The saved file name is restored to the shared database before this school is
                    // deleted from it, so after the loop the shared file no longer holds the schools
                    // that got their own copy.
                    ConnectionSetting.AccessFileName = filename;
                    cnSetting.SaveSetting();
                    // This runs only for the schools that got their own copy above.
                    DeleteSchool(Convert.ToInt64(dr["ID"].ToString()), "در حال تفکيک مدارس از همديگر...");
                }
            }
            // The connection string is read after the last SaveSetting, so it points at the shared
            // file; when every school was split off, all Account rows left there are removed.
            string connectionString = cnSetting.GetConnectionString();
            OleDbConnection AccountingConnection =
                new OleDbConnection(connectionString);
            if (SchoolId <= 0)
                ExecuteSql(AccountingConnection, "delete from Account");

            // A failure while closing is ignored, just as in DeleteSchool.
            try
            {
                AccountingConnection.Close();
            }
            catch
            {
            }
            db.Clear();            
        }

        /// <summary>
        /// Scans the install Data folder for .mdb files, skipping accounting.mdb in any letter
        /// case. It points the saved setting at each file in turn and reads that file's Org row
        /// into a SchoolFileClass. Files whose Org table is empty are left out, and any exception
        /// for a file skips just that file.
        /// </summary>
        public List<SchoolFileClass> GetAllSchools()
        {
            List<SchoolFileClass> sf = new List<SchoolFileClass>();
            string filename = ConnectionSetting.AccessFileName;
            string[] files = System.IO.Directory.GetFiles(commonFunction.getInstallPath() + "\\Data", "*.mdb");
            if (files == null)
                return sf;
            if (files.Length == 0)
                return sf;
            ConnectionManager cnSetting = new ConnectionManager(Common.Functions.filename);

            foreach (string s in files)
            {
                // Keeps the text after the last backslash, for example ...\Data\12.mdb gives
                // 12.mdb.
                string fileNameWithExt = s.Substring(s.LastIndexOf("\\") + 1);
                if (fileNameWithExt.ToLower().Equals("accounting.mdb"))
                    continue;                
                try
                {
                    ConnectionSetting.AccessFileName = s;
                    cnSetting.SaveSetting();
                    // The name without its extension must parse as a number, or the catch skips
                    // the file. The parsed value is not used; Id comes from the Org row instead.
                    long schoolId = Convert.ToInt64(fileNameWithExt.Substring(0, fileNameWithExt.LastIndexOf(".")));
                    SchoolFileClass sfclass = new SchoolFileClass();
                    sfclass.Filename=s;
                    DBAccess db = commonFunction.getDB("Org");
                    DataSet ds = db.GetDataSet();
                    db.Clear();
                    if (commonFunction.isDataSetEmpty(ds))
                        continue;
                    // Id and Name come from the Org table inside the file, not from the file name.
                    sfclass.Id = db.GetLong("ID");
                    sfclass.Name = db.GetString("Name");                    
                    sf.Add(sfclass);
                }
                catch
                {
                }
            }
            // The original file name is saved back after the loop; the per-file catch ensures one
            // bad file does not prevent this.
            ConnectionSetting.AccessFileName = filename;
            cnSetting.SaveSetting();
            return sf;
        }
    }

    /// <summary>
    /// One school file as found by GetAllSchools: the school's Name and Id from its Org table and
    /// the full path of its .mdb file.
    /// </summary>
    public class SchoolFileClass
    {
        public string Name;
        public long Id;
        public string Filename;
    }

    /// <summary>
    /// Static helpers for Janus GridEX and DataGridView navigation, currency text boxes,
    /// SearchFormItems presets and small database lookups.
    /// </summary>
    public class CF
    {
        /// <summary>
        /// False while a currency repair is running. Setting textbox.Text inside a repair can
        /// trigger a nested call, and that call then returns at once. The flag is shared by both
        /// repair methods and every text box.
        /// </summary>
        private static bool checkCurency = true;

        /// <summary>
        /// Indices below zero or at or past RowCount are ignored, and any exception from MoveTo is
        /// discarded.
        /// </summary>
        public static void MoveToRow(Janus.Windows.GridEX.GridEX dgv, int index)
        {
            if (index < 0)
                return;
            if (index >= dgv.RowCount)
                return;
            try
            {
                dgv.MoveTo(index);
            }
            catch
            {
 
            }          
        }

        /// <summary>
        /// The value is written between BeginEdit and EndEdit on the row at index; out-of-range
        /// indices are ignored.
        /// </summary>
        public static void SetGridCheckValue(Janus.Windows.GridEX.GridEX dgv, int index, string col, bool value)
        {
            if (index < 0)
                return;
            if (index >= dgv.RowCount)
                return;
            dgv.GetRow(index).BeginEdit();
            dgv.GetRow(index).Cells[col].Value = value;
            dgv.GetRow(index).EndEdit();            
        }

        /// <summary>
        /// Makes the named cell of the given row current and focuses the grid. An unknown cell name
        /// or a cell that cannot be selected is ignored by the catch.
        /// </summary>
        public static void gotoCell(System.Windows.Forms.DataGridView dgv, int rowInd, string cellName)
        {
            if (rowInd < 0)
                return;
            if (rowInd > dgv.Rows.Count - 1)
                return;
            try
            {
                dgv.CurrentCell = dgv.Rows[rowInd].Cells[cellName];
                dgv.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Measures leftward from the grid's right edge minus the row-header width, subtracting the
        /// widths of displayed columns 0 through col. Downward it adds the heights of displayed
        /// rows 0 through row to the column-header height. Example: grid at screen x 100, width
        /// 500, row headers 40, two displayed columns of 100, col 1 gives x = 100+500-40-100-100 =
        /// 360.
        /// </summary>
        public static Point GetCellPoint(DataGridView dgv, int row , int col)
        {
            Screen scr = Screen.PrimaryScreen;
            Point p = new Point(0, 0);
            p = dgv.PointToScreen(p);
            int x = p.X + dgv.Width - dgv.RowHeadersWidth;
            for(int i = 0 ; i <= col ; i++)
            {
                if(dgv.Columns[i].Displayed)
                    x = x - dgv.Columns[i].Width ;
            }
            p.X = x;
            int y = p.Y + dgv.ColumnHeadersHeight;
            for (int i = 0; i <= row; i++)
            {
                if(dgv.Rows[i].Displayed)
                    y = y + dgv.Rows[i].Height;
            }
            p.Y = y;
            return p;
        }

        /// <summary>
        /// Returns the screen point just below the control's top-left corner. Negative screen
        /// coordinates are raised to 1 before the control's height is added to Y.
        /// </summary>
        public static Point GetControlPoint(Control ctrl)
        {
            Screen scr = Screen.PrimaryScreen;
            Point p = new Point(0, 0);
            p = ctrl.PointToScreen(p);
            if (p.X < 0)
                p.X = 1;
            if (p.Y < 0)
                p.Y = 1;
            p.Y = p.Y + ctrl.Height;
            return p;
        }

        /// <summary>
        /// Copies the row's cell values in cell-index order, so AddItem in DeleteRow can rebuild
        /// the row from them.
        /// </summary>
        public static object[] GetGrixEXRowValues(Janus.Windows.GridEX.GridEXRow gr)
        {
            object[] values = new Object[gr.Cells.Count];
            for (int i = 0; i < gr.Cells.Count; i++)
                values[i] = gr.Cells[i].Value;
            return values;
        }

        /// <summary>
        /// Removes one row by copying the values of every other row, clearing the grid and adding
        /// the copies back in their old order. Selection then stays on the same index, or steps
        /// back one when the last row was deleted. Example: with five rows, deleting index 4 leaves
        /// four rows, and ind becomes 3.
        /// </summary>
        public static void DeleteRow(Janus.Windows.GridEX.GridEX dgv, int ind)
        {

            List<Object[]> items = new List<Object[]>();

            foreach (Janus.Windows.GridEX.GridEXRow gr in dgv.GetRows())
            {
                if (gr.RowIndex == ind)
                    continue;
                items.Add(GetGrixEXRowValues(gr));
            }
            dgv.ClearItems();
            foreach (Object[] o in items)
            {
                dgv.AddItem(o);
            }
            if (dgv.RowCount > 0)
            {
                if (dgv.RowCount == ind)
                    ind--;
                try
                {
                    dgv.MoveTo(ind);    
                }
                catch { }                
            }
        }

        /// <summary>
        /// Strips non-numeric characters, writes back the currency-formatted text and shifts the
        /// caret by the change in length. If formatting makes the text one character longer, the
        /// caret moves one to the right, so it stays after the same digit. A negative result leaves
        /// the caret where the text change put it.
        /// </summary>
        public static void repairTextBoxToCurency(TextBox textbox)
        {
            if (checkCurency == false)
                return;
            checkCurency = false;
            int selectedStart = textbox.SelectionStart;
            int lenBefore = textbox.Text.Length;
            string rawNumber = commonFunction.removeNonNumericChar(textbox.Text);
            textbox.Text = commonFunction.changeToCurencyText(rawNumber);
            selectedStart = selectedStart + (textbox.Text.Length - lenBefore);
            if (selectedStart >= 0)
            {
                textbox.SelectionStart = selectedStart;                
            }
            checkCurency = true;
        }

        /// <summary>
        /// The sign is read from the original text with decimal.TryParse before stripping, because
        /// removeNonNumericChar is then applied to the text. When the parse fails the amount stays
        /// 0 and no sign is added; when it is negative, "-" is appended after the formatted digits.
        /// </summary>
        public static void repairTextBoxToCurencyWithSign(TextBox textbox)
        {
            
            if (checkCurency == false)
                return;
            checkCurency = false;
            int selectedStart = textbox.SelectionStart;
            int lenBefore = textbox.Text.Length;
            decimal amount = 0;
            decimal.TryParse(textbox.Text, out amount);


            string rawNumber = commonFunction.removeNonNumericChar(textbox.Text);
            textbox.Text = commonFunction.changeToCurencyText(rawNumber);
            selectedStart = selectedStart + (textbox.Text.Length - lenBefore);
            if (selectedStart >= 0)
            {
                textbox.SelectionStart = selectedStart;
            }
            if (amount < 0)
                textbox.Text += "-";
            checkCurency = true;
        }

        /// <summary>
        /// Math.Round with zero digits uses the default midpoint rule, which rounds to even. So 2.5
        /// gives 2 and 3.5 gives 4, and the result is then converted to a long.
        /// </summary>
        public static long GetLongValue(float val)
        {
            long valLong = (long)Math.Round(val, 0);
            string str = valLong.ToString();
            if (str.IndexOf(".") >= 0)
            {
                str = str.Substring(0, str.IndexOf("."));                
            }
            if(str.Equals(""))
                str = "0";
            return Convert.ToInt64(str);
        }

        /// <summary>
        /// Lists students of the current org enrolled in the current fiscal year, both read from
        /// application settings. The join with studentFiscalYears supplies fiscalYearId for that
        /// filter. Codes are student numbers treated as text, and the title shows FirstName
        /// followed by LastName.
        /// </summary>
        public static SearchFormItems GetStudentSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();            
            res.CodeField = "studentNo";            
            res.baseCondition = "(orgId=" + SchoolAccounting.Properties.Settings.Default.currentOrgId +
                        ")AND(studentFiscalYears.fiscalYearId=" + SchoolAccounting.Properties.Settings.Default.currentFiscalYearId + ")" ;

            res.dgvCode = "شماره دانش آموزی";
            res.dgvTitle = "نام و نام خانوادگي";
            res.isCodeNumeric = false;
            res.lblCode = "شماره دانش آموزی";
            res.lblTitle = "نام و نام خانوادگي";
            res.PKField = "students.studentId";
            res.SelectedId = -1;
            res.table = "students INNER JOIN studentFiscalYears ON students.studentId=studentFiscalYears.studentId";            
            res.titleField = "FirstName";
            res.titleField2 = "LastName";
            return res;            
        }

        /// <summary>
        /// Restricts the Rooms lookup to the given orgId; codes are the numeric Room IDs and the
        /// title is Title.
        /// </summary>
        public static SearchFormItems GetRoomsSearchSetting(long orgId)
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "(orgId=" + orgId + ")";
            res.dgvCode = "کد اتاق";
            res.dgvTitle = "نام اتاق";
            res.isCodeNumeric = true;
            res.lblCode = "کد اتاق";
            res.lblTitle = "نام اتاق";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "Rooms";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// An empty baseCondition puts no filter on the table, so every PropertyTypes row is
        /// offered by its numeric ID and Title.
        /// </summary>
        public static SearchFormItems GetAllPropertyTypeSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد کالا";
            res.dgvTitle = "نام کالا";
            res.isCodeNumeric = true;
            res.lblCode = "کد کالا";
            res.lblTitle = "نام کالا";
            res.PKField = "ID";
            res.SelectedId = -1;            
            res.table = "PropertyTypes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape as the property-type preset, over EstateFunctionalTypes.
        /// </summary>
        public static SearchFormItems GetEstateFunctionalTypesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد نوع کاربری";
            res.dgvTitle = "نوع کاربری";
            res.isCodeNumeric = true;
            res.lblCode = "کد نوع کاربری";
            res.lblTitle = "نوع کاربری";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "EstateFunctionalTypes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over EstateLicenceStates.
        /// </summary>
        public static SearchFormItems GetEstateLicenceStatesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد وضعيت سند";
            res.dgvTitle = "وضعيت سند";
            res.isCodeNumeric = true;
            res.lblCode = "کد وضعيت سند";
            res.lblTitle = "وضعيت سند";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "EstateLicenceStates";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over EstateLicenceTypes.
        /// </summary>
        public static SearchFormItems GetEstateLicenceTypesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد نوع مدرک";
            res.dgvTitle = "نوع مدرک";
            res.isCodeNumeric = true;
            res.lblCode = "کد نوع مدرک";
            res.lblTitle = "نوع مدرک";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "EstateLicenceTypes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over EstateLordTypes.
        /// </summary>
        public static SearchFormItems GetEstateLordTypesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد نوع مالکيت";
            res.dgvTitle = "نوع مالکيت";
            res.isCodeNumeric = true;
            res.lblCode = "کد نوع مالکيت";
            res.lblTitle = "نوع مالکيت";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "EstateLordTypes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over EstatePositions.
        /// </summary>
        public static SearchFormItems GetEstatePositionsSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد نوع موقعيت";
            res.dgvTitle = "نوع موقعيت";
            res.isCodeNumeric = true;
            res.lblCode = "کد نوع موقعيت";
            res.lblTitle = "نوع موقعيت";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "EstatePositions";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over PipeSizes.
        /// </summary>
        public static SearchFormItems GetPipeSizesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد قطر انشعاب";
            res.dgvTitle = "قطر انشعاب";
            res.isCodeNumeric = true;
            res.lblCode = "کد قطر انشعاب";
            res.lblTitle = "قطر انشعاب";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "PipeSizes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Same shape, over TariffTypes.
        /// </summary>
        public static SearchFormItems GetTariffTypesSearchSetting()
        {
            SearchFormItems res = new SearchFormItems();
            res.CodeField = "ID";
            res.baseCondition = "";
            res.dgvCode = "کد نوع تعرفه";
            res.dgvTitle = "نوع تعرفه";
            res.isCodeNumeric = true;
            res.lblCode = "کد نوع تعرفه";
            res.lblTitle = "نوع تعرفه";
            res.PKField = "ID";
            res.SelectedId = -1;
            res.table = "TariffTypes";
            res.titleField = "Title";
            res.titleField2 = "";
            return res;
        }

        /// <summary>
        /// Returns the later of today's value from DateTimeManager and the largest issueDate in
        /// docs. If any document is dated after today, that date is returned; otherwise today is.
        /// </summary>
        public static long GetMaxRegisterdDate()
        {
            long res = System.DateTimeManager.GetNowDateLong();
            DBAccess db = commonFunction.getDB("docs");
            db.SelectSql = "SELECT MAX(issueDate) AS maxDate FROM docs";
            DataSet ds = db.GetDataSet();            
            db.Clear();
            if (!commonFunction.isDataSetEmpty(ds))
            {
                // On an empty docs table MAX yields one row holding DBNull, which is not null. The
                // check for an empty string is what keeps today's value in that case.
                if (ds.Tables[0].Rows[0]["maxDate"] != null)
                {
                    if (!ds.Tables[0].Rows[0]["maxDate"].ToString().Equals(""))
                    {
                        if (Convert.ToInt64(ds.Tables[0].Rows[0]["maxDate"].ToString()) > res)
                        {
                            res = Convert.ToInt64(ds.Tables[0].Rows[0]["maxDate"].ToString());
                        }
                    }
                }
            }             
            return res;
        }

        /// <summary>
        /// Maps one row from the joined property query to a PropertyClass. SchoolId, PersonId and
        /// SallPrice fall back to 0 when empty, while the other numeric columns must hold text that
        /// converts, or Convert throws. IsMasrafi is true only for the text "1". The column
        /// LableNumber fills LabelNumber, and StateId and TakingTypeId are cast straight to their
        /// enums.
        /// </summary>
        private static PropertyClass GetProperty(DataRow dr)
        {
            PropertyClass p = new PropertyClass();
            p.Amount = (float)Convert.ToDouble(dr["Amount"].ToString());
            p.AnalyzePrice = Convert.ToInt64(dr["AnalyzePrice"].ToString());
            p.BuyPrice = Convert.ToDecimal(dr["BuyPrice"].ToString());
            p.Comment = dr["Comment"].ToString();
            p.OtherDescribtion = dr["OtherDescribtion"].ToString();
            p.field1 = dr["field1"].ToString();
            p.field2 = dr["field2"].ToString();
            p.field3 = dr["field3"].ToString();
            p.field4 = dr["field4"].ToString();
            p.field5 = dr["field5"].ToString();
            p.field6 = dr["field6"].ToString();
            p.field7 = dr["field7"].ToString();
            p.field8 = dr["field8"].ToString();
            p.field1_2 = dr["field1_2"].ToString();
            p.field5_2 = dr["field5_2"].ToString();            
            p.ID = Convert.ToInt64(dr["ID"].ToString());
            p.IsMasrafi = dr["IsMasrafi"].ToString().Equals("1");
            p.LabelNumber = Convert.ToInt64(dr["LableNumber"].ToString());
            p.SchoolId = 0;
            if (dr["SchoolId"] != null)
                if (!dr["SchoolId"].ToString().Equals(""))
                    p.SchoolId = Convert.ToInt64(dr["SchoolId"].ToString());
            p.PersonId = 0;
            if (dr["PersonId"] != null)
                if (!dr["PersonId"].ToString().Equals(""))
                    p.PersonId = Convert.ToInt64(dr["PersonId"].ToString());
            p.PropertyTypeId = Convert.ToInt64(dr["PropertyTypeId"].ToString());
            p.PropertyTypeTitle = dr["PropertyTypeTitle"].ToString();
            p.SallPrice = 0;
            if (dr["SallPrice"] != null)
                if (!dr["SallPrice"].ToString().Equals(""))
                    p.SallPrice = Convert.ToInt64(dr["SallPrice"].ToString());
            p.ScaleTitle = dr["ScaleTitle"].ToString();
            p.StateId = (PropertyStates)Convert.ToInt32(dr["StateId"].ToString());
            p.TakingDate = Convert.ToInt64(dr["TakingDate"].ToString());
            p.TakingTypeId = (TakingTypes)Convert.ToInt32(dr["TakingTypeId"].ToString());
            return p;
        }

        /// <summary>
        /// The inner joins bring in PropertyTypeTitle and ScaleTitle, which the row mapper reads. A
        /// property whose type or scale row is missing therefore yields no row, and the method
        /// returns null.
        /// </summary>
        public static PropertyClass GetProperty(long PropertyId)
        {
            DBAccess db = commonFunction.getDB();
            db.SelectSql = "SELECT PropertyTypes.Title AS PropertyTypeTitle, Scale.Title AS ScaleTitle, Propertys.*  " +
                            "FROM Scale INNER JOIN " +
                            "(PropertyTypes INNER JOIN " +
                            " Propertys ON PropertyTypes.ID = Propertys.PropertyTypeId) ON Scale.ID = PropertyTypes.ScaleId  " +
                            "WHERE     (Propertys.ID = " + PropertyId + ") ";
            DataSet ds = db.GetDataSet();
            db.Clear();
            if (commonFunction.isDataSetEmpty(ds))
                return null;
            return GetProperty(ds.Tables[0].Rows[0]);

        }

        /// <summary>
        /// Shorthand that includes the all-schools entry with value 0.
        /// </summary>
        public static void FillSchools(Combo.Combo cmb)
        {
            FillSchools(cmb, true);
        }

        /// <summary>
        /// Reads the current org's row and fails if it is missing. For a combined org (IsMojtama
        /// "1") the combo gets an optional entry with value 0, then the current org itself, then
        /// every MojtamaSchools row, and value 0 is selected. Otherwise the combo holds only the
        /// current org, selected and disabled.
        /// </summary>
        public static void FillSchools(Combo.Combo cmb , bool AddMainMojtamaSchool)
        {
            cmb.Clear();
            DBAccess db = commonFunction.getDB("Org");
            db.SetCondition("ID=" + SchoolAccounting.Properties.Settings.Default.currentOrgId);
            DataSet ds3 = db.GetDataSet();
            bool mojtama = ds3.Tables[0].Rows[0]["IsMojtama"].ToString().Equals("1");
            if (mojtama)
            {
                if (AddMainMojtamaSchool)
                {
                    cmb.Add("کل مدارس مجتمع", 0, "0");
                }
                cmb.Add("مديريت مجتمع", SchoolAccounting.Properties.Settings.Default.currentOrgId, SchoolAccounting.Properties.Settings.Default.currentOrgId.ToString());

                // The ID condition is removed before switching tables, so all MojtamaSchools rows
                // are loaded, not only those matching the current org's ID.
                db.RemoveCondition();
                db.SetTableName("MojtamaSchools");
                ds3 = db.GetDataSet();
                foreach (DataRow dr in ds3.Tables[0].Rows)
                {
                    cmb.Add(dr["SchoolName"].ToString(), Convert.ToInt64(dr["ID"].ToString()),
                        dr["ID"].ToString());
                }
                cmb.selectedValue = 0;
            }
            else
            {
                cmb.Add(SchoolAccounting.Properties.Settings.Default.currentOrgTitle,
                    SchoolAccounting.Properties.Settings.Default.currentOrgId, SchoolAccounting.Properties.Settings.Default.currentOrgId.ToString());
                cmb.Enabled = false;
                cmb.selectedValue = SchoolAccounting.Properties.Settings.Default.currentOrgId;
            }
            db.Clear();
        }

        /// <summary>
        /// The self-join keeps each value v whose v+1 is absent, and MIN returns the smallest such
        /// v+1. With values 1, 2, 3, 5 the candidates are 4 and 6, giving 4. With values 2 and 3 it
        /// gives 4, because a gap below the smallest value is never reported. An empty data set
        /// returns 1, while a NULL result or any exception returns -1.
        /// </summary>
        public static int GetMinNotUsedField(string TableName , string Field)
        {
            try
            {
                string sql = "SELECT MIN(l." + Field + "+1) AS start " +
                    "FROM " + TableName + " AS l LEFT OUTER JOIN " +
                    TableName + " AS r ON l." + Field  + " + 1 = r." + Field + 
                    " WHERE (r." + Field+ " IS NULL)";
                DBAccess db = commonFunction.getDB();
                db.SelectSql = sql;
                DataSet ds = db.GetDataSet();
                if (commonFunction.isDataSetEmpty(ds))
                {
                    db.Clear();
                    return 1;
                }
                else
                {
                    // val holds the cell's text, so a NULL MIN reads as an empty string and leads
                    // to -1; otherwise the text is parsed as an int.
                    object val = ds.Tables[0].Rows[0][0].ToString();
                    if (val != null && !val.ToString().Equals(""))
                        return Convert.ToInt32(val);
                    else
                        return -1;
                }
            }
            catch
            {
                return -1;
            }
        }
    }
}
