/*
 * Lets the user pick one entry of a Combo by typing part of its title or code, and reports the
 * pick through winState and getItemId. The constructor stacks a text box over a list view and
 * fills the list at once, and every text change refills it. The list holds at most
 * Combo.MAX_SEARCH_COUNT matches, each tagged with its position in combo.Items. SelectItem uses
 * that position as an index into combo.Values, so Items, ItemsCode and Values are read as parallel
 * lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Combo
{
    /// <summary>
    /// جستجو در اقلام يک Combo: با تايپ بخشي از عنوان يا کد، حداکثر Combo.MAX_SEARCH_COUNT قلم نشان داده
    /// مي شود و با Enter يا دوبار کليک، قلم انتخاب مي شود (winState = 1)
    /// </summary>
    public class frmSearch : Form
    {
        /// <summary>
        /// Stays CANCEL_STATE unless SelectItem succeeds, so closing with Escape or the window
        /// button leaves it unchanged and callers should check it before reading getItemId.
        /// </summary>
        public int winState = common.vars.CANCEL_STATE;
        private Combo combo;
        private TextBox txtSearch;
        private ListView lvItems;
        /// <summary>
        /// -1 until SelectItem stores a value from combo.Values.
        /// </summary>
        private long itemId = -1;

        public frmSearch(Combo combo)
        {
            this.combo = combo;
            txtSearch = new TextBox();
            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);
            lvItems = new ListView();
            lvItems.Dock = DockStyle.Fill;
            lvItems.View = View.Details;
            lvItems.FullRowSelect = true;
            lvItems.MultiSelect = false;
            lvItems.HideSelection = false;
            string codeTitle = "کد", itemTitle = "عنوان";
            if (combo.DBSetting != null)
            {
                // An empty setting keeps the default header, so each column header can be
                // overridden on its own.
                if (!combo.DBSetting.dgvCode.Equals("")) codeTitle = combo.DBSetting.dgvCode;
                if (!combo.DBSetting.dgvTitle.Equals("")) itemTitle = combo.DBSetting.dgvTitle;
            }
            lvItems.Columns.Add(codeTitle, 70);
            lvItems.Columns.Add(itemTitle, 200);
            lvItems.DoubleClick += new EventHandler(lvItems_DoubleClick);
            lvItems.KeyDown += new KeyEventHandler(lvItems_KeyDown);
            this.Controls.Add(lvItems);
            this.Controls.Add(txtSearch);
            this.Font = combo.Font;
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Size = new Size(300, 300);
            this.Text = "جستجو";
            // Runs with empty search text, so the first fill matches every item up to the cap.
            ShowItems();
        }

        public long getItemId()
        {
            return itemId;
        }

        private void ShowItems()
        {
            // ي فارسي به ي عربي برگردانده مي شود، همانند متن تايپ شده در خود Combo
            string text = txtSearch.Text.Trim().Replace("\u06cc", "\u064a");
            lvItems.Items.Clear();
            if (combo.Items == null)
                return;
            // Stops as soon as the cap is reached, so later matches are not shown. For example,
            // with a cap of 50 and 200 matches, only the first 50 in Items order appear.
            for (int i = 0; i < combo.Items.Count && lvItems.Items.Count < Combo.MAX_SEARCH_COUNT; i++)
            {
                // ItemsCode may be null or shorter than Items. A missing code becomes "", which
                // only matches when the search text is empty.
                string code = (combo.ItemsCode != null && i < combo.ItemsCode.Count) ? combo.ItemsCode[i] : "";
                // The title gets the same Yeh normalization as the search text before comparing,
                // while the code is compared as stored.
                if (text.Equals("") || combo.Items[i].Replace("\u06cc", "\u064a").IndexOf(text) >= 0 || code.IndexOf(text) >= 0)
                {
                    ListViewItem item = new ListViewItem(new string[] { code, combo.Items[i] });
                    item.Tag = i;
                    lvItems.Items.Add(item);
                }
            }
            // Preselects the first row so that Enter in the text box picks it without any arrow
            // keys.
            if (lvItems.Items.Count > 0)
                lvItems.Items[0].Selected = true;
        }

        private void SelectItem()
        {
            if (lvItems.SelectedItems.Count == 0 || combo.Values == null)
                return;
            // The Tag holds the index into combo.Items and is used here against combo.Values.
            int index = (int)lvItems.SelectedItems[0].Tag;
            // If Values is shorter than Items, nothing is stored and the form stays open.
            if (index >= combo.Values.Count)
                return;
            itemId = combo.Values[index];
            winState = common.vars.NEXT_STATE;
            this.Close();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            ShowItems();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus into the list so that the arrow keys walk the results, and the
            // list's own KeyDown then handles Enter and Escape.
            if (e.KeyCode == Keys.Enter)
                SelectItem();
            else if (e.KeyCode == Keys.Down)
                lvItems.Focus();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void lvItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SelectItem();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void lvItems_DoubleClick(object sender, EventArgs e)
        {
            SelectItem();
        }
    }
}
