/*
 * A dialog for choosing one record from a table described by SearchFormItems. The constructor
 * loads, once, the rows that match baseCondition in the given order. ShowItems then filters those
 * rows in memory each time the search text changes. When the dialog is accepted, CanAccept copies
 * the selected row into selectedItem, which getSelectedItem returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace basicTable
{
    /// <summary>
    /// انتخاب يک رکورد از جدولي که SearchFormItems نام مي برد (کليد PKField، کد CodeField، عنوان titleField و
    /// titleField2)، با جستجو در کد و عنوان؛ getSelectedItem() رکورد انتخاب شده را مي دهد
    /// </summary>
    public class frmSelectItemFromDB : ReaportGenerator.frmDialog
    {
        private SearchFormItems sfi;
        private DataTable items;
        private TextBox txtSearch;
        private ListView lvItems;
        /// <summary>
        /// Starts as an empty FoundItemClass, so getSelectedItem returns an object even when
        /// nothing was accepted.
        /// </summary>
        private FoundItemClass selectedItem = new FoundItemClass();

        public frmSelectItemFromDB(SearchFormItems sfi) : base("انتخاب", 320, 300)
        {
            this.sfi = sfi;
            Label lblSearch = new Label();
            lblSearch.Text = sfi.lblTitle;
            lblSearch.Dock = DockStyle.Top;
            lblSearch.Height = 16;
            txtSearch = new TextBox();
            txtSearch.Name = "txtSearch";
            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += delegate { ShowItems(); };
            lvItems = new ListView();
            lvItems.Name = "lvItems";
            lvItems.Dock = DockStyle.Fill;
            lvItems.View = View.Details;
            lvItems.FullRowSelect = true;
            lvItems.MultiSelect = false;
            lvItems.HideSelection = false;
            lvItems.Columns.Add(sfi.dgvCode, 80);
            lvItems.Columns.Add(sfi.dgvTitle, 210);
            lvItems.DoubleClick += delegate { btnOk.PerformClick(); };
            this.Controls.Add(lvItems);
            this.Controls.Add(txtSearch);
            this.Controls.Add(lblSearch);
            // Bringing the list to the front makes it dock after the top-docked label and text
            // box, so it fills the space left below them.
            lvItems.BringToFront();

            DBAccess db = commonFunction.getDB(sfi.table);
            db.SetCondition(sfi.baseCondition);
            db.SetOrderBy(sfi.orderByFields);
            DataSet ds = db.GetDataSet();
            db.Clear();
            // An empty result leaves items null, and the list shows nothing.
            items = commonFunction.isDataSetEmpty(ds) ? null : ds.Tables[0];
            ShowItems();
        }

        private void ShowItems()
        {
            string text = txtSearch.Text.Trim();
            lvItems.Items.Clear();
            if (items == null)
                return;
            foreach (DataRow dr in items.Rows)
            {
                string code = dr[sfi.CodeField].ToString();
                string title = dr[sfi.titleField].ToString();
                // An empty titleField2 means the second title field is not used.
                if (!sfi.titleField2.Equals(""))
                    title = title + " " + dr[sfi.titleField2].ToString();
                // A row stays when the search text occurs as a substring of its title or its code.
                // An empty search keeps every row.
                if (!text.Equals("") && title.IndexOf(text) < 0 && code.IndexOf(text) < 0)
                    continue;
                ListViewItem item = new ListViewItem(new string[] { code, title });
                item.Tag = Convert.ToInt64(dr[sfi.PKField].ToString());
                // The row whose key equals sfi.SelectedId is preselected again after each
                // filtering.
                item.Selected = (long)item.Tag == sfi.SelectedId;
                lvItems.Items.Add(item);
            }
        }

        protected override bool CanAccept()
        {
            if (lvItems.SelectedItems.Count == 0)
            {
                FarsiMSGBox.Show("موردي انتخاب نشده است");
                return false;
            }
            ListViewItem item = lvItems.SelectedItems[0];
            selectedItem = new FoundItemClass();
            // The key comes from the item's Tag, which ShowItems stored as a long.
            selectedItem.ID = (long)item.Tag;
            selectedItem.Code = item.SubItems[0].Text;
            selectedItem.Title = item.SubItems[1].Text;
            return true;
        }

        public FoundItemClass getSelectedItem()
        {
            return selectedItem;
        }
    }
}
