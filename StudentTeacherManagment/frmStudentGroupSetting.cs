/*
 * Assigns the current fiscal year's active students to a group, either by level and degree or by
 * field, through the LevelId, Degree, FieldId and term columns of StudentFiscalYears. Checking one
 * of two radio buttons enables its group box and calls LoadData. LoadData fills dgv1 with students
 * already in the chosen group and dgv2 with students whose row has neither a level nor a field.
 * The arrow buttons and row double-clicks call AddToGroup or RemoveFromGroup, which update rows,
 * reload both grids and reselect the moved student. Other buttons write term flags for a whole
 * field, or pass the chosen level and degree or field to CF methods and report the result in a
 * short message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using common;
using Common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// groupBox1 and groupBox2 both start disabled, so no level, degree or field can be picked
    /// until one of the radio buttons is checked.
    /// </summary>
    public class frmStudentGroupSetting : DockContent
    {
        private IContainer components;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// The form's CancelButton, so Escape also reaches its Click handler and closes the form.
        /// </summary>
        private Button button8;
        /// <summary>
        /// Lists students with no LevelId and no FieldId for the fiscal year; the source for the
        /// add actions.
        /// </summary>
        private Janus.Windows.GridEX.GridEX dgv2;
        private ImageList imageList1;
        private GroupBox groupBox4;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private RadioButton rdoLevel;
        private RadioButton rdoField;
        private Label label1;
        /// <summary>
        /// MaxLength is 1, so only one digit can be typed; LoadData further accepts only values 1
        /// to 6.
        /// </summary>
        private NumberBox Degree;
        private System.Windows.Forms.Label lblDegree;
        /// <summary>
        /// SearchBox filled once in the constructor; a SelectedItem.ID of zero or less is treated
        /// everywhere as no selection.
        /// </summary>
        public SearchBox Levels;
        private Label label2;
        public SearchBox Fields;
        private GroupBox groupBox3;
        /// <summary>
        /// Lists students already in the chosen group; the source for the remove actions.
        /// </summary>
        private Janus.Windows.GridEX.GridEX dgv1;
        private Button btnAddSingle;
        private Button btnAddAll;
        private Button btnRemoveAll;
        private Button btnRemoveSingle;
        /// <summary>
        /// The three term boxes are read only in field mode; at least one must be checked before
        /// adding students or before using button1.
        /// </summary>
        private CheckBox IsInTerm3;
        private CheckBox IsInTerm2;
        private CheckBox IsInTerm1;
        /// <summary>
        /// Writes the term flags to every row of the selected field, not only to the rows shown in
        /// dgv1.
        /// </summary>
        private Button button1;
        private Button btnRestoreShahrieForLevel;
        private Button btnRestoreShahrieForField;
        private Button btnRestorUnits;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        //---------------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose (disposing true) releases the container that owns imageList1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStudentGroupSetting));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout dgv1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRestoreShahrieForLevel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Degree = new common.NumberBox();
            this.lblDegree = new System.Windows.Forms.Label();
            this.Levels = new common.SearchBox();
            this.button8 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRestoreShahrieForField = new System.Windows.Forms.Button();
            this.btnRestorUnits = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.IsInTerm3 = new System.Windows.Forms.CheckBox();
            this.IsInTerm2 = new System.Windows.Forms.CheckBox();
            this.IsInTerm1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Fields = new common.SearchBox();
            this.rdoLevel = new System.Windows.Forms.RadioButton();
            this.rdoField = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgv1 = new Janus.Windows.GridEX.GridEX();
            this.btnAddSingle = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnRemoveSingle = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Search.png");
            this.imageList1.Images.SetKeyName(1, "ChequeN.png");
            this.imageList1.Images.SetKeyName(2, "Delete, Cancel-16.png");
            this.imageList1.Images.SetKeyName(3, "Edit3.png");
            this.imageList1.Images.SetKeyName(4, "OK-16.png");
            this.imageList1.Images.SetKeyName(5, "plus_16.png");
            this.imageList1.Images.SetKeyName(6, "print-16.png");
            this.imageList1.Images.SetKeyName(7, "ViewN.png");
            this.imageList1.Images.SetKeyName(8, "Rond.png");
            this.imageList1.Images.SetKeyName(9, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(10, "CD.png");
            this.imageList1.Images.SetKeyName(11, "Splite.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Highlight;
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv2.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 19);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(367, 305);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.dgv2_RowDoubleClick);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.dgv2);
            this.groupBox4.Location = new System.Drawing.Point(466, 169);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(377, 330);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "دانش آموزاني که در هيچ گروهي قرار ندارند";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnRestoreShahrieForLevel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Degree);
            this.groupBox1.Controls.Add(this.lblDegree);
            this.groupBox1.Controls.Add(this.Levels);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(543, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "";
            this.groupBox1.Text = "مقطع و پايه تحصيلي را مشخص نمائيد";
            // 
            // btnRestoreShahrieForLevel
            // 
            this.btnRestoreShahrieForLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreShahrieForLevel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestoreShahrieForLevel.ImageKey = "Splite.png";
            this.btnRestoreShahrieForLevel.ImageList = this.imageList1;
            this.btnRestoreShahrieForLevel.Location = new System.Drawing.Point(33, 93);
            this.btnRestoreShahrieForLevel.Name = "btnRestoreShahrieForLevel";
            this.btnRestoreShahrieForLevel.Size = new System.Drawing.Size(248, 29);
            this.btnRestoreShahrieForLevel.TabIndex = 21;
            this.btnRestoreShahrieForLevel.Text = "باز سازي شهريه هاي آموزشي دانش آموزان";
            this.btnRestoreShahrieForLevel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRestoreShahrieForLevel.UseVisualStyleBackColor = true;
            this.btnRestoreShahrieForLevel.Click += new System.EventHandler(this.btnRestoreShahrieForLevel_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(151, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "مقطع تحصيلي : ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Degree
            // 
            this.Degree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Degree.BackColor = System.Drawing.SystemColors.Window;
            this.Degree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Degree.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Degree.Location = new System.Drawing.Point(6, 52);
            this.Degree.MaxLength = 1;
            this.Degree.Name = "Degree";
            this.Degree.ReadOnly = false;
            this.Degree.ShowZeroValue = false;
            this.Degree.Size = new System.Drawing.Size(61, 22);
            this.Degree.TabIndex = 12;
            this.Degree.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Degree.UseAsCurrency = false;
            this.Degree.Value = ((long)(0));
            this.Degree.ValueChanged += new common.NumberBox.ValueChangedCompletedEventHandler(this.Degree_ValueChanged);
            // 
            // lblDegree
            // 
            this.lblDegree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDegree.Location = new System.Drawing.Point(20, 33);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(50, 16);
            this.lblDegree.TabIndex = 11;
            this.lblDegree.Text = "پايه : ";
            this.lblDegree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Levels
            // 
            this.Levels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Levels.BackColor = System.Drawing.Color.White;
            this.Levels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Levels.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Levels.Location = new System.Drawing.Point(73, 50);
            this.Levels.MainSearchMode = common.DefaultSearchMode.Containing;
            this.Levels.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Levels.MaxItemShow = 0;
            this.Levels.MinCharSearch = 3;
            this.Levels.MinDigitSearch = 8;
            this.Levels.MinimumSize = new System.Drawing.Size(70, 24);
            this.Levels.Name = "Levels";
            this.Levels.ShowItemMode = common.ShowSearchItemMode.Code;
            this.Levels.Size = new System.Drawing.Size(208, 24);
            this.Levels.TabIndex = 10;
            this.Levels.ItemSelected += new common.SearchBox.ItemSelectedCompletedEventHandler(this.Levels_ItemSelected);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(761, 505);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnRestoreShahrieForField);
            this.groupBox2.Controls.Add(this.btnRestorUnits);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.IsInTerm3);
            this.groupBox2.Controls.Add(this.IsInTerm2);
            this.groupBox2.Controls.Add(this.IsInTerm1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.Fields);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(12, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(511, 128);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "";
            this.groupBox2.Text = "رشته تحصيلي را انتخاب نمائيد";
            // 
            // btnRestoreShahrieForField
            // 
            this.btnRestoreShahrieForField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreShahrieForField.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestoreShahrieForField.ImageKey = "Splite.png";
            this.btnRestoreShahrieForField.ImageList = this.imageList1;
            this.btnRestoreShahrieForField.Location = new System.Drawing.Point(15, 93);
            this.btnRestoreShahrieForField.Name = "btnRestoreShahrieForField";
            this.btnRestoreShahrieForField.Size = new System.Drawing.Size(248, 29);
            this.btnRestoreShahrieForField.TabIndex = 20;
            this.btnRestoreShahrieForField.Text = "باز سازي شهريه هاي آموزشي دانش آموزان";
            this.btnRestoreShahrieForField.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRestoreShahrieForField.UseVisualStyleBackColor = true;
            this.btnRestoreShahrieForField.Click += new System.EventHandler(this.btnRestoreShahrieForField_Click);
            // 
            // btnRestorUnits
            // 
            this.btnRestorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestorUnits.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestorUnits.ImageKey = "CD.png";
            this.btnRestorUnits.ImageList = this.imageList1;
            this.btnRestorUnits.Location = new System.Drawing.Point(269, 93);
            this.btnRestorUnits.Name = "btnRestorUnits";
            this.btnRestorUnits.Size = new System.Drawing.Size(226, 29);
            this.btnRestorUnits.TabIndex = 19;
            this.btnRestorUnits.Text = "باز سازي واحد هاي درسي دانش آموزان";
            this.btnRestorUnits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRestorUnits.UseVisualStyleBackColor = true;
            this.btnRestorUnits.Click += new System.EventHandler(this.btnRestorUnits_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.ImageKey = "OK-16.png";
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(15, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(131, 47);
            this.button1.TabIndex = 10;
            this.button1.Text = "ثبت نوبت تحصيلي براي همه";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // IsInTerm3
            // 
            this.IsInTerm3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm3.Location = new System.Drawing.Point(143, 65);
            this.IsInTerm3.Name = "IsInTerm3";
            this.IsInTerm3.Size = new System.Drawing.Size(97, 17);
            this.IsInTerm3.TabIndex = 18;
            this.IsInTerm3.Text = "نوبت تابستان";
            this.IsInTerm3.UseVisualStyleBackColor = true;
            // 
            // IsInTerm2
            // 
            this.IsInTerm2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm2.Location = new System.Drawing.Point(162, 42);
            this.IsInTerm2.Name = "IsInTerm2";
            this.IsInTerm2.Size = new System.Drawing.Size(78, 17);
            this.IsInTerm2.TabIndex = 17;
            this.IsInTerm2.Text = "نوبت دوم";
            this.IsInTerm2.UseVisualStyleBackColor = true;
            // 
            // IsInTerm1
            // 
            this.IsInTerm1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.IsInTerm1.Location = new System.Drawing.Point(171, 19);
            this.IsInTerm1.Name = "IsInTerm1";
            this.IsInTerm1.Size = new System.Drawing.Size(69, 17);
            this.IsInTerm1.TabIndex = 16;
            this.IsInTerm1.Text = "نوبت اول";
            this.IsInTerm1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(365, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 16);
            this.label2.TabIndex = 14;
            this.label2.Text = "رشته تحصيلي : ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Fields
            // 
            this.Fields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Fields.BackColor = System.Drawing.Color.White;
            this.Fields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Fields.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Fields.Location = new System.Drawing.Point(287, 50);
            this.Fields.MainSearchMode = common.DefaultSearchMode.Containing;
            this.Fields.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Fields.MaxItemShow = 0;
            this.Fields.MinCharSearch = 3;
            this.Fields.MinDigitSearch = 8;
            this.Fields.MinimumSize = new System.Drawing.Size(70, 24);
            this.Fields.Name = "Fields";
            this.Fields.ShowItemMode = common.ShowSearchItemMode.Code;
            this.Fields.Size = new System.Drawing.Size(208, 24);
            this.Fields.TabIndex = 12;
            this.Fields.ItemSelected += new common.SearchBox.ItemSelectedCompletedEventHandler(this.Fields_ItemSelected);
            // 
            // rdoLevel
            // 
            this.rdoLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoLevel.Location = new System.Drawing.Point(605, 12);
            this.rdoLevel.Name = "rdoLevel";
            this.rdoLevel.Size = new System.Drawing.Size(238, 17);
            this.rdoLevel.TabIndex = 3;
            this.rdoLevel.TabStop = true;
            this.rdoLevel.Text = "تقسيم بندي بر اساس مقطع و پايه تحصيلي";
            this.rdoLevel.UseVisualStyleBackColor = true;
            this.rdoLevel.CheckedChanged += new System.EventHandler(this.rdoLevel_CheckedChanged);
            // 
            // rdoField
            // 
            this.rdoField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoField.Location = new System.Drawing.Point(299, 12);
            this.rdoField.Name = "rdoField";
            this.rdoField.Size = new System.Drawing.Size(238, 17);
            this.rdoField.TabIndex = 4;
            this.rdoField.TabStop = true;
            this.rdoField.Text = "تقسيم بندي بر اساس رشته تحصيلي";
            this.rdoField.UseVisualStyleBackColor = true;
            this.rdoField.CheckedChanged += new System.EventHandler(this.rdoField_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.dgv1);
            this.groupBox3.Location = new System.Drawing.Point(12, 169);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(377, 330);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "دانش آموزاني که در گروه بالا  قرار ندارند";
            // 
            // dgv1
            // 
            this.dgv1.AllowColumnDrag = false;
            this.dgv1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgv1.AlternatingColors = true;
            this.dgv1.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Highlight;
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.BuiltInTextsData = resources.GetString("dgv1.BuiltInTextsData");
            dgv1_DesignTimeLayout.LayoutString = resources.GetString("dgv1_DesignTimeLayout.LayoutString");
            this.dgv1.DesignTimeLayout = dgv1_DesignTimeLayout;
            this.dgv1.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgv1.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.dgv1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv1.GroupByBoxVisible = false;
            this.dgv1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgv1.ImageList = this.imageList1;
            this.dgv1.Location = new System.Drawing.Point(5, 19);
            this.dgv1.Name = "dgv1";
            this.dgv1.Size = new System.Drawing.Size(367, 305);
            this.dgv1.TabIndex = 4;
            this.dgv1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.dgv1_RowDoubleClick);
            this.dgv1.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv1_ApplyingFilter);
            this.dgv1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv1_FormattingRow);
            // 
            // btnAddSingle
            // 
            this.btnAddSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSingle.Location = new System.Drawing.Point(404, 235);
            this.btnAddSingle.Name = "btnAddSingle";
            this.btnAddSingle.Size = new System.Drawing.Size(46, 23);
            this.btnAddSingle.TabIndex = 6;
            this.btnAddSingle.Text = ">";
            this.btnAddSingle.UseVisualStyleBackColor = true;
            this.btnAddSingle.Click += new System.EventHandler(this.btnAddSingle_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddAll.Location = new System.Drawing.Point(404, 270);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(46, 23);
            this.btnAddAll.TabIndex = 7;
            this.btnAddAll.Text = ">>>";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveAll.Location = new System.Drawing.Point(404, 398);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(46, 23);
            this.btnRemoveAll.TabIndex = 9;
            this.btnRemoveAll.Text = "<<<";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemoveSingle
            // 
            this.btnRemoveSingle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveSingle.Location = new System.Drawing.Point(404, 363);
            this.btnRemoveSingle.Name = "btnRemoveSingle";
            this.btnRemoveSingle.Size = new System.Drawing.Size(46, 23);
            this.btnRemoveSingle.TabIndex = 8;
            this.btnRemoveSingle.Text = "<";
            this.btnRemoveSingle.UseVisualStyleBackColor = true;
            this.btnRemoveSingle.Click += new System.EventHandler(this.btnRemoveSingle_Click);
            // 
            // frmStudentGroupSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(854, 540);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnRemoveSingle);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.btnAddSingle);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.rdoField);
            this.Controls.Add(this.rdoLevel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(870, 578);
            this.Name = "frmStudentGroupSetting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تقسيم بندي دانش آموزان";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }


        //---------------------------------------------------------------------------------------------------
        public frmStudentGroupSetting()
        {
            // Must run first, because Levels and Fields are created inside InitializeComponent.
            InitializeComponent();
            // Levels and Fields are loaded only here; LoadData and the button handlers later read
            // their SelectedItem.ID.
            Levels.FillFromDb(commonFunction.getDB(), CF.GetLevelsSearchSetting());
            Fields.FillFromDb(commonFunction.getDB(), CF.GetStudentFieldsSearchSetting());
        }

        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// نمايش اطلاعات
        /// </summary>
        private void LoadData()
        {
            // Both grids are unbound first, so any early return below leaves them empty instead of
            // showing a previous group.
            dgv1.SetDataBinding(null, "Data");
            dgv2.SetDataBinding(null, "Data");

            // Neither radio button is checked when the form opens, so the first call shows
            // nothing.
            if (!rdoLevel.Checked && !rdoField.Checked) return;

            if (rdoLevel.Checked)
            {
                // Level mode needs a selected level and a degree from 1 to 6; a degree of 0 or 7
                // leaves both grids empty.
                if (Levels.SelectedItem.ID <= 0) return;
                if (Degree.Value <= 0 || Degree.Value > 6) return;
            }
            else if (rdoField.Checked)
            {
                // Field mode needs only a selected field.
                if (Fields.SelectedItem.ID <= 0) return;
            }

            DBAccess db = commonFunction.getDB("Student");
            // Only active students are listed. For example, with FiscalYearId 5, level ID 3 and
            // Degree 2 the full condition becomes (IsActive=1)AND(ID IN (SELECT StudentId FROM
            // StudentFiscalYears WHERE (FiscalYearId=5)  AND(LevelId=3)AND(Degree=2))).
            string condition = "(IsActive=1)";
            if (rdoLevel.Checked)
            {
                condition += "AND(ID IN (SELECT StudentId FROM StudentFiscalYears WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")  AND(LevelId=" + Levels.SelectedItem.ID + ")AND(Degree=" + Degree.Value + ")))";
            }
            else if (rdoField.Checked)
            {
                condition += "AND(ID IN (SELECT StudentId FROM StudentFiscalYears WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")  AND(FieldId=" + Fields.SelectedItem.ID + ")))";
            }
            // The same db object is queried twice; SetCondition replaces the condition before each
            // GetDataSet.
            db.SetCondition(condition);
            DataSet dat = db.GetDataSet();
            dgv1.SetDataBinding(dat.Tables[0], "Data");

            // This list does not depend on the mode: it shows a student only when both LevelId and
            // FieldId are null, so a student placed by field does not appear here in level mode
            // either.
            condition = "(IsActive=1)";
            condition += "AND(ID IN (SELECT StudentId FROM StudentFiscalYears WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")  AND(LevelId IS NULL)AND(FieldId IS NULL)))";
            db.SetCondition(condition);
            dat = db.GetDataSet();
            dgv2.SetDataBinding(dat.Tables[0], "Data");
        }

        //---------------------------------------------------------------------------------------------------
        private void frmDocs_Load(object sender, EventArgs e)
        {
        }

        //---------------------------------------------------------------------------------------------------         
        private long getItemId2()
        {
            // Reads the ID column of the current dgv2 row; Convert.ToInt64 throws if that text is
            // empty or not a number.
            long retVal = Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
            return retVal;
        }

        //---------------------------------------------------------------------------------------------------         
        private long getItemId1()
        {
            // Same as getItemId2, but for the current row of dgv1.
            long retVal = Convert.ToInt64(dgv1.CurrentRow.Cells["ID"].Text);
            return retVal;
        }


        //---------------------------------------------------------------------------------------------------
        private void button8_Click(object sender, EventArgs e)
        {
            Close();
        }

        //---------------------------------------------------------------------------------------------------
        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // RowIndex is a display counter taken from the row's AbsolutePosition each time the
            // row is formatted.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }


        //---------------------------------------------------------------------------------------------------
        private void dgv2_ApplyingFilter(object sender, CancelEventArgs e)
        {
            // Each non-empty filter cell for FirstName, LastName and Father is replaced by the
            // result of RepairFarsiText before the grid filters; empty cells are left as they are.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }

            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }
            if (!dgv2.FilterRow.Cells["Father"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["Father"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Father"].Text);
            }
        }

        //---------------------------------------------------------------------------------------------------
        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so this handler gets keys before the focused control
            // and passes the form, sender and arguments to CF.HandleKeyDown.
            CF.HandleKeyDown((Form)this, sender, e);
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both of them, and
        /// rdoField_CheckedChanged has the same body, so the end state is the same whichever
        /// handler runs last.
        /// </summary>
        private void rdoLevel_CheckedChanged(object sender, EventArgs e)
        {

            groupBox1.Enabled = rdoLevel.Checked;
            groupBox2.Enabled = rdoField.Checked;
            
            // Reloads before the captions are changed; LoadData returns with empty grids until the
            // new mode has a full selection.
            LoadData();

            if (rdoLevel.Checked)
            {
                groupBox4.Text = "دانش آموزاني که در هيچ مقطع و پايه تحصيلي نمي باشند";
                groupBox3.Text = "دانش آموزاني که در مقطع و پايه تحصيلي بالا مي باشند";
            }
            else if (rdoField.Checked)
            {
                groupBox4.Text = "دانش آموزاني که در هيچ رشته تحصيلي نمي باشند";
                groupBox3.Text = "دانش آموزاني که در رشته تحصيلي بالا مي باشند";
            }
        }

        //---------------------------------------------------------------------------------------------------
        private void dgv1_ApplyingFilter(object sender, CancelEventArgs e)
        {
            // Mirrors dgv2_ApplyingFilter for the grouped list.
            if (!dgv1.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv1.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv1.FilterRow.Cells["FirstName"].Text);
            }

            if (!dgv1.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv1.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv1.FilterRow.Cells["LastName"].Text);
            }
            if (!dgv1.FilterRow.Cells["Father"].Text.Equals(""))
            {
                dgv1.FilterRow.Cells["Father"].Value = commonFunction.RepairFarsiText(dgv1.FilterRow.Cells["Father"].Text);
            }
        }

        //---------------------------------------------------------------------------------------------------
        private void dgv1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // Same row numbering as dgv2_FormattingRow.
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        /// <summary>
        /// Identical to rdoLevel_CheckedChanged, so switching in either direction gives the same
        /// result.
        /// </summary>
        private void rdoField_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = rdoLevel.Checked;
            groupBox2.Enabled = rdoField.Checked;

            LoadData();

            if (rdoLevel.Checked)
            {
                groupBox4.Text = "دانش آموزاني که در هيچ مقطع و پايه تحصيلي نمي باشند";
                groupBox3.Text = "دانش آموزاني که در مقطع و پايه تحصيلي بالا مي باشند";
            }
            else if (rdoField.Checked)
            {
                groupBox4.Text = "دانش آموزاني که در هيچ رشته تحصيلي نمي باشند";
                groupBox3.Text = "دانش آموزاني که در رشته تحصيلي بالا مي باشند";
            }
        }

        //---------------------------------------------------------------------------------------------------
        private void Levels_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            // Any change of level, degree or field reloads both grids; LoadData itself checks
            // whether the selection is complete.
            LoadData();
        }

        //---------------------------------------------------------------------------------------------------
        private void Degree_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            LoadData();
        }

        //---------------------------------------------------------------------------------------------------
        private void Fields_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            LoadData();
        }

        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// انتقال يک و يا تمام دانش آموزان به گروه
        /// </summary>
        /// <param name="AddAll"></param>
        private void AddToGroup(bool AddAll)
        {
            // Nothing to move when dgv2 is empty.
            if (dgv2.RowCount == 0) return;
            // The term check applies only in field mode; level mode writes no term flags.
            if (rdoField.Checked)
                if (!IsInTerm1.Checked && !IsInTerm2.Checked && !IsInTerm3.Checked)
                {
                    Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnAddSingle, "حداقل يکي از نوبت هاي تحصيلي را انتخاب نمائيد", true);
                    return;
                }

            const string TABLE_NAME = "StudentFiscalYears";
            DBAccess db = commonFunction.getDB(TABLE_NAME);
            // KeepConnection is set because the add-all branch may run one Update per row;
            // db.Clear follows the last update.
            db.KeepConnection = true;
            // Stays -1 in the add-all branch, so no row is reselected after reloading.
            long id = -1;

            if (AddAll)
            {
                foreach (Janus.Windows.GridEX.GridEXRow r in dgv2.GetRows())
                {
                    // Fields are added again for every row after ResetFieldCount; the single-row
                    // branch adds them only once and does not call it.
                    db.ResetFieldCount();
                    // Level mode writes LevelId and Degree, and field mode writes FieldId and the
                    // three term flags; neither branch changes the other mode's columns.
                    if (rdoLevel.Checked)
                    {
                        db.AddLong("LevelId", Levels.SelectedItem.ID);
                        db.AddLong("Degree", Degree.Value);
                    }
                    else
                    {
                        db.AddLong("FieldId", Fields.SelectedItem.ID);
                        db.AddBoolean("IsInTerm1", IsInTerm1.Checked);
                        db.AddBoolean("IsInTerm2", IsInTerm2.Checked);
                        db.AddBoolean("IsInTerm3", IsInTerm3.Checked);
                    }

                    // Only the student's row for the current fiscal year is updated.
                    db.SetCondition("(StudentId=" + r.Cells["ID"].Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
                    db.Update();
                }
            }
            else
            {
                if (rdoLevel.Checked)
                {
                    db.AddLong("LevelId", Levels.SelectedItem.ID);
                    db.AddLong("Degree", Degree.Value);
                }
                else
                {
                    db.AddLong("FieldId", Fields.SelectedItem.ID);
                    db.AddBoolean("IsInTerm1", IsInTerm1.Checked);
                    db.AddBoolean("IsInTerm2", IsInTerm2.Checked);
                    db.AddBoolean("IsInTerm3", IsInTerm3.Checked);
                }
                db.SetCondition("(StudentId=" + dgv2.CurrentRow.Cells["ID"].Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
                db.Update();
                // Remembers the moved student so the same row can be selected in dgv1 after the
                // reload.
                id = Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Value.ToString());
            }
            db.Clear();
            // Rebuilds both grids, so the moved student leaves dgv2 and shows up in dgv1 if it
            // matches the current selection.
            LoadData();
            
            
                
            if (id > 0)
            {
                int i = 0;
                foreach (Janus.Windows.GridEX.GridEXRow r in dgv1.GetRows())
                {
                    // MoveTo takes a zero-based position, hence AbsolutePosition minus 1: a
                    // student at AbsolutePosition 4 is selected with MoveTo(3). If the student is
                    // not found, i stays 0 and the first row is selected.
                    if (Convert.ToInt64(r.Cells["ID"].Value.ToString()) == id)
                    {
                        i = r.AbsolutePosition - 1;
                        break;
                    }
                }
                try
                {
                    // Any exception from MoveTo, for example when dgv1 has no rows after the
                    // reload, is caught and ignored.
                    dgv1.MoveTo(i);
                }
                catch { }
                
            }
        }

        //---------------------------------------------------------------------------------------------------
        /// <summary>
        /// حذف از گروه (جابه جا شدن به لیست سمت دست راست
        /// </summary>
        /// <param name="RemoveAll"></param>
        private void RemoveFromGroup(bool RemoveAll)
        {
            // Nothing to remove when dgv1 is empty.
            if (dgv1.RowCount == 0) return;

            const string TABLE_NAME = "StudentFiscalYears";
            DBAccess db = commonFunction.getDB(TABLE_NAME);
            db.KeepConnection = true;
            long lastSelectRowId = -1;

            if (RemoveAll)
            {
                foreach (Janus.Windows.GridEX.GridEXRow r in dgv1.GetRows())
                {
                    //ایتم های لازم با نال جایگزین میشوند تا رکورد ها دیگر در لیست گروه بندی نیاشند
                    db.ResetFieldCount();
                    // All six group columns are nulled whatever the mode, so a removed student
                    // meets dgv2's rule that both LevelId and FieldId are null.
                    db.AddNull("LevelId");
                    db.AddNull("Degree");
                    db.AddNull("FieldId");
                    db.AddNull("IsInTerm1");
                    db.AddNull("IsInTerm2");
                    db.AddNull("IsInTerm3");

                    db.SetCondition("(StudentId=" + r.Cells["ID"].Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
                    db.Update();
                }
            }
            else
            {
                db.AddNull("LevelId");
                db.AddNull("Degree");
                db.AddNull("FieldId");
                db.AddNull("IsInTerm1");
                db.AddNull("IsInTerm2");
                db.AddNull("IsInTerm3");

                // Clears only the current dgv1 student's row for the current fiscal year.
                db.SetCondition("(StudentId=" + dgv1.CurrentRow.Cells["ID"].Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
                db.Update();
                lastSelectRowId = Convert.ToInt64(dgv1.CurrentRow.Cells["ID"].Value.ToString());
            }
            db.Clear();
            // After the reload, the removed student appears in dgv2.
            LoadData();


            //موقعیت رکوردی که باید انتخاب شود محاسبه و نسبت به انتخاب آن اقدام میشود
            if (lastSelectRowId > 0)
            {
                int i = 0;
                foreach (Janus.Windows.GridEX.GridEXRow r in dgv2.GetRows())
                {
                    // Same lookup as in AddToGroup, but in dgv2: a match at AbsolutePosition 2
                    // gives MoveTo(1), and no match gives MoveTo(0).
                    if (Convert.ToInt64(r.Cells["ID"].Value.ToString()) == lastSelectRowId)
                    {
                        i = r.AbsolutePosition - 1;
                        break;
                    }
                }
                try
                {
                    dgv2.MoveTo(i);
                }
                catch { }
            }
        }

        //---------------------------------------------------------------------------------------------------
        private void btnAddSingle_Click(object sender, EventArgs e)
        {
            AddToGroup(false);
        }

        //---------------------------------------------------------------------------------------------------
        private void dgv2_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            // Double-clicking a dgv2 row is the same as the single add button.
            AddToGroup(false);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            // Moves every row that dgv2 returns from GetRows.
            AddToGroup(true);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnRemoveSingle_Click(object sender, EventArgs e)
        {
            RemoveFromGroup(false);
        }

        //---------------------------------------------------------------------------------------------------
        private void dgv1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            // Double-clicking a dgv1 row is the same as the single remove button.
            RemoveFromGroup(false);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            RemoveFromGroup(true);
        }

        //---------------------------------------------------------------------------------------------------
        private void button1_Click(object sender, EventArgs e)
        {
            // Same rule as in AddToGroup: at least one term must be checked.
            if (!IsInTerm1.Checked && !IsInTerm2.Checked && !IsInTerm3.Checked)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.button1, "حداقل يکي از نوبت هاي تحصيلي را انتخاب نمائيد", true);
                return;
            }

            DBAccess db = commonFunction.getDB("StudentFiscalYears");

            // The condition matches every StudentFiscalYears row of the selected field in the
            // current fiscal year, including inactive students and rows not shown in dgv1.
            db.SetCondition("(FieldId=" + Fields.SelectedItem.ID + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
            db.AddBoolean("IsInTerm1", IsInTerm1.Checked);
            db.AddBoolean("IsInTerm2", IsInTerm2.Checked);
            db.AddBoolean("IsInTerm3", IsInTerm3.Checked);

            db.Update();
            db.Clear();

            // The success message is shown after Update without checking any result from it.
            Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.button1, "با موفقيت انچام گرديد", true);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnRestoreShahrieForLevel_Click(object sender, EventArgs e)
        {
            // Level mode needs a selected level and a positive Degree before
            // CF.RestoreShahrieForLevel is called.
            if (Levels.SelectedItem.ID <= 0)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "مقطع تحصيلي را انتخاب کنيد", true);
                return;
            }
            if (Degree.Value <= 0)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "پايه تحصيلي را انتخاب کنيد", true);
                return;
            }

            // A return value above zero shows the success message; zero or less shows the message
            // that the level and degree have no students.
            if (CF.RestoreShahrieForLevel(Levels.SelectedItem.ID, Degree.Value) > 0)
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "با موفقيت انجام گرديد", true);
            else
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "هيچ دانش آموزي در اين مقطع و پايه وجود ندارد", true);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnRestorUnits_Click(object sender, EventArgs e)
        {
            // Needs a selected field before CF.RestoreStudentUnits is called.
            if (Fields.SelectedItem.ID <= 0)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "رشته تحصيلي را انتخاب کنيد", true);
                return;
            }

            // A return value above zero shows the success message; otherwise the no-students
            // message is shown.
            if (CF.RestoreStudentUnits(Fields.SelectedItem.ID) > 0)
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "با موفقيت انجام گرديد", true);
            else
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "هيچ دانش آموزي در اين رشته وجود ندارد", true);
        }

        //---------------------------------------------------------------------------------------------------
        private void btnRestoreShahrieForField_Click(object sender, EventArgs e)
        {
            // Needs a selected field before CF.RestoreShahrieForField is called.
            if (Fields.SelectedItem.ID <= 0)
            {
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "رشته تحصيلي را انتخاب کنيد", true);
                return;
            }

            // As with the other two buttons, a return value above zero decides between the success
            // and no-students messages.
            if (CF.RestoreShahrieForField(Fields.SelectedItem.ID) > 0)
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "با موفقيت انجام گرديد", true);
            else
                Common.frmShowShortMessage.ShowMessage(ShortMessageFormSize.Small, this.btnRestoreShahrieForLevel, "هيچ دانش آموزي در اين رشته وجود ندارد", true);
        }
    }
}
