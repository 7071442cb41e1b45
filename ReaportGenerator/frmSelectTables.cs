/*
 * Shows every base-info table as a checkbox, ticked when the owner's dgvTables already has a row
 * for it, and keeps the owner in step as boxes change. Ticking a box adds the table through
 * owner.AddTable and TableChecked. Clearing a box calls TableUnChecked before removing the grid
 * row. FindRow matches grid rows to tables by database name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// انتخاب جداول ورودي گزارش از جداول اطلاعات پايه. علامت زدن يک جدول آن را با همه فيلدهايش به گزارش
    /// اضافه مي کند و برداشتن علامت، آن را با فيلدها، شرطها و روابطش از گزارش برمي دارد
    /// </summary>
    public class frmSelectTables : Form
    {
        private frmDesignReaport owner;
        private CheckedListBox lstTables;

        public frmSelectTables(frmDesignReaport owner)
        {
            this.owner = owner;
            lstTables = new CheckedListBox();
            lstTables.Name = "lstTables";
            lstTables.Dock = DockStyle.Fill;
            lstTables.CheckOnClick = true;
            // A null AllTables leaves the list empty.
            if (owner.AllTables != null)
            {
                foreach (TableClass t in owner.AllTables)
                    lstTables.Items.Add(t.FarsiName, FindRow(t) != null);
            }
            lstTables.ItemCheck += new ItemCheckEventHandler(lstTables_ItemCheck);
            this.Controls.Add(lstTables);
            this.Text = "انتخاب جداول ورودي";
            this.Font = owner.Font;
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(260, 320);
        }

        private DataGridViewRow FindRow(TableClass t)
        {
            foreach (DataGridViewRow dr in owner.dgvTables.Rows)
            {
                if (dr.Cells["TableName"].Value.ToString().Equals(t.Name))
                    return dr;
            }
            return null;
        }

        private void lstTables_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The list index equals the AllTables index because the items were added in that
            // order.
            TableClass t = owner.AllTables[e.Index];
            DataGridViewRow dr = FindRow(t);
            // The dr test prevents adding a table whose row already exists, or removing one that
            // has none.
            if (e.NewValue == CheckState.Checked && dr == null)
            {
                owner.AddTable(t);
                owner.TableChecked(t);
            }
            else if (e.NewValue == CheckState.Unchecked && dr != null)
            {
                // TableUnChecked runs while the grid row still exists, and the row is removed
                // afterwards.
                owner.TableUnChecked(t);
                owner.dgvTables.Rows.Remove(dr);
            }
        }
    }
}
