/*
 * Lets the user tick employee rows in a filterable grid and hands the choice back to the caller.
 * The constructor builds the controls, stores the condition and loads the rows. btnOK_Click sets
 * winState to NEXT_STATE only when at least one row is ticked. A caller therefore checks winState
 * after the form closes before it reads GetSelectedEmployees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using WeifenLuo.WinFormsUI.Docking;

namespace StudentTeacherManagment
{
    /// <summary>
    /// انتخاب چند کارمند از جدول Employees با شرط BaseCondition؛ GetSelectedEmployees کارمندان
    /// تيک خورده را با آخرين حکمشان برمي گرداند
    /// </summary>
    public class frmSelectEmployees : DockContent
    {
        private string BaseCondition = "";
        /// <summary>
        /// Only btnOK_Click changes this, and only after it finds at least one ticked row.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        private GridEX dgv2;
        private CheckBox chkAll;
        private Button btnOK;
        private Button button8;

        /// <summary>
        /// InitializeComponent must run first so that dgv2 exists. BaseCondition must be stored
        /// before LoadData, because the query filters on it.
        /// </summary>
        public frmSelectEmployees(string BaseCondition)
        {
            InitializeComponent();
            this.BaseCondition = BaseCondition;
            LoadData();
        }

        /// <summary>
        /// Builds every control in code. The grid fills most of the form, the select-all box sits
        /// above it and the two buttons below, and the anchors make the grid stretch when the form
        /// is resized.
        /// </summary>
        private void InitializeComponent()
        {
            // the size first: anchored controls keep their distances to the edges of this size
            ClientSize = new System.Drawing.Size(580, 448);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectEmployees));
            dgv2 = CF.NewGrid(resources, "dgv2", 10, 40, 560, 360);
            dgv2.FilterMode = FilterMode.Automatic;
            dgv2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv2.FormattingRow += new RowLoadEventHandler(dgv2_FormattingRow);
            dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(dgv2_ApplyingFilter);
            chkAll = new CheckBox();
            chkAll.Text = "انتخاب همه";
            chkAll.SetBounds(450, 10, 120, 24);
            chkAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkAll.CheckedChanged += new EventHandler(chkAll_CheckedChanged);
            btnOK = CF.NewButton(this, "btnOK", "تائيد", 490, 410, btnOK_Click);
            button8 = CF.NewButton(this, "button8", "انصراف", 404, 410, delegate { Close(); });
            btnOK.Anchor = button8.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { dgv2, chkAll });
            CancelButton = button8;
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            KeyPreview = true;
            KeyDown += delegate(object sender, KeyEventArgs e) { CF.HandleKeyDown(this, sender, e); };
            Text = "انتخاب پرسنل";
        }

        private void LoadData()
        {
            dgv2.SetDataBinding(null, "Data");
            DBAccess db = commonFunction.getDB("Employees");
            db.SetCondition(BaseCondition);
            db.SetOrderBy("LastName, FirstName");
            DataSet ds = db.GetDataSet();
            db.Clear();
            dgv2.SetDataBinding(ds.Tables[0], "Data");
        }

        private void dgv2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only these three text columns are rewritten, and only when they hold text. The
            // repaired text goes into the cell's Value before the filter is applied, and blank
            // filter cells stay blank.
            foreach (string key in new string[] { "FirstName", "LastName", "Post" })
                if (!dgv2.FilterRow.Cells[key].Text.Equals(""))
                    dgv2.FilterRow.Cells[key].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells[key].Text);
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every row that GetRows returns to the box's state. Each row is wrapped in
            // BeginEdit and EndEdit so that the change is committed.
            foreach (GridEXRow row in dgv2.GetRows())
            {
                row.BeginEdit();
                row.Cells["IsChecked"].Value = chkAll.Checked;
                row.EndEdit();
            }
        }

        private List<GridEXRow> CheckedRows()
        {
            List<GridEXRow> list = new List<GridEXRow>();
            foreach (GridEXRow row in dgv2.GetRows())
                if (row.Cells["IsChecked"].Value != null && (bool)row.Cells["IsChecked"].Value)
                    list.Add(row);
            return list;
        }

        public List<EmployeeClass> GetSelectedEmployees()
        {
            List<EmployeeClass> list = new List<EmployeeClass>();
            DBAccess db = commonFunction.getDB();
            // KeepConnection is set so that this one DBAccess serves every lookup in the loop.
            // Clear is called once, after the loop.
            db.KeepConnection = true;
            foreach (GridEXRow row in CheckedRows())
                list.Add(CF.GetEmployee(db, Convert.ToInt64(row.Cells["ID"].Value.ToString())));
            db.Clear();
            return list;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing ticked, the form stays open and shows a message, so winState remains
            // CANCEL_STATE.
            if (CheckedRows().Count == 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOK, "هيج موردي انتخاب نشده است", true);
                return;
            }
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
