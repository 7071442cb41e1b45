/*
 * Lists every field of the tables currently in the owner's dgvTables and sends the selected ones
 * back to the design form. Each row's Tag holds its table and field pair. Depending on
 * SelectToCondition, the add button either calls owner.AddField or appends a row to
 * owner.dgvCondition. The form stays open, so fields can be added in several rounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// انتخاب فيلدهاي جداول ورودي گزارش: فيلدهاي انتخاب شده به ستونهاي گزارش اضافه مي شوند، يا اگر
    /// SelectToCondition باشد، براي هر کدام يک شرط
    /// </summary>
    public class frmSelectFields : Form
    {
        /// <summary>
        /// Set by the caller after construction and before showing. It is read on Load for the
        /// title and on every add.
        /// </summary>
        public bool SelectToCondition = false;
        private frmDesignReaport owner;
        private ListView lvFields;
        private Button btnAdd;

        public frmSelectFields(frmDesignReaport owner)
        {
            this.owner = owner;
            lvFields = new ListView();
            lvFields.Name = "lvFields";
            lvFields.Dock = DockStyle.Fill;
            lvFields.View = View.Details;
            lvFields.FullRowSelect = true;
            lvFields.HideSelection = false;
            lvFields.Columns.Add("جدول", 110);
            lvFields.Columns.Add("فيلد", 140);
            // Double-clicking reuses the add handler, so it adds every selected row, not only the
            // clicked one.
            lvFields.DoubleClick += new EventHandler(btnAdd_Click);
            // The list is built once here, so tables added to the design later appear only when
            // the form is reopened.
            foreach (DataGridViewRow dr in owner.dgvTables.Rows)
            {
                // Rows whose table lookup gives null, or whose table has no field list, add
                // nothing.
                TableClass t = owner.FindTable(dr.Cells["TableName"].Value.ToString());
                if (t == null || t.Fields == null)
                    continue;
                foreach (FieldClass f in t.Fields)
                {
                    ListViewItem item = new ListViewItem(new string[] { t.FarsiName, f.FarsiName });
                    // btnAdd_Click relies on this order: index 0 is the table and index 1 is the
                    // field.
                    item.Tag = new object[] { t, f };
                    lvFields.Items.Add(item);
                }
            }
            btnAdd = new Button();
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "اضافه شود";
            btnAdd.Dock = DockStyle.Bottom;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            this.Controls.Add(lvFields);
            this.Controls.Add(btnAdd);
            this.Font = owner.Font;
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(300, 360);
            this.Load += new EventHandler(frmSelectFields_Load);
        }

        private void frmSelectFields_Load(object sender, EventArgs e)
        {
            this.Text = SelectToCondition ? "انتخاب فيلد براي شرط" : "انتخاب فيلدهاي گزارش";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Selected fields are handled in list order, each becoming one report column or one
            // condition row.
            foreach (ListViewItem item in lvFields.SelectedItems)
            {
                TableClass t = (TableClass)((object[])item.Tag)[0];
                FieldClass f = (FieldClass)((object[])item.Tag)[1];
                if (!SelectToCondition)
                {
                    owner.AddField(t, f);
                    continue;
                }
                // The new row is taken as the last row, and it is given both the database names
                // and the Persian titles.
                owner.dgvCondition.Rows.Add();
                DataGridViewRow dr = owner.dgvCondition.Rows[owner.dgvCondition.Rows.Count - 1];
                dr.Cells["cTableName"].Value = t.Name;
                dr.Cells["cFieldName"].Value = f.Name;
                dr.Cells["cTableTitle"].Value = t.FarsiName;
                dr.Cells["cFieldTitle"].Value = f.FarsiName;
            }
        }
    }
}
