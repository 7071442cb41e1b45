/*
 * A lookup control: a borderless text box beside a search button that picks one row of ID, Title
 * and Code. The rows come either from an in-memory table filled by AddItem or from a database
 * table described by DBSetting. Pressing Enter, or leaving the box after an edit, runs
 * SearchCurrentText: digits are looked up as a code and other text as a title pattern, the first
 * match fills SelectedItem, and ItemSelected is raised. The SelectedValue and SelectedCode setters
 * do the same from code. Every database lookup goes through SearchInDB, which replaces Items with
 * the query result, or leaves the old table emptied when nothing comes back. The flags
 * TextChangeMustBeDetect and SearchTextMustBeDone keep txtTitle_TextChanged apart from text the
 * code itself writes and from the search on Leave. The arrow keys and the button open one reused
 * frmSearchList placed under the control.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Janus.Windows.GridEX;

namespace common
{
    /// <summary>
    /// جستجوگر دادهای جدولی و پایگاهی
    /// </summary>
    [DefaultEvent("ItemSelected")]
    public partial class SearchBox : UserControl
    {
        /// <summary>
        /// کمترین تعداد حروف برای شروع جستجو
        /// </summary>
        private int _MinCharSearch = 3;
        /// <summary>
        /// کمترین تعداد ارقام برای شروع جستجو
        /// </summary>
        private int _MinDigitSearch = 3;
        /// <summary>
        /// بیشترین تعداد رکوردهای نشان داده شده
        /// </summary>
        private int _MaxItemShow = 0;
        /// <summary>
        /// حالت نشان دادن آیتمها در فرم جستجو
        /// </summary>
        private ShowSearchItemMode _ShowItemMode = ShowSearchItemMode.TitleAndCode;
        /// <summary>
        /// جستجوشونده اصلی: براساس عنوان یا کد
        /// </summary>
        private DefaultSearchMode _MainSearchMode = DefaultSearchMode.Title;
        /// <summary>
        /// فرم جستجوگر
        /// </summary>
        private frmSearchList SearchForm;
        /// <summary>
        /// اطلاعات آیتم انتخاب شده
        /// </summary>
        public FoundItemClass SelectedItem = new FoundItemClass();
        /// <summary>
        /// When this and db are both non-null, the SelectedValue and SelectedCode setters and
        /// SearchCurrentText query the database instead of searching Items.
        /// </summary>
        public SearchFormItems DBSetting;
        public DBAccess db;//کلاس مدیریت دسترسی به دادهها
        /// <summary>
        /// داده جستجوشونده
        /// </summary>
        public DataTable Items;
        /// <summary>
        /// فعال بودن یا نبودن کشف خودکار تغییر متن
        /// </summary>
        private Boolean TextChangeMustBeDetect = true;

        public SearchBox()
        {
            InitializeComponent();

            // The in-memory schema is built before anything can add rows. Database results use the
            // same column names through the AS aliases in SearchInDB, so all later code reads ID,
            // Title and Code by name.
            Items = new DataTable("Items");
            Items.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
            Items.Columns.Add(new DataColumn("Title", System.Type.GetType("System.String")));
            Items.Columns.Add(new DataColumn("Code", System.Type.GetType("System.String")));

            // One form instance is created here and shown again by every ShowSearchForm call,
            // rather than a new form being built for each search.
            SearchForm = new frmSearchList(this);

            //تنظیم تولتیپ
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.SetToolTip(btnSearch, "جستجو");
        }
        /// <summary>
        /// دستور تخریب
        /// </summary>
        ~SearchBox()
        {
            if (this.db != null)
                db.Clear();
        }
        /// <summary>
        /// اضافه کردن اقلام به جعبه جستجو
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Title"></param>
        /// <param name="Code"></param>
        public void AddItem(Int64 ID, String Title, String Code)
        {
            // Rows are appended with no key check, so the same ID can appear twice. The ID is
            // written as text and converted by the Int64 column.
            DataRow FoundRow = Items.NewRow();
            FoundRow["ID"] = ID.ToString();
            FoundRow["Title"] = Title;
            FoundRow["Code"] = Code;
            Items.Rows.Add(FoundRow);
        }
        /// <summary>
        /// پاک کردن داده
        /// </summary>
        public void Clear()
        {
            // Only the rows are removed; the table and its columns stay, so AddItem keeps working
            // after a Clear.
            Items.Rows.Clear();
        }
        /// <summary>
        /// پر کردن داده از پایگاه داده
        /// </summary>
        /// <param name="db">مدیر دسترسی به دادهها</param>
        /// <param name="setting">نحوه تعیین داده</param>
        public void FillFromDb(DBAccess db, SearchFormItems setting)
        {
            // db and DBSetting are stored before SearchInDB runs because it reads both. The base
            // condition alone loads the whole allowed list into Items.
            txtTitle.Text = "";
            this.db = db;
            DBSetting = setting;
            this.SearchInDB(DBSetting.baseCondition);
        }
        /// <summary>
        /// نمایش آیتم انتخاب شده
        /// </summary>
        public void ShowCurrentItem()
        {
            //غیر فعال کردن کشف تغییر متن

            TextChangeMustBeDetect = false;

            // An ID above zero marks a real selection, since FoundItemClass starts at -1 and every
            // reset sets -1. Change detection is off around these assignments so
            // txtTitle_TextChanged does not reset the item being shown. Example: TitleAndCode with
            // Code 12 and Title Pen shows [12]Pen; TitleOnly and its aliases fall to the last
            // branch and show the title.
            if (SelectedItem.ID > 0)
            {
                if (ShowItemMode == ShowSearchItemMode.CodeOnly)
                    txtTitle.Text = SelectedItem.Code;
                else if (ShowItemMode == ShowSearchItemMode.TitleAndCode)
                    txtTitle.Text = "[" + SelectedItem.Code + "]" + SelectedItem.Title;
                else
                    txtTitle.Text = SelectedItem.Title;
            }
            else
                txtTitle.Text = "";

            //فعال کردن کشف تغییر متن
            TextChangeMustBeDetect = true;

        }
        /// <summary>
        /// جستجوی رکوردهای دلخواه در پایگاه داده 
        /// </summary>
        /// <param name="condition">شرط جستجو</param>
        public void SearchInDB(String condition)
        {
            // Rows are cleared first, so a query that returns nothing leaves Items empty rather
            // than holding the previous results.
            Clear();
            String sql = "";
            // Only Access and the two SQL Server types build a select list. On Access no TOP is
            // added, so MaxItemShow limits database rows only on SQL Server. On Access a field
            // already named id, title or code (any case) is selected as is.
            if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
            {
                //ID
                if (DBSetting.PKField.ToLower().Equals("id"))
                    sql = "Select  ID, ";
                else
                    sql = "Select (" + DBSetting.PKField + ") AS ID, ";

                //Title
                if (DBSetting.titleField2.Equals(""))
                    if (DBSetting.titleField.ToLower().Equals("title"))
                        sql += " Title ";
                    else
                        sql += " (" + DBSetting.titleField + ")AS Title ";
                else
                    sql += " (" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + ")AS Title ";

                //Code
                if (DBSetting.CodeField.ToLower().Equals("code"))
                    sql = sql + " , Code FROM " + DBSetting.table;
                else
                    sql = sql + " , (" + DBSetting.CodeField + ")AS Code FROM " + DBSetting.table;
            }
            else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql || ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql_Server)
            {
                // Example: MaxItemShow 20, PKField pk, titleField a, titleField2 b, CodeField c
                // and table t give Select TOP 20 (pk) AS ID,  (a + ' ' + b)AS Title  , (c)AS Code
                // FROM t.
                if (MaxItemShow > 0)
                    sql = "Select TOP " + MaxItemShow + " (" + DBSetting.PKField + ") AS ID, ";
                else
                    sql = "Select (" + DBSetting.PKField + ") AS ID, ";

                if (DBSetting.titleField2.Equals(""))
                    sql = sql + " (" + DBSetting.titleField + ")AS Title ";
                else
                    sql = sql + " (" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + ")AS Title ";

                sql = sql + " , (" + DBSetting.CodeField + ")AS Code FROM " + DBSetting.table;
            }

            // The condition and DBSetting.orderByFields go along with the select text. The order
            // of the returned rows decides which row the callers take as Rows[0].
            db.SelectSql = sql;
            db.SetCondition(condition);
            db.SetOrderBy(DBSetting.orderByFields);

            DataSet dsItem = db.GetDataSet();

            if (commonFunction.isDataSetEmpty(dsItem))
                return;

            // Items is replaced by the result table, not filled, so a table taken earlier from
            // GetItems keeps the old rows.
            Items = dsItem.Tables[0];


        }
        /// <summary>
        /// جستجوی رکوردهای دلخواه در جدول حافظه
        /// </summary>
        /// <param name="value">شماره رکورد</param>
        /// <param name="title">عنوان</param>
        /// <param name="code">کد</param>
        /// <returns>جدول دادههای یافته شده</returns>
        public DataTable SearchInDataTable(string value, string title, string code)
        {
            // Only one field is tested: the first non-empty argument among value, title and code
            // wins. Each test is a substring match with String.IndexOf, which is case-sensitive.
            // No argument may be null, since each is checked with Equals.
            DataTable FoundItems = new DataTable("Items");
            FoundItems.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
            FoundItems.Columns.Add(new DataColumn("Title", System.Type.GetType("System.String")));
            FoundItems.Columns.Add(new DataColumn("Code", System.Type.GetType("System.String")));

            if (!value.Equals(""))
            {
                foreach (DataRow dr in Items.Rows)
                {
                    //جستجوی مقدار برای شماره رکورد
                    if (dr["ID"].ToString().IndexOf(value) >= 0)
                    {
                        DataRow FoundRow = FoundItems.NewRow();
                        FoundRow["ID"] = dr["ID"];
                        FoundRow["Title"] = dr["Title"];
                        FoundRow["Code"] = dr["Code"];
                        FoundItems.Rows.Add(FoundRow);
                    }

                    // The cap is checked after each row, so with MaxItemShow 2 the loop stops as
                    // soon as the second match is added. A value of 0 or less means no cap.
                    if (this.MaxItemShow > 0)
                        if (FoundItems.Rows.Count >= this.MaxItemShow)
                            break;


                }
            }
            else if (!title.Equals(""))
            {
                foreach (DataRow dr in Items.Rows)
                {
                    //جستجوی مقدار براساس عنوان
                    if (dr["Title"].ToString().IndexOf(title) >= 0)
                    {
                        DataRow FoundRow = FoundItems.NewRow();
                        FoundRow["ID"] = dr["ID"];
                        FoundRow["Title"] = dr["Title"];
                        FoundRow["Code"] = dr["Code"];
                        FoundItems.Rows.Add(FoundRow);
                    }

                    if (this.MaxItemShow > 0)
                        if (FoundItems.Rows.Count >= this.MaxItemShow)
                            break;
                }
            }
            else if (!code.Equals(""))
            {
                foreach (DataRow dr in Items.Rows)
                {
                    //جستجوی مقدار براساس کد
                    if (dr["Code"].ToString().IndexOf(code) >= 0)
                    {
                        DataRow FoundRow = FoundItems.NewRow();
                        FoundRow["ID"] = dr["ID"];
                        FoundRow["Title"] = dr["Title"];
                        FoundRow["Code"] = dr["Code"];
                        FoundItems.Rows.Add(FoundRow);
                    }

                    if (this.MaxItemShow > 0)
                        if (FoundItems.Rows.Count >= this.MaxItemShow)
                            break;

                }
            }
            else
            {
                // With all three arguments empty, every row is copied, still subject to the
                // MaxItemShow cap.
                foreach (DataRow dr in Items.Rows)
                {
                    DataRow FoundRow = FoundItems.NewRow();
                    FoundRow["ID"] = dr["ID"];
                    FoundRow["Title"] = dr["Title"];
                    FoundRow["Code"] = dr["Code"];
                    FoundItems.Rows.Add(FoundRow);

                    if (this.MaxItemShow > 0)
                        if (FoundItems.Rows.Count >= this.MaxItemShow)
                            break;

                }
            }
            // The result is a new table, so an in-memory search never changes Items.
            return FoundItems;
        }
        /// <summary>
        /// کمترین تعداد حروف برای شروع جستجو
        /// </summary>
        public int MinCharSearch
        {
            get { return this._MinCharSearch; }
            set { _MinCharSearch = value; }
        }
        /// <summary>
        /// کمترین تعداد ارقام برای شروع جستجو
        /// </summary>
        public int MinDigitSearch
        {
            get { return this._MinDigitSearch; }
            set { _MinDigitSearch = value; }
        }
        /// <summary>
        /// بیشترین تعداد رکوردهای نشان داده شده در زمان جستجو
        /// </summary>
        public int MaxItemShow
        {
            // The value serves both as TOP in SQL Server queries and as the row cap in
            // SearchInDataTable.
            get { return this._MaxItemShow; }
            set { _MaxItemShow = value; }
        }
        /// <summary>
        //حالت نشان دادن آیتمها در فرم جستجو
        /// </summary>
        public ShowSearchItemMode ShowItemMode
        {
            get { return this._ShowItemMode; }
            set { _ShowItemMode = value; }
        }
        /// <summary>
        /// جستجوشونده اصلی: براساس عنوان یا کد
        /// </summary>
        public DefaultSearchMode MainSearchMode
        {
            get { return this._MainSearchMode; }
            set { _MainSearchMode = value; }
        }
        /// <summary>
        /// انتخاب آیتم براساس شماره رکورد
        /// </summary>
        public long SelectedValue
        {
            set
            {
                // The selection is reset first. When no row matches, the event still fires, ID
                // stays -1 and ShowCurrentItem empties the box.
                SelectedItem.Code = "-1";
                SelectedItem.Title = "";
                SelectedItem.ID = -1;

                if (db != null && DBSetting != null)
                {
                    // Example: baseCondition (x=1), PKField pk and value 5 give (x=1)AND(pk=5).
                    // SearchInDB then leaves Items holding only that row, so the list stays
                    // narrowed until the next search.
                    String condition = DBSetting.baseCondition;
                    if (condition.Equals(""))
                        condition = "(" + DBSetting.PKField + "=" + value + ")";
                    else
                        condition += "AND(" + DBSetting.PKField + "=" + value + ")";

                    SearchInDB(condition);
                    if (Items.Rows.Count > 0)
                    {
                        SelectedItem.Code = Items.Rows[0]["Code"].ToString();
                        SelectedItem.Title = Items.Rows[0]["Title"].ToString();
                        SelectedItem.ID = Convert.ToInt64(Items.Rows[0]["ID"].ToString());
                    }
                }
                else
                {
                    // The in-memory path matches the ID exactly and takes the first such row.
                    foreach (DataRow dr in Items.Rows)
                    {
                        if (dr["ID"].ToString().Equals(value.ToString()))
                        {
                            SelectedItem.Code = dr["Code"].ToString();
                            SelectedItem.Title = dr["Title"].ToString();
                            SelectedItem.ID = Convert.ToInt64(dr["ID"].ToString());
                            break;
                        }
                    }
                }

                // The event is raised before the text changes. ShowCurrentItem then writes the
                // text with change detection off.
                RaisItemSelectedEvent();
                ShowCurrentItem();
            }
        }
        /// <summary>
        /// انتخاب آیتم براساس کد
        /// </summary>
        public string SelectedCode
        {
            set
            {
                SelectedItem.Code = "-1";
                SelectedItem.Title = "";
                SelectedItem.ID = -1;

                if (db != null && DBSetting != null)
                {
                    String condition = DBSetting.baseCondition;
                    // CodeLiteral formats the code for the current database. Here the code field
                    // must match exactly, unlike the in-memory path below.
                    String codeValue = CodeLiteral(value);
                    if (condition.Equals(""))
                        condition = "(" + DBSetting.CodeField + "=" + codeValue + ")";
                    else
                        condition += "AND(" + DBSetting.CodeField + "=" + codeValue + ")";

                    SearchInDB(condition);

                    if (Items.Rows.Count > 0)
                    {
                        SelectedItem.Code = Items.Rows[0]["Code"].ToString();
                        SelectedItem.Title = Items.Rows[0]["Title"].ToString();
                        SelectedItem.ID = Convert.ToInt64(Items.Rows[0]["ID"].ToString());
                    }
                }
                else
                {
                    // In memory the code is found by substring, and the first matching row in
                    // Items order is taken. For example, 12 picks a row coded 0123 if that row
                    // comes first.
                    DataTable FoundItems = this.SearchInDataTable("", "", value);
                    if (FoundItems.Rows.Count > 0)
                    {
                        SelectedItem.Code = FoundItems.Rows[0]["Code"].ToString();
                        SelectedItem.Title = FoundItems.Rows[0]["Title"].ToString();
                        SelectedItem.ID = Convert.ToInt64(FoundItems.Rows[0]["ID"].ToString());
                    }
                }

                RaisItemSelectedEvent();
                ShowCurrentItem();
            }

        }
        /// <summary>
        /// تبدیل کد به مقدار قابل استفاده در شرط جستجو
        /// </summary>
        private static string CodeLiteral(string value)
        {
            // A null code becomes an empty literal, because TryParse of null returns false: Access
            // gets '' and SQL Server gets N''.
            long number;
            // Single quotes are doubled to keep the literal closed. On SQL Server the code is
            // always text, with the N prefix keeping it Unicode, so A'B becomes N'A''B' and "0012"
            // matches a text code 0012; SQL Server turns it into a number for a number column.
            String text = (value ?? "").Replace("'", "''");
            if (ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql || ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql_Server)
                return "N'" + text + "'";
            // On Access a code that parses as a whole number goes into the condition unquoted.
            // "0012" becomes 12 and is compared as a number.
            if (Int64.TryParse(value, out number))
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "'" + text + "'";
        }
        //ایجاد متغیر رخداد انتخاب آیتم
        public delegate void ItemSelectedCompletedEventHandler(object sender, ItemSelectedEventArgs e);
        /// <summary>
        /// Raised by the selection setters and by SearchCurrentText whether or not a row was found.
        /// A failed lookup arrives with SelectedItem.ID set to -1.
        /// </summary>
        public event ItemSelectedCompletedEventHandler ItemSelected;


        /// <summary>
        /// رخداد انتخاب قلم
        /// </summary>
        public void RaisItemSelectedEvent()
        {
            try
            {
                // With no subscriber the delegate is null, and the throw that follows is absorbed
                // by the empty catch. An exception inside a handler is absorbed the same way, and
                // the handlers after it in the list are not called.
                ItemSelectedEventArgs e = new ItemSelectedEventArgs();
                // The args carry the control's own SelectedItem instance, not a copy, so a handler
                // that keeps it sees later resets and selections.
                e.SelectedItem = this.SelectedItem;
                ItemSelected(this, e);
            }
            catch
            {
            }
        }

        private void SearchBox_Load(object sender, EventArgs e)
        {
            //اصلاح اندازه
            SetSize();
        }
        public void SetSize()
        {

            if (this.Height < 20)
                this.Height = 20;

            // Example: with txtTitle 14 high and Width 128, Height becomes 20 and the button is a
            // 20 by 20 square at the origin. The text box then sits at Left 21 with Width 104. The
            // text box height follows its font, and it drives the control's height.
            this.Height = txtTitle.Height + 6;
            txtTitle.Top = 1;

            btnSearch.Height = btnSearch.Width = Height;
            btnSearch.Top = btnSearch.Left = 0;

            txtTitle.Width = Width - btnSearch.Width - 4;

            txtTitle.Left = (btnSearch.Width + 1);
        }

        /// <summary>
        /// نمایش تمام سطرهای موجود 
        /// </summary>
        /// <returns></returns>
        public DataTable GetItems()
        {
            // This returns the live table. A database search points Items at a new table, so a
            // table fetched earlier does not see later searches.
            return this.Items;
        }

        private void SearchBox_Resize(object sender, EventArgs e)
        {
            //اصلاح اندازه
            SetSize();
        }

        private void SearchBox_FontChanged(object sender, EventArgs e)
        {
            // The font is copied to the text box first so that SetSize uses the text box's new
            // height.
            txtTitle.Font = this.Font;
            SetSize();
        }

        private void SearchBox_EnabledChanged(object sender, EventArgs e)
        {
            // Both child controls follow the control's Enabled state, so a disabled box accepts
            // neither typing nor button clicks.
            txtTitle.Enabled = this.Enabled;
            btnSearch.Enabled = this.Enabled;
        }

        /// <summary>
        /// بازیابی کد وعنوان آیتم بر حسب عنوان یا کد مرحله قبل 
        /// </summary> 
        private void SearchCurrentText()
        {
            // Empty text is turned into 0 so that it takes the numeric path and is looked up as
            // code 0.
            String Text = commonFunction.RepairFarsiText(txtTitle.Text);
            if (Text.Equals(""))
                Text = "0";

            Int64 nm = 0;

            SelectedItem.Code = "-1";
            SelectedItem.Title = "";
            SelectedItem.ID = -1;

            //اگر مقدار وارد شده عدد بود
            if (Int64.TryParse(Text, out nm))
            {
                // Text is 0 here for empty input or a typed 0. Clearing it means a failed lookup
                // puts an empty box back.
                if (Text.Equals("0"))
                    Text = "";

                //مقدار را جستجو کن
                // The digits go as typed, so a code 0012 keeps its zeros.
                SelectedCode = nm == 0 ? "0" : Text.Trim();

                //اگر آیتم پیدا شد
                if (SelectedItem.ID > 0)
                {
                    // SelectedCode has already raised the event and shown the item, so handlers
                    // receive a found code twice.
                    RaisItemSelectedEvent();
                    return;
                }
                else
                {
                    // This assignment runs with change detection on. txtTitle_TextChanged
                    // therefore marks nonempty text for a search on Leave, or raises the event at
                    // once for empty text.
                    this.txtTitle.Text = Text;

                    //جستجو براساس عنوان در پایگاه داده
                    if (db != null && DBSetting != null)
                        this.SearchInDB(DBSetting.baseCondition);

                    RaisItemSelectedEvent();
                    return;
                }
            }
            else
            {
                //اگر متن وارد شده عدد نبود

                if (db != null && DBSetting != null)
                {
                    String condition = DBSetting.baseCondition;
                    // Quotes are doubled and the text is wrapped in % signs for a contains match.
                    // For example, a'b gives LIKE '%a''b%' on Access and LIKE N'%a''b%' on SQL
                    // Server. When titleField2 is set, the two fields joined by a space are
                    // matched as one string.
                    String SqlText = Text.Replace("'", "''");
                    if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                    {
                        if (DBSetting.titleField2.Equals(""))
                        {
                            if (condition.Equals(""))
                                condition = "(" + DBSetting.titleField + " LIKE '%" + SqlText + "%')";
                            else
                                condition += "AND(" + DBSetting.titleField + " LIKE '%" + SqlText + "%')";
                        }
                        else
                        {
                            if (condition.Equals(""))
                                condition = "(" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + " LIKE '%" + SqlText + "%')";
                            else
                                condition += "AND(" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + " LIKE '%" + SqlText + "%')";
                        }
                    }
                    else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql || ConnectionSetting.CurrentDatabaseType == DatabaseType.MSSql_Server)
                    {
                        if (DBSetting.titleField2.Equals(""))
                        {
                            if (condition.Equals(""))
                                condition = "(" + DBSetting.titleField + " LIKE N'%" + SqlText + "%')";
                            else
                                condition += "AND(" + DBSetting.titleField + " LIKE N'%" + SqlText + "%')";
                        }
                        else
                        {
                            if (condition.Equals(""))
                                condition = "(" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + " LIKE N'%" + SqlText + "%')";
                            else
                                condition += "AND(" + DBSetting.titleField + " + ' ' + " + DBSetting.titleField2 + " LIKE N'%" + SqlText + "%')";
                        }

                    }

                    SearchInDB(condition);
                    // The first row in DBSetting.orderByFields order becomes the selection, even
                    // when several titles contain the text.
                    if (Items.Rows.Count > 0)
                    {
                        SelectedItem.Code = Items.Rows[0]["Code"].ToString();
                        SelectedItem.Title = Items.Rows[0]["Title"].ToString();
                        SelectedItem.ID = Convert.ToInt64(Items.Rows[0]["ID"].ToString());
                        ShowCurrentItem();
                        RaisItemSelectedEvent();
                    }
                    else
                    {
                        // On no match the typed text is written back and Items is reloaded with
                        // the base condition, so the list is not left empty by the failed query.
                        this.txtTitle.Text = Text;
                        //جستجو براساس عنوان در پایگاه داده
                        this.SearchInDB(DBSetting.baseCondition);

                        RaisItemSelectedEvent();
                    }
                }
                else
                {
                    // Without a database the title is matched by substring in Items, and the first
                    // matching row wins.
                    DataTable FoundItems = this.SearchInDataTable("", Text, "");
                    if (FoundItems.Rows.Count > 0)
                    {

                        SelectedItem.Code = FoundItems.Rows[0]["Code"].ToString();
                        SelectedItem.Title = FoundItems.Rows[0]["Title"].ToString();
                        SelectedItem.ID = Convert.ToInt64(FoundItems.Rows[0]["ID"].ToString());
                        ShowCurrentItem();
                        RaisItemSelectedEvent();
                    }
                    else
                    {
                        this.txtTitle.Text = Text;
                        RaisItemSelectedEvent();
                    }


                }
            }
        }

        private void txtTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SearchCurrentText();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                ShowSearchForm();
                // Focus moves to the grid after ShowSearchForm has given it to textBox1, so the
                // arrow key starts navigation in the list.
                this.SearchForm.dgv1.Focus();
            }
        }
        /// <summary>
        /// نمایش فرم جستجو
        /// </summary>
        public void ShowSearchForm()
        {
            // نمایش فرم جستجو
            Screen sc = Screen.PrimaryScreen;

            Point pnt = new Point(0, 0);
            // The start point is the button's top-left corner on screen, moved down below the
            // button.
            pnt = this.btnSearch.PointToScreen(pnt);
            pnt.Y += this.btnSearch.Height;

            // Shifting left by the width difference lines up the form's right edge with the
            // control's right edge. Example: a control at screen X 500 and 128 wide with a
            // 300-wide form gives X 328, so the form spans 328 to 628.
            pnt.X -= this.SearchForm.Width - this.Width;

            if (pnt.X <= 0)
                pnt.X = 1;

            if (pnt.Y <= 0)
                pnt.Y = 1;

            // Bounds come from the primary screen's working area. When there is not enough room
            // below, the form moves above the button by its own height plus the button's height.
            if (pnt.X + this.SearchForm.Width > sc.WorkingArea.Width)
                pnt.X = pnt.X - ((pnt.X + this.SearchForm.Width) - sc.WorkingArea.Width);

            if (pnt.Y + this.SearchForm.Height + this.btnSearch.Height > sc.WorkingArea.Height)
                pnt.Y = pnt.Y - (this.SearchForm.Height + this.btnSearch.Height);

            // A final floor of 15 pixels on both axes overrides the earlier adjustments.
            if (pnt.Y < 15)
                pnt.Y = 15;

            if (pnt.X < 15)
                pnt.X = 15;


            // A manual start position makes Show use the Location set here. The form's data is
            // loaded before it is shown.
            this.SearchForm.StartPosition = FormStartPosition.Manual;
            this.SearchForm.Location = pnt;
            this.SearchForm.loadData();
            this.SearchForm.Show();
            this.SearchForm.textBox1.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            ShowSearchForm();
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // With detection on, any edit drops the current selection. Empty text announces the
            // cleared selection at once; other text is left for txtTitle_Leave to search.
            if (TextChangeMustBeDetect)
            {
                SelectedItem.Code = "-1";
                SelectedItem.Title = "";
                SelectedItem.ID = -1;

                if (txtTitle.Text.Trim().Equals(""))
                {
                  RaisItemSelectedEvent();
                    SearchTextMustBeDone = false;
                }
                else
                    SearchTextMustBeDone = true;

            }
        }
        /// <summary>
        /// آیا لازم است متن وارد شده جستجو شود یا نه
        /// </summary>
        private bool SearchTextMustBeDone = false;

        private void txtTitle_Leave(object sender, EventArgs e)
        {
            // The search on leaving runs only after an edit and only when nothing is selected. The
            // pending flag is cleared only inside that branch.
            if (SearchTextMustBeDone)

                if (SelectedItem.ID <= 0)
                {
                    String Text = commonFunction.RepairFarsiText(txtTitle.Text);
                    SearchCurrentText();
                    // A match is kept only if its title or code equals the typed text exactly.
                    // Example: typing pe finds Pen by substring, and ItemSelected fires with Pen.
                    // Pen differs from pe, so the selection is reset and pe is restored, with no
                    // further event.
                    if (!SelectedItem.Title.Equals(Text) && !SelectedItem.Code.Equals(Text))
                    {
                        SelectedItem.Code = "-1";
                        SelectedItem.Title = "";
                        SelectedItem.ID = -1;

                        // Detection is off so that restoring the text skips txtTitle_TextChanged
                        // and its reset and event.
                        TextChangeMustBeDetect = false;

                        this.txtTitle.Text = Text;

                        TextChangeMustBeDetect = true;

                    }

                    SearchTextMustBeDone = false;
                }
        }

        private void SearchBox_BackColorChanged(object sender, EventArgs e)
        {
            // The text box has no border and sits inside this control, so it takes the control's
            // colors to look like one field.
            txtTitle.BackColor = this.BackColor;
        }

        private void SearchBox_ForeColorChanged(object sender, EventArgs e)
        {
            txtTitle.ForeColor = this.ForeColor;
        }
    }
    /// <summary>
    ///  حالت نمایش آیتمهای یافته شده
    /// </summary>
    public enum ShowSearchItemMode
    {
        /// <summary>
        /// فقط نمایش عنوان
        /// </summary>
        TitleOnly = 1,

        /// <summary>
        /// فقط نمایش کد
        /// </summary>
        CodeOnly = 2,

        /// <summary>
        /// عنوان و کد با هم
        /// </summary>
        TitleAndCode = 3,
        /// <summary>
        /// The extra names are aliases with the same values. CodeAndName behaves exactly as
        /// TitleAndCode in ShowCurrentItem, Code as CodeOnly, and the last two as TitleOnly.
        /// </summary>
        CodeAndName = TitleAndCode, Code = CodeOnly, DescriptionToDefault = TitleOnly, S1ORS2ORS3 = TitleOnly
    }
    /// <summary>
    /// جستجوشونده اصلی: براساس عنوان یا کد
    /// </summary>
    public enum DefaultSearchMode
    {
        /// <summary>
        /// براساس عنوان
        /// </summary>
        Title = 1,
        /// <summary>
        /// براساس کد
        /// </summary>
        Code = 2,
        /// <summary>
        /// These names are aliases of Title and compare equal to it.
        /// </summary>
        Name = Title, COMBO_SEARCH = Title, Containing = Title, StartsWith = Title
    }
    //کلاس ایجاد آیتم یافته شده
    /// <summary>
    /// کلاسی برای نگهداری اطلاعات آیتم یافته شده
    /// </summary>
    public class FoundItemClass
    {
        /// <summary>
        /// ID -1 and Code -1 are the no-selection values; the control treats only an ID above zero
        /// as selected.
        /// </summary>
        public long ID = -1;
        public string Code = "-1";
        public string Title = "";
    }
    //رخداد انتخاب مقدار
    /// <summary>
    /// ارسال آیتم انتخاب شده در هنگام جستجو
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// This is the same instance as SearchBox.SelectedItem, so it changes whenever the control
        /// resets or sets its selection.
        /// </summary>
        public FoundItemClass SelectedItem;
    }
}
