/*
 * Shows a docked edit form for one row of a property-related table, with inputs that come from the
 * TableFieldsSetting rows for that table, sorted by rowOrder. The constructor builds a label and
 * an input control for each setting row and stores each control on its TableFieldClass. It then
 * loads the row whose ID matches itemId into those controls. On confirm, every field is validated
 * in order and the values are written back according to each field's Type. A new row with a fresh
 * ID is inserted when itemId is -1; otherwise the row with that ID is updated. The fields list is
 * the shared state that loading, validation and saving all walk through.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;
using Combo;

namespace SchoolAccounting
{
    public class frmOtherPropertyEdit : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// LableWidth and ControlWidth fix the size of every generated label and input, and
        /// together with a 22 pixel allowance they decide where each row starts inside groupBox1.
        /// </summary>
        public const int LableWidth = 160;
        public const int ControlWidth = 330;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Disposes the designer container, which owns imageList1; base.Dispose takes care of the
        /// child controls.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout. The group box and both buttons are children of flowLayoutPanel1, which
        /// places them in the order they are added (group box, confirm, close), so the Location
        /// values set here do not decide where they appear. KeyPreview lets the form's KeyDown
        /// handler see keys before the focused input does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOtherPropertyEdit));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "New.png");
            this.imageList1.Images.SetKeyName(2, "OK.png");
            this.imageList1.Images.SetKeyName(3, "Print.png");
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageIndex = 2;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(520, 317);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(78, 28);
            this.button1.TabIndex = 1;
            this.button1.Text = "تائيد";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.ImageIndex = 0;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(438, 317);
            this.button2.Margin = new System.Windows.Forms.Padding(2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 28);
            this.button2.TabIndex = 2;
            this.button2.Text = "بستن";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(78, 6);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(519, 307);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoScrollMinSize = new System.Drawing.Size(600, 700);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.button1);
            this.flowLayoutPanel1.Controls.Add(this.button2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(4);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(559, 363);
            this.flowLayoutPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(582, 383);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(530, 421);
            this.Name = "frmOtherPropertyEdit";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيم مشخصات ملک";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOtherPropertyEdit_KeyDown);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Owns imageList1 and is what Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays at CANCEL_STATE unless confirm passes validation; button1_Click switches it to
        /// NEXT_STATE before saving and closing, and the close button leaves it unchanged.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        /// <summary>
        /// Holds one entry per setting row, in rowOrder. Each entry also carries its generated
        /// label and input, so loadData, CheckOtherField and SaveProperty reach the controls only
        /// through this list.
        /// </summary>
        System.Collections.Generic.List<TableFieldClass> fields = new System.Collections.Generic.List<TableFieldClass>();
        
        /// <summary>
        /// A value of -1 marks a new row: loadData then finds nothing to show, and SaveProperty
        /// inserts and replaces this value with the key it generates.
        /// </summary>
        public long itemId = -1;
        string tableName = "";
        /// <summary>
        /// Key column name, set to "ID" in the constructor and used in the load, update and insert
        /// steps.
        /// </summary>
        string pkField = "";
        
        /// <summary>
        /// Captions are picked case-insensitively for six tables; any other name keeps the designer
        /// caption and an empty group box title. Controls must be built before loadData runs,
        /// because loading writes into the inputs that CreateTableColtrols stores on each field.
        /// </summary>
        public frmOtherPropertyEdit(string tableName, long itemId)
        {
            InitializeComponent();
            this.tableName = tableName;
            this.itemId = itemId;
            pkField = "ID";
            switch (tableName.ToLower())
            {
                case "estates":
                    this.Text = "ثبت مشخصات ملک";
                    groupBox1.Text = "مشخصات ملک را تکميل کنيد";
                    break;
                case "watergrants":
                    this.Text = "ثبت مشخصات امتياز آب";
                    groupBox1.Text = "مشخصات امتياز آب را تکميل کنيد";
                    break;
                case "electricitygrants":
                    this.Text = "ثبت مشخصات امتياز برق";
                    groupBox1.Text = "مشخصات امتياز برق را تکميل کنيد";
                    break;
                case "gasgrants":
                    this.Text = "ثبت مشخصات امتياز گاز";
                    groupBox1.Text = "مشخصات امتياز گاز را تکميل کنيد";
                    break;
                case "phonegrants":
                    this.Text = "ثبت مشخصات امتياز تلفن";
                    groupBox1.Text = "مشخصات امتياز تلفن را تکميل کنيد";
                    break;
                case "mobilegrants":
                    this.Text = "ثبت مشخصات امتياز موبايل";
                    groupBox1.Text = "مشخصات امتياز موبايل را تکميل کنيد";
                    break;

            }
            CreateTableColtrols();
            loadData();
        }
        
        private void loadData()
        {
            // Fetches the single row whose key equals itemId; when itemId is -1 or the row is
            // missing, the dataset is empty and every input keeps its blank default.
            DBAccess db = commonFunction.getDB(tableName);
            db.SetCondition(pkField+"="+ itemId);
            DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds)) return;
            DataRow dr = ds.Tables[0].Rows[0];
            if (fields.Count == 0)
                return;
            foreach (TableFieldClass f in fields)
            {
                // Only the four known control kinds are filled; a field with any other Control
                // value is skipped here, just as it got no input when the controls were built.
                switch (f.Control.ToLower())
                {
                    case "text":
                        ((TextBox)f.input).Text = dr[f.Name].ToString();
                        break;
                    case "combo1":
                        // Lookup columns are parsed from their text. A null or non-numeric value
                        // (DBNull prints as "", and Convert.ToInt64("") throws) is swallowed and
                        // leaves -1, which the combo receives as its selected value.
                        long Id1 = -1;
                        try
                        {
                            Id1 = Convert.ToInt64(dr[f.Name].ToString());
                        }
                        catch
                        {
                        }
                        ((Combo.Combo)f.input).selectedValue = Id1;
                        break;
                    case "combo2":
                        long Id2 = -1;
                        try
                        {
                            Id2 = Convert.ToInt64(dr[f.Name].ToString());
                        }
                        catch
                        {
                        }
                        ((common.SearchBox)f.input).SelectedValue = Id2;
                        break;
                    // Dates are stored as numbers. Only positive values are pushed into the
                    // FaDate, so a column holding 0, null or unparsable text leaves the date input
                    // empty.
                    case "fadate":
                        long Id4 = -1;
                        try
                        {
                            Id4 = Convert.ToInt64(dr[f.Name].ToString());
                        }
                        catch
                        {
                        }
                        if (Id4 > 0)
                        {
                            ((FaDate)f.input).SetDate(Id4);
                        }
                        break;


                }
            }
        }
        /// <summary>
        /// Reads a table's field definitions from TableFieldsSetting, sorted by rowOrder, and turns
        /// each row into a TableFieldClass; returns null rather than an empty array when there are
        /// none.
        /// </summary>
        public TableFieldClass[] getTableFields(string table)
        {
            // Single quotes in the table name are doubled before it goes into the literal, so O'X
            // becomes [table]='O''X'; a null name yields [table]=''.
            string condition = "[table]='" + (table == null ? null : table.Replace("'", "''")) + "'";
            DBAccess db = commonFunction.getDB("TableFieldsSetting");
            db.SetCondition(condition);
            db.SetOrderBy("rowOrder");

            System.Data.DataSet ds = db.GetDataSet();
            if (commonFunction.isDataSetEmpty(ds))
            {
                return null;
            }
            TableFieldClass[] fs = new TableFieldClass[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                fs[i] = new TableFieldClass();
                fs[i].table = dr["table"].ToString();
                fs[i].Title = dr["title"].ToString();
                fs[i].Control = dr["Control"].ToString();
                // These flags are true only when the column text is exactly "1"; values such as
                // "true" or "2" read as false.
                fs[i].isManditory = dr["isManditory"].ToString().Equals("1");
                fs[i].Name = dr["Name"].ToString();
                fs[i].otherTableName = dr["otherTableName"].ToString();
                fs[i].Type = dr["Type"].ToString();
                // rowOrder must hold integer text; a null or non-numeric value throws here and
                // stops the whole load.
                fs[i].rowOrder = Convert.ToInt32(dr["rowOrder"].ToString());
                fs[i].isNumeric = dr["isNumeric"].ToString().Equals("1");
                i++;
            }

            return fs;
        }

        /// <summary>
        /// Rebuilds the field list and its controls from scratch; clearing both first means that
        /// calling it a second time does not duplicate controls.
        /// </summary>
        private void CreateTableColtrols()
        {
            groupBox1.Controls.Clear();
            TableFieldClass[] dbfields = getTableFields(tableName);
            fields.Clear();
            if (dbfields != null)
            {
                fields.AddRange(dbfields);
            }
            if (fields.Count == 0) return;
            int i = 1;
            // column is the x of each input, leaving room for the 330-wide input, a 7 pixel gap
            // and the 160-wide label. With the designer width of 519 it is 519 - (160 + 330 + 22)
            // = 7, which puts the label at 344 and ends it at 504.
            int column = groupBox1.Width - (LableWidth + ControlWidth + 22);
            // Rows start 25 pixels down and step by 34, so field n sits at y = 25 + 34(n-1): 25,
            // 59, 93 and so on.
            int Y = 25;
            foreach (TableFieldClass f in fields)
            {
                CreateFieldControl(f, i++, column, Y);
                Y = Y + 34;
            }
            // The group box grows to fit the rows, and the form adds 100 pixels for its caption
            // and buttons. With 5 fields the box is 25 + 5*34 = 195 high and the form is 295.
            groupBox1.Height = 25 + fields.Count * 34;
            this.Height = 100 + groupBox1.Height;
        }
        
        /// <summary>
        /// Adds a right-aligned label to the right of the input, for the right-to-left layout, and
        /// then one input at (posX, posY) chosen by the Control kind; the label and input share
        /// tabIndex. Both are stored on the field so later steps can find them; an unknown Control
        /// kind gets only the label and no input.
        /// </summary>
        private void CreateFieldControl(TableFieldClass c, int tabIndex, int posX, int posY)
        {
            Label lbl = new System.Windows.Forms.Label();
            lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lbl.Location = new System.Drawing.Point(posX + (ControlWidth + 7), posY);
            lbl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lbl.Name ="lbl"+ c.Name;
            lbl.Size = new System.Drawing.Size(LableWidth, 26);
            lbl.TabIndex = tabIndex;
            lbl.Text = c.Title +" :";
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            groupBox1.Controls.Add(lbl);
            c.lbl = lbl;
            switch (c.Control.ToLower())
            {
                case "text":
                    TextBox txt = new TextBox();
                    txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                    txt.Location = new System.Drawing.Point(posX, posY);
                    txt.Name = "txt"+ c.Name;
                    txt.Size = new System.Drawing.Size(ControlWidth, 23);
                    txt.TabIndex = tabIndex;
                    // Text inputs accept at most 48 characters, whatever the column type.
                    txt.MaxLength = 48;
                    groupBox1.Controls.Add(txt);
                    c.input = txt;
                    break;
                case "combo1":
                    Combo.Combo cmb1 = new Combo.Combo();
                    cmb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
                    cmb1.Location = new System.Drawing.Point(posX, posY);
                    cmb1.Name ="cmb"+ c.Name;
                    cmb1.tableName = c.otherTableName;
                    cmb1.fieldName = c.Name;
                    cmb1.Size = new System.Drawing.Size(ControlWidth, 23);
                    cmb1.TabIndex = tabIndex;
                    cmb1.btnEditVisible = false;
                    cmb1.BackColor = Color.White;
                    cmb1.btnEditVisible = false;
                    // FillFromDb is passed as a delegate, so a single table-name switch in
                    // fillCombo serves both combo1 and combo2 inputs.
                    fillCombo(cmb1.FillFromDb, c.otherTableName);
                    groupBox1.Controls.Add(cmb1);
                    c.input = cmb1;
                    break;
                case "combo2":
                    // The same lookup tables as combo1, picked by code or title.
                    SearchBox sb2 = new SearchBox();
                    sb2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    sb2.Location = new System.Drawing.Point(posX, posY);
                    sb2.Name = "sb" + c.Name;
                    sb2.Size = new System.Drawing.Size(ControlWidth, 23);
                    sb2.TabIndex = tabIndex;
                    fillCombo(sb2.FillFromDb, c.otherTableName);
                    groupBox1.Controls.Add(sb2);
                    c.input = sb2;
                    break;
                case "fadate":
                    FaDate faDate = new FaDate();
                    faDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Right)));
                    faDate.BackColor = System.Drawing.Color.White;
                    faDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    faDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    faDate.Location = new System.Drawing.Point(posX, posY);
                    faDate.Margin = new System.Windows.Forms.Padding(0);
                    faDate.MaximumSize = new System.Drawing.Size(635, 23);
                    faDate.MinimumSize = new System.Drawing.Size(116, 21);
                    faDate.Name ="date"+ c.Name;
                    faDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                    faDate.Size = new System.Drawing.Size(ControlWidth, 23);
                    faDate.TabIndex =tabIndex;
                    groupBox1.Controls.Add(faDate);
                    c.input = faDate;
                    break;

            }
        }
        
        /// <summary>
        /// Maps a lookup table name, case-insensitively, to its search setting and calls fill with
        /// a new DB handle and that setting. For any other name fill is never called and the input
        /// stays empty.
        /// </summary>
        private void fillCombo(Action<DBAccess, SearchFormItems> fill, string tableName)
        {
            switch (tableName.ToLower())
            {
                case "estatefunctionaltypes":
                    fill(commonFunction.getDB(), common.CF.GetEstateFunctionalTypesSearchSetting());
                    break;
                case "estatelicencestates":
                    fill(commonFunction.getDB(),common.CF.GetEstateLicenceStatesSearchSetting());
                    break;
                case "estatelicencetypes":
                    fill(commonFunction.getDB(),common.CF.GetEstateLicenceTypesSearchSetting());
                    break;
                case "estatelordtypes":
                    fill(commonFunction.getDB(),common.CF.GetEstateLordTypesSearchSetting());
                    break;
                case "estatepositions":
                    fill(commonFunction.getDB(),common.CF.GetEstatePositionsSearchSetting());
                    break;
                case "pipesizes":
                    fill(commonFunction.getDB(),common.CF.GetPipeSizesSearchSetting());
                    break;
                case "tarifftypes":
                    fill(commonFunction.getDB(),common.CF.GetTariffTypesSearchSetting());
                    break;

            }
        }
        
        /// <summary>
        /// Whole-number check used for long fields. The input is trimmed, so " 42 " passes, while
        /// "12.5" or "" fails because Convert.ToInt64 throws.
        /// </summary>
        private Boolean isNumeric(string value)
        {
            try
            {
                Convert.ToInt64(value.Trim());
                return true;}
            catch { return false; }
        }
        
        /// <summary>
        /// Decimal check used for bigint fields; "12.5" passes here although it fails isNumeric.
        /// </summary>
        private Boolean isNumericDecimal(string value)
        {
            try
            {
                Convert.ToDecimal(value.Trim());
                return true;
            }
            catch { return false; }
        }
        
        private Boolean isNumericDouble(string value)
        {
            try
            {
                Convert.ToDouble(value.Trim());
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// The mandatory date check treats a result of 0 or less as no date chosen.
        /// </summary>
        public long getDate(FaDate faDate)
        {
            return faDate.GetDateLong();
        }

        /// <summary>
        /// Checks one field; on failure it focuses the field's input, shows a message and returns
        /// false. Control kinds with no rule, and fields that pass, return true.
        /// </summary>
        bool CheckOtherField(TableFieldClass f)
        {
            switch (f.Control.ToLower())
            {
                // A mandatory text field must be non-blank after trimming, so a field holding only
                // spaces counts as empty.
                case "text":
                    if (f.isManditory && ((TextBox)f.input).Text.Trim().Equals(""))
                    {
                        f.input.Focus();
                        FarsiMSGBox.Show(f.Title + " را وارد کنيد");
                        return false;
                    }
                    // Text fields flagged isNumeric get a number check, and an empty optional
                    // field skips it. The check parses as double in the current culture, so
                    // decimals pass.
                    if (!((TextBox)f.input).Text.Trim().Equals("") && f.isNumeric)
                    {
                        try
                        {
                            Convert.ToDouble(((TextBox)f.input).Text.Trim());
                        }
                        catch
                        {
                            f.input.Focus();
                            FarsiMSGBox.Show(f.Title + " را بصورت عددي وارد کنيد");
                            return false;
                        }
                    }
                    // A long field is saved with Convert.ToInt64, so it must hold a whole number; a
                    // bigint field is saved with Convert.ToDecimal, so it must hold a number.
                    if (!((TextBox)f.input).Text.Trim().Equals("") &&
                        ((f.Type.ToLower().Equals("long") && !isNumeric(((TextBox)f.input).Text)) ||
                         (f.Type.ToLower().Equals("bigint") && !isNumericDecimal(((TextBox)f.input).Text))))
                    {
                        f.input.Focus();
                        FarsiMSGBox.Show(f.Title + " را بصورت عددي وارد کنيد");
                        return false;
                    }
                    break;
                case "combo1":
                    // A combo1 value of 0 or less counts as no choice, so the -1 that loadData
                    // sets for missing values is treated as unselected.
                    if (f.isManditory && ((Combo.Combo)f.input).selectedValue <= 0)
                    {
                        f.input.Focus();
                        FarsiMSGBox.Show(f.Title + " را انتخاب کنيد");
                        return false;
                    }
                    break;
                case "combo2":
                    if (f.isManditory && ((SearchBox)f.input).SelectedItem.ID <= 0)
                    {
                        f.input.Focus();
                        FarsiMSGBox.Show(f.Title + " را انتخاب کنيد");
                        return false;
                    }
                    break;
                case "fadate":
                    if (f.isManditory && getDate(((FaDate)f.input)) <= 0)
                    {
                        f.input.Focus();
                        FarsiMSGBox.Show(f.Title + " را انتخاب کنيد");
                        return false;
                    }
                    break;

            }
            return true;
        }

        /// <summary>
        /// Stops at the first failing field in rowOrder, so the user sees one message at a time and
        /// focus lands on the earliest bad field; with no fields, validation always passes.
        /// </summary>
        Boolean isDataEntryValid()
        {
            if (fields.Count == 0) return true;
            foreach (TableFieldClass f in fields)
            {
                if (!CheckOtherField(f)) return false;
            }
            return true;
        }
        
        /// <summary>
        /// Saves only after every field passes, and sets winState before saving and closing.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            if (!isDataEntryValid()) return;
            winState = vars.NEXT_STATE;
            SaveProperty();
            this.Close();
        }
        
        void SaveProperty()
        {
            // Collects column values on a fresh handle for the form's table: SchoolId from the
            // current organisation setting, then one value per field chosen by its Type. Fields
            // whose Type is not string, long or bigint are not written.
            DBAccess db = commonFunction.getDB(tableName);
            db.AddLong("SchoolId", Properties.Settings.Default.currentOrgId);
            string value;
            foreach (TableFieldClass f in fields)
            {
                switch (f.Type.ToLower())
                {
                    // String columns store the text as shown: the typed text, the combo's selected
                    // text, the search box title, or the date's string form rather than its
                    // number.
                    case "string":
                        value = "";
                        if (f.Control.ToLower().Equals("text"))
                            value = ((TextBox)f.input).Text.Trim();
                        else if (f.Control.ToLower().Equals("combo1"))
                            value = ((Combo.Combo)f.input).selectedText.Trim();
                        else if (f.Control.ToLower().Equals("combo2"))
                            value = ((SearchBox)f.input).SelectedItem.Title;
                        else if (f.Control.ToLower().Equals("fadate"))
                            value = ((FaDate)f.input).GetDateString();
                        db.AddString(f.Name, value);
                        break;
                    // Long columns store the numeric side: the typed text, the combo or search box
                    // ID, or the date number. Empty text becomes 0, so an optional blank long
                    // field saves as 0; validation has already required whole-number text for
                    // these fields.
                    case "long":
                        value = "0";
                        if (f.Control.ToLower().Equals("text"))
                            value = ((TextBox)f.input).Text.Trim();
                        else if (f.Control.ToLower().Equals("combo1"))
                            value = ((Combo.Combo)f.input).selectedValue.ToString().Trim();
                        else if (f.Control.ToLower().Equals("combo2"))
                            value = ((SearchBox)f.input).SelectedItem.ID.ToString().Trim();
                        else if (f.Control.ToLower().Equals("fadate"))
                            value = getDate(((FaDate)f.input)).ToString();
                        if (value.Equals("")) value = "0";
                        db.AddLong(f.Name, Convert.ToInt64(value));
                        break;
                    // Bigint columns use the same sources as long but are written as decimal, so
                    // their validation only requires text that Convert.ToDecimal accepts.
                    case "bigint":
                        value = "0";
                        if (f.Control.ToLower().Equals("text"))
                            value = ((TextBox)f.input).Text.Trim();
                        else if (f.Control.ToLower().Equals("combo1"))
                            value = ((Combo.Combo)f.input).selectedValue.ToString().Trim();
                        else if (f.Control.ToLower().Equals("combo2"))
                            value = ((SearchBox)f.input).SelectedItem.ID.ToString().Trim();
                        else if (f.Control.ToLower().Equals("fadate"))
                            value = getDate(((FaDate)f.input)).ToString();
                        if (value.Equals("")) value = "0";
                        db.AddDecimal(f.Name, Convert.ToDecimal(value));
                        break;
                }
            }

            // Counts every save, whether it inserts or updates.
            Properties.Settings.Default.OtherPropertyCount++;
            // When itemId is -1 the save inserts. The key comes from GetProperValue, is added as a
            // column, and stays in itemId after the insert; the event log records Add with the new
            // key and the form caption.
            if (this.itemId == -1)
            {
                itemId = db.GetProperValue(pkField);
                db.AddLong(pkField, itemId);
                db.Insert();
                EventsLogManager.SaveEvent(new EventsLogClass("اموال غير منقول", this.Text, itemId, itemId, EventLogOperation.Add));
                FarsiMSGBox.Show("با موفقيت ثبت گرديد");
            }
            else
            {
                // Existing rows are updated by key with the same set of columns and logged as
                // Edit; unlike an insert, no success message is shown.
                db.SetCondition(pkField+"=" + itemId);
                db.Update();
                EventsLogManager.SaveEvent(new EventsLogClass("اموال غير منقول", this.Text, itemId, itemId, EventLogOperation.Edit));

            }
        }
        
        /// <summary>
        /// Closes without validating or saving, so winState keeps its value.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Because KeyPreview is on, every key pressed anywhere on the form reaches this handler,
        /// which passes it to the shared handler along with this form.
        /// </summary>
        void frmOtherPropertyEdit_KeyDown(object sender, KeyEventArgs e)
        {
            frmInterface.HandleKeyDown(this, sender, e);
        }
    }

}
