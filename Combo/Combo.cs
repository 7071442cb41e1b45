/*
 * A composite control pairs an editable combo box with a search button and an optional edit
 * button, and keeps three index-aligned lists behind the combo: display titles, numeric values and
 * string codes. Items, Values and ItemsCode replace those lists wholesale, while Add and
 * FillFromDb append one row at a time to every list they touch, so a given index names the same
 * entry in each. selectedValue and selectedCode translate between the combo's SelectedIndex and
 * those lists by linear search or index lookup. The search button either opens a frmSearch dialog
 * positioned near the cursor or raises SearchClick, depending on ShowDefaultSearch. Layout,
 * colours and enabled state of the three child controls are kept in step by the resize,
 * visibility, colour and enabled handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using common;
namespace Combo
{
    [System.ComponentModel.DefaultEvent("SelectedIndexChanged")]
    public partial class Combo : UserControl
    {
        private List<string> _items;
        private List<long> _values;
        private List<string> _itemsCode;
        private Color enabledColor;
        private bool _showDefaultSearch = true;
        public Combo()
        {
            InitializeComponent();
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.btnEdit, "ويرايش");
            toolTip1.SetToolTip(this.btnSearch, "جستجو");
            // Remembers the combo's starting back colour so Combo_EnabledChanged can restore it
            // after the control has been greyed out.
            enabledColor = cmbItems.BackColor;
        }
        
        //#=======================================================================
        public List<string> Items
        {
            set
            {
                // Assigning null through the Values and ItemsCode setters leaves them as empty
                // lists, not null, so old values and codes can't stay paired with the new titles.
                Values = null;
                ItemsCode = null;
                if (_items == null)
                {
                    _items = new List<string>();
                }
                else
                {
                    _items.Clear();
                }
                if ((value != null) && (value.Count > 0))
                {
                    // The titles are copied, so later changes to the caller's list don't reach the
                    // combo, although the getter hands back the internal list itself.
                    _items.AddRange(value.ToArray());
                }
                // cmbItems
                cmbItems.Items.Clear();
                // Clearing the text as well as the items keeps stale typed text from staying
                // visible after the list is replaced.
                cmbItems.Text = "";
                if (_items != null)
                {
                    foreach (string item in _items)
                    {
                        cmbItems.Items.Add(item);
                    }
                }
            }
            get
            {
                return _items;
            }
        }
        //#=======================================================================
        public List<long> Values
        {
            set
            {
                // Same replace-by-copy pattern as Items: a null or empty argument yields an empty
                // list, never null, and the combo's displayed items are not touched.
                if (_values == null)
                {
                    _values = new List<long>();
                }
                else
                {
                    _values.Clear();
                }
                if ((value != null) && (value.Count > 0))
                {
                    _values.AddRange(value.ToArray());
                }
            }
            get
            {
                return _values;
            }
        }
        //#=======================================================================
        public List<string> ItemsCode
        {
            set
            {
                // Codes are matched to titles only by position, so the list must be in the same
                // order as Items for selectedCode to work.
                if (_itemsCode == null)
                {
                    _itemsCode = new List<string>();
                }
                else
                {
                    _itemsCode.Clear();
                }
                if ((value != null) && (value.Count > 0))
                {
                    _itemsCode.AddRange(value.ToArray());
                }

            }
            get
            {
                return _itemsCode;
            }
        }
        //#=======================================================================
        public bool ShowDefaultSearch
        {
            get { return _showDefaultSearch; }
            // When false, btnSearch_Click raises SearchClick instead of opening the built-in
            // search form.
            set { this._showDefaultSearch = value; }
        }
        //#=======================================================================
        public string selectedText
        {
            get
            {
                // Returns whatever text is in the edit area, which may be typed text that matches
                // no item.
                return cmbItems.Text;
            }
            set
            {
                cmbItems.Text = value;
            }
        }
        //#=======================================================================
        public int SelectedIndex
        {
            set
            {
                cmbItems.SelectedIndex = value;
            }
            get
            {
                return cmbItems.SelectedIndex;
            }
        }
        //#=======================================================================
        private string _table = "";
        public string tableName
        {
            set
            {
                _table = value;
            }
            get
            {
                return _table;
            }
        }
        //#=======================================================================
        private string _field = "";
        public string fieldName
        {
            set
            {
                _field = value;
            }
            get
            {
                return _field;
            }
        }
        //#=======================================================================
        public bool btnEditVisible
        {
            get
            {
                return this.btnEdit.Visible;
            }
            set
            {
                this.btnEdit.Visible = value;
            }
        }
        //#=======================================================================
        public long selectedValue
        {
            set
            {
                // Linear search for the first index whose value equals the argument; with
                // duplicate values the earliest entry wins. Each assignment to SelectedIndex
                // raises SelectedIndexChanged.
                if (_values != null)
                {
                    if (_values.Count >= 0)
                    {
                        for (int i = 0; i < _values.Count; i++)
                        {
                            if (_values[i] == value)
                            {
                                cmbItems.SelectedIndex = i;
                                return;
                            }
                        }
                        //============
                        cmbItems.SelectedIndex = -1;
                        return;
                    }
                    else
                    {
                        cmbItems.SelectedIndex = -1;
                        return;
                    }
                }
                else
                {
                    cmbItems.SelectedIndex = -1;
                    return;
                }
            }
            get
            {
                // Every failure becomes -1: nothing selected, no value list, or a selected index
                // beyond the value list (for example titles added with the one-argument Add) whose
                // out-of-range exception is caught here.
                try
                {
                    if (cmbItems.SelectedIndex == -1)
                    {
                        throw new System.Exception("هیچ مقداری انتخاب نشده است");
                    }
                    if (_values == null)
                    {
                        throw new System.Exception("هیچ مقداری تعریف نشده است");
                    }
                    return _values[cmbItems.SelectedIndex];
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }
        //#=======================================================================
        public string selectedCode
        {
            set
            {
                // Uses String.Equals, so matching is exact and case-sensitive; a null entry in the
                // code list would throw here.
                if (_itemsCode != null)
                {
                    if (_itemsCode.Count >= 0)
                    {
                        for (int i = 0; i < _itemsCode.Count; i++)
                        {
                            if (_itemsCode[i].Equals(value))
                            {
                                cmbItems.SelectedIndex = i;
                                return;
                            }
                        }
                        //============
                        cmbItems.SelectedIndex = -1;
                        return;
                    }
                    else
                    {
                        cmbItems.SelectedIndex = -1;
                        return;
                    }
                }
                else
                {
                    cmbItems.SelectedIndex = -1;
                    return;
                }
            }
            get
            {
                // Mirrors the selectedValue getter, returning the string "-1" for any failure,
                // including an index the code list doesn't reach.
                try
                {
                    if (cmbItems.SelectedIndex == -1)
                    {
                        throw new System.Exception("هیچ مقداری انتخاب نشده است");
                    }
                    if (_values == null)
                    {
                        throw new System.Exception("هیچ مقداری تعریف نشده است");
                    }
                    return _itemsCode[cmbItems.SelectedIndex];
                }
                catch (Exception)
                {
                    return "-1";
                }
            }
        }
        //#=======================================================================
        public bool isSelected()
        {
            // True for any index 0 or above; SelectedIndex is -1 when the text matches no chosen
            // item.
            return cmbItems.SelectedIndex >= 0;
        }
        //#=======================================================================
        public void Add(string title, long value, string itemCode)
        {
            // Each list is created on first use, so Add works even before Items or Clear have run.
            if (_items == null)
            {
                _items = new List<string>();
            }
            _items.Add(title);
            // The title goes into both _items and the combo so the combo's indexes stay equal to
            // the list indexes.
            cmbItems.Items.Add(title);
            // 
            if (_values == null)
            {
                _values = new List<long>();
            }
            _values.Add(value);
            // 
            if (_itemsCode == null)
            {
                _itemsCode = new List<string>();
            }
            _itemsCode.Add(itemCode);

        }
        //#=======================================================================
        public void Add(string title, long value)
        {
            // Appends a title and value but no code, so the code list ends up shorter than the
            // other two.
            if (_items == null)
            {
                _items = new List<string>();
            }
            _items.Add(title);
            cmbItems.Items.Add(title);
            // 
            if (_values == null)
            {
                _values = new List<long>();
            }
            _values.Add(value);

        }
        //#=======================================================================
        public void Add(string title)
        {
            // Appends only a title; the value and code lists stay shorter and index lookups past
            // their end return -1 or "-1".
            if (_items == null)
            {
                _items = new List<string>();
            }
            _items.Add(title);
            cmbItems.Items.Add(title);

        }
        //#=======================================================================
        public void Clear()
        {
            // After Clear all three lists exist and are empty, which lets selectedValue's setter
            // and getter run without null checks failing.
            if (_items == null)
            {
                _items = new List<string>();
            }
            _items.Clear();
            cmbItems.Items.Clear();
            // 
            if (_values == null)
            {
                _values = new List<long>();
            }
            _values.Clear();
            // 
            if (_itemsCode == null)
            {
                _itemsCode = new List<string>();
            }
            _itemsCode.Clear();
        }
        //#=======================================================================
        public DBAccess db;
        public SearchFormItems DBSetting;
        //#=======================================================================
        public void FillFromDb(DBAccess db, SearchFormItems setting)
        {
            // The access object and settings are kept in public fields, so code elsewhere can read
            // them after the fill.
            this.db = db;
            this.DBSetting = setting;
            // cmbItems ==========================
            Clear();
            string condition = this.DBSetting.baseCondition;
            // 
            db.SetTableName(this.DBSetting.table);
            // The query is built by configuring the shared DBAccess object's table, condition and
            // order before GetDataSet; those settings remain on the object after this method
            // returns.
            db.SetCondition(condition);
            db.SetOrderBy(this.DBSetting.orderByFields);
            DataSet result = db.GetDataSet();
            // An empty result leaves the combo empty, since Clear has already run.
            if (commonFunction.isDataSetEmpty(result))
            {
                return;
            }
            string title;
            string codeItem;
            long l;
            foreach (DataRow habre in result.Tables[0].Rows)
            {
                // The key goes through ToString then Convert.ToInt64, so a non-numeric or empty
                // key value throws out of this method.
                l = Convert.ToInt64(habre[this.DBSetting.PKField].ToString());
                codeItem = habre[this.DBSetting.CodeField].ToString();
                // An empty second title field means one column is shown; otherwise both are joined
                // with a space, so values "A" and "B" display as "A B".
                if (this.DBSetting.titleField2.Equals(""))
                {
                    title = habre[this.DBSetting.titleField].ToString();
                }
                else
                {
                    title = habre[this.DBSetting.titleField].ToString() + " " + habre[this.DBSetting.titleField2].ToString();
                }
                this.Add(title, l, codeItem);
            }
            // cmbItems ==========================
        }
        //=============================
        private void Combo_Resize(object sender, EventArgs e)
        {
            ResizeForm();
        }
        /// <summary>
        /// Lays the children out left to right: edit button, search button, then combo. With a
        /// width of 188 and both 17-pixel buttons visible, search starts at 17, the combo at 34 and
        /// its width is 188 - 17 - 17 = 154.
        /// </summary>
        private void ResizeForm()
        {
            this.btnEdit.Left = 0;
            this.btnEdit.Top = 0;
            //============================
            this.btnSearch.Left = (this.btnEdit.Visible) ? this.btnEdit.Width : 0;
            this.btnSearch.Top = 0;

            //============================
            this.cmbItems.Left = this.btnSearch.Width + this.btnSearch.Left;
            this.cmbItems.Top = 0;
            //==
            this.btnSearch.Height = cmbItems.Height;
            this.btnEdit.Height = cmbItems.Height;
            this.Height = cmbItems.Height;
            // A hidden edit button gives its width back to the combo, so the combo gets 188 - 17 =
            // 171 in the example above.
            this.cmbItems.Width = this.Width - this.btnSearch.Width - ((btnEdit.Visible)?btnEdit.Width:0);
        } //end Of ResizeForm

        private void Combo_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Static, so one value is shared by every Combo in the process.
        /// </summary>
        public static int MAX_SEARCH_COUNT = 30;
        //#===========================================================
        public delegate void SelectedIndexChangedCompletedEventHandler(object sender, EventArgs e);
        public event SelectedIndexChangedCompletedEventHandler SelectedIndexChanged;
        private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no subscribers the event is null and the resulting exception is swallowed,
                // as is any exception thrown by a handler.
                this.SelectedIndexChanged(this, e);
            }
            catch (Exception)
            {
            }
        }
        //#===========================================================
        public delegate void SearchClickCompletedEventHandler(object sender, EventArgs e);
        public event SearchClickCompletedEventHandler SearchClick;
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (this._showDefaultSearch)
            {
                // Only the primary screen's working area is used for the bounds check below.
                Screen theScreen = Screen.PrimaryScreen;
                frmSearch frm = new frmSearch(this);
                frm.StartPosition = FormStartPosition.Manual;
                // Opens the dialog below the cursor unless it would run past the bottom. Example:
                // working height 1040, cursor Y 900, button height 24, form height 300 gives 900 +
                // 24 + 300 = 1224 > 1040, so Top = 900 - 24 - 300 = 576.
                if (Cursor.Position.Y + this.btnSearch.Height + frm.Height > theScreen.WorkingArea.Height)
                {
                    frm.Top = Cursor.Position.Y - this.btnSearch.Height - frm.Height;
                    // If even the position above the cursor goes off the top, the form is pinned
                    // at 1 so its title bar stays reachable.
                    if (frm.Top <= 0)
                    {
                        frm.Top = 1;
                    }
                }
                else
                {
                    frm.Top = Cursor.Position.Y + this.btnSearch.Height;
                }
                // Same rule horizontally: the form goes right of the cursor unless it would
                // overflow the working width, and then to the left.
                if (Cursor.Position.X + this.btnSearch.Width + frm.Width > theScreen.WorkingArea.Width)
                    frm.Left = Cursor.Position.X - this.btnSearch.Width - frm.Width;
                else
                    frm.Left = Cursor.Position.X + this.btnSearch.Width;
                // ShowDialog blocks until the form closes; the selection is applied only when
                // winState is 1 afterwards.
                frm.ShowDialog();
                if (frm.winState == 1)
                {
                    // Going through selectedValue maps the returned id to a combo index, or clears
                    // the selection if no value matches it.
                    this.selectedValue = frm.getItemId();
                }
            }
            else
            {
                try
                {
                    // A missing handler or a throwing one is swallowed, just as for
                    // SelectedIndexChanged.
                    this.SearchClick(this, e);
                }
                catch (Exception)
                {
                }
            }
        }//end Of btnSearch_Click
        //#===========================================================
        public delegate void EditClickCompletedEventHandler(object sender, EventArgs e);
        public event EditClickCompletedEventHandler EditClick;
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.EditClick(this, e);
            }
            catch (Exception)
            {
            }
        }//end Of btnEdit_Click
        //######
        private void Combo_EnabledChanged(object sender, EventArgs e)
        {
            // Child controls are enabled and disabled with the container, and their colour is
            // switched by hand to Silver or back to the remembered colour.
            this.cmbItems.Enabled = this.Enabled;
            this.btnEdit.Enabled = this.Enabled;
            this.btnSearch.Enabled = this.Enabled;
            if (this.Enabled == true)
            {
                this.cmbItems.BackColor = this.enabledColor;
                this.btnEdit.BackColor = this.enabledColor;
                this.btnSearch.BackColor = this.enabledColor;
            }
            else
            {
                this.cmbItems.BackColor = Color.Silver;
                this.btnEdit.BackColor = Color.Silver;
                this.btnSearch.BackColor = Color.Silver;
            }
        }
        private void Combo_BackColorChanged(object sender, EventArgs e)
        {
            // Setting a new back colour also makes it the colour restored on re-enable; a change
            // made while disabled recolours the children immediately, overriding the Silver.
            this.cmbItems.BackColor = this.BackColor;
            this.btnEdit.BackColor = this.BackColor;
            this.btnSearch.BackColor = this.BackColor;
            enabledColor = this.BackColor;
        }
        private void cmbItems_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text moves the caret, so its position is saved first and restored
            // afterwards to let typing continue where it was.
            int selStart = this.cmbItems.SelectionStart;
            // Replaces every occurrence of one form of the letter yeh with the other, so typed
            // text can match items stored in that form.
            this.cmbItems.Text = this.cmbItems.Text.Replace("ی", "ي");
            this.cmbItems.SelectionStart = selStart;
        }
        private void Combo_FontChanged(object sender, EventArgs e)
        {
            // A font change alters the combo's height, and the control is shrunk or grown to match
            // it.
            this.Height = cmbItems.Height;
        }
        //#==========================================
        public delegate void KeyDownChangedCompletedEventHandler(object sender, KeyEventArgs e);
        public event KeyDownChangedCompletedEventHandler ComboKeyDown;
        private void cmbItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key presses in the inner combo are re-raised with the Combo itself as sender,
                // and exceptions are swallowed.
                this.ComboKeyDown(this, e);
            }
            catch (Exception)
            {
            }
        }//end Of cmbItems_KeyDown
        private void Combo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key presses on the container raise the same event, so one ComboKeyDown handler
                // sees keys from both.
                this.ComboKeyDown(this, e);
            }
            catch (Exception)
            {
            }
        }//end Of Combo_KeyDown
        //==============
        private void btnEdit_VisibleChanged(object sender, EventArgs e)
        {
            // Showing or hiding the edit button shifts the search button and changes the combo's
            // width, so the layout is recomputed.
            this.ResizeForm();
        }
        //استفاده برای ذخیره سازی رنگ برنامه
        public static Color Form_Back_Color = Color.Lavender;
    }//end Of Class
}//end Of namespace
