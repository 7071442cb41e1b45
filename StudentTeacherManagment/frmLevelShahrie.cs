/*
 * Shows and edits a fixed fee amount for each level and grade pair in the current fiscal year,
 * stored in the LevelShahrie table and listed in grid dgv2. LoadData first adds any missing pair
 * with a zero amount, then reloads the grid. It runs from the constructor, the combo box handler
 * and after a pair is added. Editing an Amount cell saves the value straight away. The add button
 * stores the new pair in selectedLevel and selectedDegree so that dgv2_RowCountChanged can move to
 * it after the reload. The restore buttons call CF.RestoreShahrieForLevel and pick a message from
 * the count it returns.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Common;
using common;
using System.Data;

namespace StudentTeacherManagment
{
    public partial class frmLevelShahrie : DockContent
    {
        public frmLevelShahrie()
        {
            InitializeComponent();
            LoadData();
        }
        /// <summary>
        /// The grid is unbound, the INSERT runs, and then the SELECT result is bound again. Both
        /// parameters get the same fiscal year id, so the seed compares only rows of the current
        /// year.
        /// </summary>
        void LoadData()
        {
            // Adds a zero-amount row for this fiscal year for every level/grade pair in
            // StudentFiscalYears that has no LevelShahrie row, comparing pairs as "LevelId-Degree"
            // text. Only positive LevelId and Degree of this fiscal year are taken.
            string SQL = "INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount) " +
"SELECT Distinct LevelId, Degree, " + STVariables.FiscalYearId + " AS FiscalYearId, " +
"0 AS Amount FROM StudentFiscalYears WHERE ( (str(LevelId) +'-' +str(Degree))  NOT IN" +
"(select (str(LevelId) +'-' +str(Degree)) as xxx from LevelShahrie WHERE FiscalYearId=@levelFiscalYearId)) AND(LevelId>0)AND(Degree>0)" +
"AND(FiscalYearId=@fiscalYearId)";
            dgv2.SetDataBinding(null, "Data");  // Temporary disconnet for update.
            common.DBAccess db1 = common.commonFunction.getDB("Level");
            db1.AddParameter("levelFiscalYearId", STVariables.FiscalYearId);
            db1.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db1.ExecuteSQL(SQL);
            // The inner join leaves out LevelShahrie rows whose LevelId has no Level row, so such
            // rows can be seeded but are never shown.
            db1.SelectSql = "SELECT LevelShahrie.*, [Level].[Name] AS LevelTitle " +
" FROM [Level] INNER JOIN LevelShahrie ON [Level].ID = LevelShahrie.LevelId " +
" WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")";
            DataSet ds = db1.GetDataSet();
            dgv2.SetDataBinding(ds.Tables[0], "Data");
        }
        private void frmDocs_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Parses the current row's LevelId cell text. Together with Degree and the fiscal year, it
        /// picks one LevelShahrie row.
        /// </summary>
        long getItemId()
        {
            long id = Convert.ToInt64(((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells["LevelId"].Text);
            return (id);
        }
        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // Numbers each row by its AbsolutePosition as the grid formats it.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }
        /// <summary>
        /// Saves the current row's Amount to the row matched by fiscal year, LevelId and Degree. If
        /// Degree fails to parse, 0 is used.
        /// </summary>
        private void dgv2_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            common.DBAccess db1 = common.commonFunction.getDB("LevelShahrie");
            long degree;
            long.TryParse(((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells["Degree"].Text, out degree);
            db1.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")" +
            "AND(LevelId=" + getItemId() + ")" +
            "AND(Degree=" + degree + ")");
            long l = 0;
            string str1 = "Amount";
            try
            {
                // The fraction is cut off, not rounded: "1250.75" becomes 1250. Empty text becomes
                // 0 and a negative value is raised to 0. Any exception leaves l at 0, so 0 is
                // saved.
                string s = (((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells[str1].Value).ToString();
                if (s.IndexOf(".") >= 0)
                    s = s.Substring(0, s.IndexOf("."));
                if (s.Equals(""))
                    s = "0";
                l = Convert.ToInt64(s);
                if (l < 0)
                    l = 0;
            }
            catch { }
            db1.AddLong(str1, l);
            db1.Update();
            db1.Clear();

            ((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.BeginEdit();
            ((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells["Amount"].Text = l.ToString();
            ((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells["Amount"].Value = l;
            ((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.EndEdit();

        }
        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string k1 = e.KeyCode.ToString().ToUpper();
            CF.HandleKeyDown(this, sender, e);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }
        private void btnSetStudentUnits_Click(object sender, EventArgs e)
        {
            // Passes -1 for both level and grade, where the row link passes real ids. A count of
            // zero or less shows the second message.
            int c = CF.RestoreShahrieForLevel(-1, -1);
            if (c > 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small1, btnSetStudentUnits, "با موفقيت انجام گرديد", true);
            }
            else
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small1, btnSetStudentUnits, "شهريه هيچ دانش آموزي بروزرساني نگرديد", true);
        }

        private void dgv2_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // Only the btnRestoreShahrie link column acts; clicks on other link columns are
            // ignored.
            if (e.Column.Key.Equals("btnRestoreShahrie"))
            {
                int c = CF.RestoreShahrieForLevel(getItemId(), Convert.ToInt64(((Janus.Windows.GridEX.GridEX)dgv2).CurrentRow.Cells["Degree"].Text));
                if (c > 0)
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small1, btnSetStudentUnits, "با موفقيت انجام گرديد", true);
                }
                else
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small1, btnSetStudentUnits, "هيچ دانش آموزي در اين مقطع و پايه نمي باشد", true);
            }
        }

        /// <summary>
        /// The pair to select after the next reload; -1 means nothing is pending.
        /// </summary>
        long selectedLevel = -1;
        long selectedDegree = -1;

        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmSelectLevelDegree frmSel = new frmSelectLevelDegree();
            frmSel.ShowDialog();
            selectedLevel = -1;
            selectedDegree = -1;
            // The choice is used only when the dialog ends in NEXT_STATE. If the pair already
            // exists, nothing is inserted or reloaded, and these fields keep their values until
            // the next row count change.
            if (frmSel.winState == common.vars.NEXT_STATE)
            {
                selectedLevel = frmSel.Levels.SelectedItem.ID;
                selectedDegree = frmSel.Degree.Value;

                common.DBAccess db = common.commonFunction.getDB("LevelShahrie");
                string cond = "(LevelId=@levelId)" +
                "  AND(Degree=@degree) " +
                "AND(FiscalYearId=@fiscalYearId)";
                db.AddParameter("levelId", frmSel.Levels.SelectedItem.ID);
                db.AddParameter("degree", frmSel.Degree.Value);
                db.AddParameter("fiscalYearId", STVariables.FiscalYearId);

                db.SetCondition(cond);
                if (db.GetCount() == 0)
                {
                    // The INSERT reuses the three parameters added above without adding them
                    // again.
                    db.RemoveCondition();
                    string sql = "INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount) " +
                    " VALUES(@levelId, @degree, @fiscalYearId, 0)";
                    db.ExecuteSQL(sql);
                    LoadData();
                }
            }

        }

        private void dgv2_RowCountChanged(object sender, EventArgs e)
        {
            // The pair is compared as text against each row's cells. It is cleared afterwards so
            // that later reloads do not move the cursor.
            if ((selectedLevel > 0) && (selectedDegree > 0))
            {
                foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
                {
                    if (row.Cells["LevelId"].Value.ToString().Equals(selectedLevel.ToString())
                        && row.Cells["Degree"].Value.ToString().Equals(selectedDegree.ToString()))
                    {
                        dgv2.MoveTo(row);
                        break;
                    }
                }
                selectedLevel = -1;
                selectedDegree = -1;
            }
        }
    }
}
