/*
 * Lists active employees in a grid, lets the user tick rows, and sends the bills of the ticked
 * employees to a web portal. The constructor fills the grid once through LoadData. A click on the
 * IsChecked column header opens a context menu that can tick all rows, untick all rows or invert
 * the ticks. btnOK_Click first refuses to go on when nothing is ticked or the internet connection
 * check fails. It then fetches each ticked employee's bill over one DBAccess object, joins the
 * bills with MergeDataTable, asks for portal credentials in frmGetPortalPassword and passes the
 * XML form of the data to SendReceiveManager.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Common;
using WeifenLuo.WinFormsUI.Docking;


namespace StudentTeacherManagment
{
    public partial class frmSendEmployeesBillToWeb : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public frmSendEmployeesBillToWeb()
        {
            InitializeComponent();

            // LoadData binds into dgv2, so it has to run after InitializeComponent has created the
            // grid.
            LoadData();

        }
        /// <summary>
        /// While true, dgv2_FormattingRow leaves the RowIndex cell untouched.
        /// </summary>
        bool IsInSetGroupCheck = false;
        /// <summary>
        /// Condition passed to DBAccess.SetCondition, so only rows with IsActive=1 are listed.
        /// </summary>
        string BaseCondition = @"(IsActive=1)";
        void LoadData()
        {
            // Binding null under the same data member "Data" first clears the grid before the new
            // table is bound.
            dgv2.SetDataBinding(null, "Data");

            common.DBAccess db = common.commonFunction.getDB("Employees");
            string sCondition = BaseCondition;
            db.SetCondition(sCondition);
            DataSet ds = db.GetDataSet();

            // Only the first table of the returned DataSet is shown.
            dgv2.SetDataBinding(ds.Tables[0], "Data");
        }

        private void frmDocs_Load(object sender, EventArgs e)
        {

        }
        private long getItemId()
        {
            // Parses the ID cell text of the current row; text that is not a whole number makes
            // Convert.ToInt64 throw.
            long id =
                       Convert.ToInt64(
                           dgv2.CurrentRow.Cells["ID"].Text);
            return id;
        }

       




        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (!IsInSetGroupCheck)
            {
                // RowIndex is written from the row's AbsolutePosition each time the row is
                // formatted, so this cell is never read from the data.
                e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
            }
        }

        private void dgv2_ApplyingFilter(object sender, CancelEventArgs e)
        {
            // Each non-empty filter cell is rewritten through RepairFarsiText before the filter is
            // applied; empty cells are left as they are.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["FirstName"].Value =
                    common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }
            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["LastName"].Value =
                    common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }
            if (!dgv2.FilterRow.Cells["Post"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["Post"].Value =
                    common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Post"].Text);
            }
            if (!dgv2.FilterRow.Cells["InsuranceNumber"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["InsuranceNumber"].Value =
                    common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["InsuranceNumber"].Text);
            }


        }

        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string KeyData = e.KeyCode.ToString().ToUpper();
            // Key handling is handed to CF.HandleKeyDown.
            CF.HandleKeyDown(this, sender, e);
        }

        private void cmbTakingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the query again and binds the fresh table to the grid.
            LoadData();
        }

        private void dgv2_ColumnHeaderClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // Only the IsChecked header opens the selection menu.
            if (e.Column == dgv2.RootTable.Columns["IsChecked"])
            {
                Screen myScreen = Screen.PrimaryScreen;
                int x, y;

                x = Cursor.Position.X;
                // The menu is kept inside the working area. For example, with a width of 1920, a
                // menu width of 186 and a cursor at 1800, the sum is 1986, so x becomes 1734.
                if (x + SelectMenu.Width > myScreen.WorkingArea.Width)
                    x = myScreen.WorkingArea.Width - SelectMenu.Width;

                y = Cursor.Position.Y;
                if (y + SelectMenu.Height > myScreen.WorkingArea.Height)
                    y = myScreen.WorkingArea.Height - SelectMenu.Height;

                SelectMenu.Show(x, y);
            }
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
            {
                // BeginEdit and EndEdit around each change make the grid commit the new value to
                // its row.
                row.BeginEdit();
                row.Cells["IsChecked"].Value = true;
                row.EndEdit();
            }
        }

        private void mnuUnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
            {
                row.BeginEdit();
                row.Cells["IsChecked"].Value = false;
                row.EndEdit();
            }
        }

        private void mnuReverseSeletion_Click(object sender, EventArgs e)
        {
            foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
            {
                row.BeginEdit();
                // A null IsChecked counts as unchecked, so inverting it sets true; any other value
                // is negated as a bool.
                if (row.Cells["IsChecked"].Value == null)
                {
                    row.Cells["IsChecked"].Value = true;
                }
                else
                {
                    row.Cells["IsChecked"].Value = !((bool)row.Cells["IsChecked"].Value);
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// Copies dt2's rows into dt1 by their value arrays, so both tables need the same column
        /// order; dt1 itself is changed and returned. If either table is null the other one is
        /// returned, and if both are null the result is null.
        /// </summary>
        DataTable MergeDataTable(DataTable dt1, DataTable dt2)
        {
            if (dt1 == null)
                return dt2;

            if (dt2 == null)
                return dt1;


            foreach (DataRow dr in dt2.Rows)
            {
                dt1.Rows.Add(dr.ItemArray);
            }


            return dt1;
        }



        private void btnOK_Click(object sender, EventArgs e)
        {

            // This first pass only counts ticked rows, so the warning comes before any database or
            // network work.
            int Count = 0;
            foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
            {
                if ((row.Cells["IsChecked"].Value!=null) && ((bool)row.Cells["IsChecked"].Value == true))
                {
                    Count++;
                }
            }
            if (Count == 0)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, 
                    btnOK, "هيج موردي انتخاب نشده است", true);
                return;
            }
            if (!InternetManager.CheckConnection.IsConnectedToInternet())
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small,
                    btnOK, "ارتباط با اينترنت قطع است", true);
                return;

            }


            common.DBAccess db = common.commonFunction.getDB();
            // The connection is kept open across the per-employee bill queries in the loop below;
            // db.Clear is called after the loop.
            db.KeepConnection = true;

            DataTable dt = null;
            DataTable dt2;
            long EmployeeId;


            foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
            {
                if ((row.Cells["IsChecked"].Value != null) && ((bool)row.Cells["IsChecked"].Value == true))
                {
                    EmployeeId = Convert.ToInt64(row.Cells["ID"].Value.ToString());
                    dt2 = CF.GetEmployeeBill(db, EmployeeId);
                    // For the first ticked employee dt is null, so dt becomes that employee's bill
                    // table; the bills of later employees are appended to it.
                    dt = MergeDataTable(dt, dt2);
                }
            }
            db.Clear();

            frmGetPortalPassword frm = new frmGetPortalPassword();
            frm.ShowDialog();
            // Nothing is sent and no message is shown unless the password dialog ends in
            // NEXT_STATE.
            if (frm.winState == common.vars.NEXT_STATE)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                SendReceiveManager srm = new SendReceiveManager();

                // Sends the username, the hashed password, the current organisation id and the XML
                // made from the DataSet that holds the merged bills.
                if (srm.SendEmployeesBill(frm.GetUsername(),
                    frm.GetHashedPassword(), STVariables.CurrentOrgId,
                     CF.ConvertDataSetToXmlFile(ds,true)))
                {
                    Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small,
                        btnOK, "با موفقيت ارسال گرديد", true);
                    return;
                }
                else
                {
                    // On failure the message also shows srm.ErrorTitle on a new line.
                    Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Smallest,
                        btnOK, "خطا در ارسال اطلاعات"+Environment.NewLine+srm.ErrorTitle, true);
                }
            }
        }



      


    }
}
