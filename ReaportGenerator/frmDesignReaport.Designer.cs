namespace ReaportGenerator
{
    partial class frmDesignReaport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesignReaport));
            Janus.Windows.GridEX.GridEXLayout dgvData_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectTables = new System.Windows.Forms.Button();
            this.btnSetRealation = new System.Windows.Forms.Button();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.btnDeleteTable = new System.Windows.Forms.DataGridViewButtonColumn();
            this.FarsiTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.chkRowIndex = new System.Windows.Forms.CheckBox();
            this.dgvFields = new System.Windows.Forms.DataGridView();
            this.fTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsLogical = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDeleteField = new System.Windows.Forms.DataGridViewButtonColumn();
            this.fFarsiTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FarsiFieldColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SortType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SortNo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FunctionType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnUp = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnDown = new System.Windows.Forms.DataGridViewImageColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddCondition = new System.Windows.Forms.Button();
            this.dgvCondition = new System.Windows.Forms.DataGridView();
            this.btnDeleteCondition = new System.Windows.Forms.DataGridViewButtonColumn();
            this.MixType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTableTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cFieldTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ConditionValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectData = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnSetting = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnNew = new System.Windows.Forms.Button();
            this.btnList = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnExportText = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.dgvData = new Janus.Windows.GridEX.GridEX();
            this.GridInfoExport = new Janus.Windows.GridEX.Export.GridEXExporter(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(13, 13);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnSetting);
            this.splitContainer1.Panel2.Controls.Add(this.btnNew);
            this.splitContainer1.Panel2.Controls.Add(this.btnList);
            this.splitContainer1.Panel2.Controls.Add(this.btnSaveAs);
            this.splitContainer1.Panel2.Controls.Add(this.btnExportText);
            this.splitContainer1.Panel2.Controls.Add(this.btnExportExcel);
            this.splitContainer1.Panel2.Controls.Add(this.btnPrint);
            this.splitContainer1.Panel2.Controls.Add(this.btnOpen);
            this.splitContainer1.Panel2.Controls.Add(this.btnSave);
            this.splitContainer1.Panel2.Controls.Add(this.btnRun);
            this.splitContainer1.Panel2.Controls.Add(this.dgvData);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Size = new System.Drawing.Size(745, 601);
            this.splitContainer1.SplitterDistance = 221;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.btnSelectTables);
            this.splitContainer2.Panel1.Controls.Add(this.btnSetRealation);
            this.splitContainer2.Panel1.Controls.Add(this.dgvTables);
            this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer2.Size = new System.Drawing.Size(221, 601);
            this.splitContainer2.SplitterDistance = 149;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(38, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "ليست جداول ورودي : ";
            // 
            // btnSelectTables
            // 
            this.btnSelectTables.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSelectTables.Location = new System.Drawing.Point(0, 101);
            this.btnSelectTables.Name = "btnSelectTables";
            this.btnSelectTables.Size = new System.Drawing.Size(219, 23);
            this.btnSelectTables.TabIndex = 2;
            this.btnSelectTables.Text = "انتخاب جداول ورودی";
            this.btnSelectTables.UseVisualStyleBackColor = true;
            this.btnSelectTables.Click += new System.EventHandler(this.btnSelectTables_Click);
            // 
            // btnSetRealation
            // 
            this.btnSetRealation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSetRealation.Location = new System.Drawing.Point(0, 124);
            this.btnSetRealation.Name = "btnSetRealation";
            this.btnSetRealation.Size = new System.Drawing.Size(219, 23);
            this.btnSetRealation.TabIndex = 1;
            this.btnSetRealation.Text = "تنظيم نحوه ارتباط جداول باهم";
            this.btnSetRealation.UseVisualStyleBackColor = true;
            this.btnSetRealation.Click += new System.EventHandler(this.btnSetRealation_Click);
            // 
            // dgvTables
            // 
            this.dgvTables.AllowUserToAddRows = false;
            this.dgvTables.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Lavender;
            this.dgvTables.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTables.BackgroundColor = System.Drawing.Color.White;
            this.dgvTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.btnDeleteTable,
            this.FarsiTableName,
            this.TableName});
            this.dgvTables.Location = new System.Drawing.Point(0, 20);
            this.dgvTables.Margin = new System.Windows.Forms.Padding(0);
            this.dgvTables.MultiSelect = false;
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.RowHeadersVisible = false;
            this.dgvTables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTables.Size = new System.Drawing.Size(219, 78);
            this.dgvTables.TabIndex = 0;
            this.dgvTables.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTables_CellContentClick);
            // 
            // btnDeleteTable
            // 
            this.btnDeleteTable.HeaderText = "";
            this.btnDeleteTable.Name = "btnDeleteTable";
            this.btnDeleteTable.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDeleteTable.Text = "حذف";
            this.btnDeleteTable.UseColumnTextForButtonValue = true;
            this.btnDeleteTable.Width = 40;
            // 
            // FarsiTableName
            // 
            this.FarsiTableName.HeaderText = "نام جدول";
            this.FarsiTableName.Name = "FarsiTableName";
            this.FarsiTableName.ReadOnly = true;
            this.FarsiTableName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FarsiTableName.Width = 130;
            // 
            // TableName
            // 
            this.TableName.HeaderText = "TableName";
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            this.TableName.Visible = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            this.splitContainer3.Panel1.Controls.Add(this.button1);
            this.splitContainer3.Panel1.Controls.Add(this.chkRowIndex);
            this.splitContainer3.Panel1.Controls.Add(this.dgvFields);
            this.splitContainer3.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.label3);
            this.splitContainer3.Panel2.Controls.Add(this.btnAddCondition);
            this.splitContainer3.Panel2.Controls.Add(this.dgvCondition);
            this.splitContainer3.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer3.Size = new System.Drawing.Size(221, 448);
            this.splitContainer3.SplitterDistance = 274;
            this.splitContainer3.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(37, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "ليست فيلدهاي انتخاب شده : ";
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button1.Location = new System.Drawing.Point(0, 232);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(219, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "انتخاب فيلدهاي گزارش";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkRowIndex
            // 
            this.chkRowIndex.AutoSize = true;
            this.chkRowIndex.Checked = true;
            this.chkRowIndex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRowIndex.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkRowIndex.Location = new System.Drawing.Point(0, 255);
            this.chkRowIndex.Name = "chkRowIndex";
            this.chkRowIndex.Size = new System.Drawing.Size(219, 17);
            this.chkRowIndex.TabIndex = 2;
            this.chkRowIndex.Text = "شماره رديف نمايش داده شود";
            this.chkRowIndex.UseVisualStyleBackColor = true;
            this.chkRowIndex.CheckedChanged += new System.EventHandler(this.chkRowIndex_CheckedChanged);
            // 
            // dgvFields
            // 
            this.dgvFields.AllowUserToAddRows = false;
            this.dgvFields.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Lavender;
            this.dgvFields.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFields.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFields.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fTableName,
            this.IsLogical,
            this.btnDeleteField,
            this.fFarsiTableName,
            this.FarsiFieldColumn,
            this.FieldName,
            this.SortType,
            this.SortNo,
            this.FunctionType,
            this.btnUp,
            this.btnDown});
            this.dgvFields.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFields.Location = new System.Drawing.Point(0, 25);
            this.dgvFields.MultiSelect = false;
            this.dgvFields.Name = "dgvFields";
            this.dgvFields.RowHeadersVisible = false;
            this.dgvFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFields.Size = new System.Drawing.Size(219, 201);
            this.dgvFields.TabIndex = 1;
            this.dgvFields.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFields_CellContentClick);
            // 
            // fTableName
            // 
            this.fTableName.HeaderText = "fTableName";
            this.fTableName.Name = "fTableName";
            this.fTableName.Visible = false;
            // 
            // IsLogical
            // 
            this.IsLogical.HeaderText = "IsLogical";
            this.IsLogical.Name = "IsLogical";
            this.IsLogical.ReadOnly = true;
            this.IsLogical.Visible = false;
            // 
            // btnDeleteField
            // 
            this.btnDeleteField.HeaderText = "";
            this.btnDeleteField.Name = "btnDeleteField";
            this.btnDeleteField.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDeleteField.Text = "حذف";
            this.btnDeleteField.ToolTipText = "حذف فيلد از گزارش";
            this.btnDeleteField.UseColumnTextForButtonValue = true;
            this.btnDeleteField.Width = 40;
            // 
            // fFarsiTableName
            // 
            this.fFarsiTableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.fFarsiTableName.HeaderText = "جدول";
            this.fFarsiTableName.Name = "fFarsiTableName";
            this.fFarsiTableName.ReadOnly = true;
            this.fFarsiTableName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fFarsiTableName.Width = 38;
            // 
            // FarsiFieldColumn
            // 
            this.FarsiFieldColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.FarsiFieldColumn.HeaderText = "نام فيلد";
            this.FarsiFieldColumn.Name = "FarsiFieldColumn";
            this.FarsiFieldColumn.ReadOnly = true;
            this.FarsiFieldColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FarsiFieldColumn.Width = 48;
            // 
            // FieldName
            // 
            this.FieldName.HeaderText = "FieldName";
            this.FieldName.Name = "FieldName";
            this.FieldName.ReadOnly = true;
            this.FieldName.Visible = false;
            // 
            // SortType
            // 
            this.SortType.HeaderText = "نوع مرتب سازي";
            this.SortType.Items.AddRange(new object[] {
            "صعودي",
            "نزولي",
            "هيچکدام"});
            this.SortType.Name = "SortType";
            // 
            // SortNo
            // 
            this.SortNo.HeaderText = "شماره ترتيب";
            this.SortNo.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "بدون ترتيب"});
            this.SortNo.Name = "SortNo";
            // 
            // FunctionType
            // 
            this.FunctionType.HeaderText = "نوع محاسبه";
            this.FunctionType.Items.AddRange(new object[] {
            "جمع",
            "ميانگين",
            "تعداد",
            "کمترين",
            "بيشترين",
            "بدون محاسبه"});
            this.FunctionType.Name = "FunctionType";
            // 
            // btnUp
            // 
            this.btnUp.HeaderText = "";
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Name = "btnUp";
            this.btnUp.ReadOnly = true;
            this.btnUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnUp.Width = 15;
            // 
            // btnDown
            // 
            this.btnDown.HeaderText = "";
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Name = "btnDown";
            this.btnDown.ReadOnly = true;
            this.btnDown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDown.Width = 15;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(37, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "شرايط فيلتر کننده رکوردها : ";
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAddCondition.Location = new System.Drawing.Point(0, 145);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(219, 23);
            this.btnAddCondition.TabIndex = 4;
            this.btnAddCondition.Text = "افزودن شرط جديد";
            this.btnAddCondition.UseVisualStyleBackColor = true;
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // dgvCondition
            // 
            this.dgvCondition.AllowUserToAddRows = false;
            this.dgvCondition.AllowUserToDeleteRows = false;
            this.dgvCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCondition.BackgroundColor = System.Drawing.Color.White;
            this.dgvCondition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCondition.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.btnDeleteCondition,
            this.MixType,
            this.cTableName,
            this.cFieldName,
            this.cTableTitle,
            this.cFieldTitle,
            this.Operation,
            this.ConditionValue,
            this.btnSelectData});
            this.dgvCondition.Location = new System.Drawing.Point(0, 20);
            this.dgvCondition.Name = "dgvCondition";
            this.dgvCondition.RowHeadersVisible = false;
            this.dgvCondition.RowHeadersWidth = 30;
            this.dgvCondition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCondition.Size = new System.Drawing.Size(220, 121);
            this.dgvCondition.TabIndex = 1;
            this.dgvCondition.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCondition_CellContentClick);
            // 
            // btnDeleteCondition
            // 
            this.btnDeleteCondition.HeaderText = "";
            this.btnDeleteCondition.Name = "btnDeleteCondition";
            this.btnDeleteCondition.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDeleteCondition.Text = "حذف";
            this.btnDeleteCondition.ToolTipText = "حذف شرط";
            this.btnDeleteCondition.UseColumnTextForButtonValue = true;
            this.btnDeleteCondition.Width = 40;
            // 
            // MixType
            // 
            this.MixType.HeaderText = "نوع ترکيب";
            this.MixType.Items.AddRange(new object[] {
            "و",
            "يا"});
            this.MixType.Name = "MixType";
            this.MixType.Width = 70;
            // 
            // cTableName
            // 
            this.cTableName.HeaderText = "cTableName";
            this.cTableName.Name = "cTableName";
            this.cTableName.Visible = false;
            // 
            // cFieldName
            // 
            this.cFieldName.HeaderText = "cFieldName";
            this.cFieldName.Name = "cFieldName";
            this.cFieldName.Visible = false;
            // 
            // cTableTitle
            // 
            this.cTableTitle.HeaderText = "جدول";
            this.cTableTitle.Name = "cTableTitle";
            this.cTableTitle.ReadOnly = true;
            this.cTableTitle.Width = 70;
            // 
            // cFieldTitle
            // 
            this.cFieldTitle.HeaderText = "فيلد";
            this.cFieldTitle.Name = "cFieldTitle";
            this.cFieldTitle.ReadOnly = true;
            this.cFieldTitle.Width = 70;
            // 
            // Operation
            // 
            this.Operation.HeaderText = "نوع شرط";
            this.Operation.Items.AddRange(new object[] {
            "مساوی با",
            "مخالف با",
            "بزرگتر از",
            "بزرگتر مساوي با",
            "کوچکتر از",
            "کوچکتر مساوي با",
            "شامل",
            "شروع شود با",
            "ختم شود به"});
            this.Operation.Name = "Operation";
            // 
            // ConditionValue
            // 
            this.ConditionValue.FillWeight = 200F;
            this.ConditionValue.HeaderText = "مقدار";
            this.ConditionValue.Name = "ConditionValue";
            this.ConditionValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSelectData
            // 
            this.btnSelectData.HeaderText = "";
            this.btnSelectData.Name = "btnSelectData";
            this.btnSelectData.Text = "انتخاب مقدار";
            this.btnSelectData.UseColumnTextForButtonValue = true;
            this.btnSelectData.Width = 120;
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.ImageKey = "advancedsettings.png";
            this.btnSetting.ImageList = this.imageList1;
            this.btnSetting.Location = new System.Drawing.Point(50, 5);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(32, 25);
            this.btnSetting.TabIndex = 23;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "restoreIconLarge.jpg");
            this.imageList1.Images.SetKeyName(1, "saveHS.png");
            this.imageList1.Images.SetKeyName(2, "vista-backup-icon.jpg");
            this.imageList1.Images.SetKeyName(3, "xmag.png");
            this.imageList1.Images.SetKeyName(4, "Print.png");
            this.imageList1.Images.SetKeyName(5, "Rond.png");
            this.imageList1.Images.SetKeyName(6, "View.png");
            this.imageList1.Images.SetKeyName(7, "0047.ico");
            this.imageList1.Images.SetKeyName(8, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(9, "Floppy.png");
            this.imageList1.Images.SetKeyName(10, "MYSL.ICO");
            this.imageList1.Images.SetKeyName(11, "advancedsettings.png");
            this.imageList1.Images.SetKeyName(12, "newslide.png");
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.ImageKey = "newslide.png";
            this.btnNew.ImageList = this.imageList1;
            this.btnNew.Location = new System.Drawing.Point(356, 5);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(32, 25);
            this.btnNew.TabIndex = 22;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnList
            // 
            this.btnList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnList.ImageKey = "(none)";
            this.btnList.ImageList = this.imageList1;
            this.btnList.Location = new System.Drawing.Point(88, 5);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(110, 25);
            this.btnList.TabIndex = 21;
            this.btnList.Text = "ليست گزارشات";
            this.btnList.UseVisualStyleBackColor = true;
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAs.ImageKey = "Floppy.png";
            this.btnSaveAs.ImageList = this.imageList1;
            this.btnSaveAs.Location = new System.Drawing.Point(394, 5);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(32, 25);
            this.btnSaveAs.TabIndex = 20;
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnExportText
            // 
            this.btnExportText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportText.ImageKey = "0047.ico";
            this.btnExportText.ImageList = this.imageList1;
            this.btnExportText.Location = new System.Drawing.Point(204, 5);
            this.btnExportText.Name = "btnExportText";
            this.btnExportText.Size = new System.Drawing.Size(32, 25);
            this.btnExportText.TabIndex = 19;
            this.btnExportText.UseVisualStyleBackColor = true;
            this.btnExportText.Click += new System.EventHandler(this.btnExportText_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.ImageKey = "Excel2-16.png";
            this.btnExportExcel.ImageList = this.imageList1;
            this.btnExportExcel.Location = new System.Drawing.Point(242, 5);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(32, 25);
            this.btnExportExcel.TabIndex = 18;
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.ImageKey = "Print.png";
            this.btnPrint.ImageList = this.imageList1;
            this.btnPrint.Location = new System.Drawing.Point(280, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(32, 25);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.ImageKey = "MYSL.ICO";
            this.btnOpen.ImageList = this.imageList1;
            this.btnOpen.Location = new System.Drawing.Point(318, 5);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(32, 25);
            this.btnOpen.TabIndex = 16;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ImageKey = "saveHS.png";
            this.btnSave.ImageList = this.imageList1;
            this.btnSave.Location = new System.Drawing.Point(432, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 25);
            this.btnSave.TabIndex = 15;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.ImageKey = "(none)";
            this.btnRun.ImageList = this.imageList1;
            this.btnRun.Location = new System.Drawing.Point(470, 5);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(45, 25);
            this.btnRun.TabIndex = 14;
            this.btnRun.Text = "اجرا";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // dgvData
            // 
            this.dgvData.AllowDrop = true;
            this.dgvData.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgvData.AlternatingColors = true;
            this.dgvData.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(221)))), ((int)(((byte)(236)))));
            this.dgvData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvData.FilterMode = Janus.Windows.GridEX.FilterMode.Manual;
            this.dgvData.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgvData.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.dgvData.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.dgvData.GroupMode = Janus.Windows.GridEX.GroupMode.Manual;
            this.dgvData.GroupTotalRowFormatStyle.FontSize = 8F;
            this.dgvData.GroupTotalRowFormatStyle.LineAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.dgvData.GroupTotalRowFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.dgvData.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
            dgvData_Layout_0.IsCurrentLayout = true;
            dgvData_Layout_0.Key = "test";
            dgvData_Layout_0.LayoutString = resources.GetString("dgvData_Layout_0.LayoutString");
            this.dgvData.Layouts.AddRange(new Janus.Windows.GridEX.GridEXLayout[] {
            dgvData_Layout_0});
            this.dgvData.Location = new System.Drawing.Point(0, 36);
            this.dgvData.Name = "dgvData";
            this.dgvData.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
            this.dgvData.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgvData.Size = new System.Drawing.Size(518, 563);
            this.dgvData.TabIndex = 13;
            this.dgvData.TabStop = false;
            this.dgvData.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgvData.TotalRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
            this.dgvData.TotalRowFormatStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvData.TotalRowFormatStyle.BackColorGradient = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvData.TotalRowFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Vertical;
            this.dgvData.TotalRowFormatStyle.LineAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.dgvData.TotalRowFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.dgvData.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgvData.UseCompatibleTextRendering = true;
            this.dgvData.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgvData.GroupsChanged += new Janus.Windows.GridEX.GroupsChangedEventHandler(this.dgvData_GroupsChanged);
            this.dgvData.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgvData_FormattingRow);
            // 
            // GridInfoExport
            // 
            this.GridInfoExport.GridEX = this.dgvData;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 15;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 15;
            // 
            // frmDesignReaport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(771, 627);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Name = "frmDesignReaport";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ايجاد گزارش";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDesignReaport_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDesignReaport_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Janus.Windows.GridEX.GridEX dgvData;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button btnSetRealation;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.CheckBox chkRowIndex;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnExportText;
        private System.Windows.Forms.Button btnExportExcel;
        private Janus.Windows.GridEX.Export.GridEXExporter GridInfoExport;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnList;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSelectTables;
        public System.Windows.Forms.DataGridView dgvTables;
        private System.Windows.Forms.DataGridViewButtonColumn btnDeleteTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn FarsiTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        public System.Windows.Forms.DataGridView dgvFields;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn fTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsLogical;
        private System.Windows.Forms.DataGridViewButtonColumn btnDeleteField;
        private System.Windows.Forms.DataGridViewTextBoxColumn fFarsiTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FarsiFieldColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldName;
        private System.Windows.Forms.DataGridViewComboBoxColumn SortType;
        private System.Windows.Forms.DataGridViewComboBoxColumn SortNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn FunctionType;
        private System.Windows.Forms.DataGridViewImageColumn btnUp;
        private System.Windows.Forms.DataGridViewImageColumn btnDown;
        private System.Windows.Forms.Button btnAddCondition;
        public System.Windows.Forms.DataGridView dgvCondition;
        private System.Windows.Forms.DataGridViewButtonColumn btnDeleteCondition;
        private System.Windows.Forms.DataGridViewComboBoxColumn MixType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTableTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFieldTitle;
        private System.Windows.Forms.DataGridViewComboBoxColumn Operation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConditionValue;
        private System.Windows.Forms.DataGridViewButtonColumn btnSelectData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
