/*
 * Edits a list of table descriptions, and each table's field descriptions, in two linked grids,
 * then saves them as a packed DataSet. The constructor builds the controls and calls LoadData,
 * which copies ReaportManager.GetTables into the tables list and into dgv1. The current dgv1 row
 * decides which table's fields ShowTableFields puts into dgv2. Grid edits, added rows, deleted
 * rows and up/down clicks are mirrored into tables by row index, so row i of dgv1 must stay
 * tables[i] and row k of dgv2 must stay Fields[k] of the current table. IsFirstTime is raised
 * while code fills or swaps cells, so the change handlers skip those writes; button1 saves the
 * whole list to ReaportManager.TablesFieldsFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Janus.Windows.GridEX;
using ClassManager.Public;
using common;
using ReaportGenerator.Properties;

namespace ReaportGenerator
{
    /// <summary>
    /// Form with no control box and no taskbar entry; the left pane lists tables and the right pane
    /// lists the fields of the table selected on the left.
    /// </summary>
    public class frmCreateBasicInfo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridView dgv2;
        private System.Windows.Forms.DataGridView dgv1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FarsiTableName;
        private System.Windows.Forms.DataGridViewImageColumn btnUp2;
        private System.Windows.Forms.DataGridViewImageColumn btnDown2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FarsiFieldName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsNumeric;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsCurrency;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsDate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsLogical;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectionTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectionId;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectionTitle1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectionTitle2;
        private System.Windows.Forms.DataGridViewImageColumn btnUp;
        private System.Windows.Forms.DataGridViewImageColumn btnDown;

        /// <summary>
        /// Starts as common.vars.CANCEL_STATE; no method here assigns it.
        /// </summary>
        public int winState = common.vars.CANCEL_STATE;

        #region Constructor
        public frmCreateBasicInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // LoadData writes into dgv1 and dgv2, so it must run after InitializeComponent has
            // created the grids and wired their handlers.
            LoadData();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer added container-owned components;
            // disposing is false when called from a finalizer, where managed objects must not be
            // touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds both grids inside the split container and wires their CellValueChanged,
        /// UserAddedRow, UserDeletingRow and CellContentClick handlers, plus CurrentCellChanged on
        /// dgv1. button2 also carries DialogResult.Cancel, and the whole form lays out right to
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateBasicInfo));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FarsiTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgv2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnUp2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnDown2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.FieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FarsiFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsNumeric = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsCurrency = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsDate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsLogical = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SelectionTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectionTitle1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectionTitle2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUp = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnDown = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(986, 601);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ثبت اطلاعات اوليه";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(9, 20);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv1);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgv2);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Size = new System.Drawing.Size(962, 575);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 2;
            // 
            // dgv1
            // 
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TableName,
            this.FarsiTableName,
            this.btnUp2,
            this.btnDown2});
            this.dgv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv1.Location = new System.Drawing.Point(0, 0);
            this.dgv1.Name = "dgv1";
            this.dgv1.Size = new System.Drawing.Size(396, 571);
            this.dgv1.TabIndex = 0;
            this.dgv1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
            this.dgv1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgv1_UserDeletingRow);
            this.dgv1.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgv1_UserAddedRow);
            this.dgv1.CurrentCellChanged += new System.EventHandler(this.dgv1_CurrentCellChanged);
            this.dgv1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellContentClick);
            // 
            // TableName
            // 
            this.TableName.HeaderText = "نام جدول";
            this.TableName.Name = "TableName";
            this.TableName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TableName.Width = 130;
            // 
            // FarsiTableName
            // 
            this.FarsiTableName.HeaderText = "نام فارسي جدول";
            this.FarsiTableName.Name = "FarsiTableName";
            this.FarsiTableName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FarsiTableName.Width = 130;
            // 
            // dgv2
            // 
            this.dgv2.BackgroundColor = System.Drawing.Color.White;
            this.dgv2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldName,
            this.FarsiFieldName,
            this.IsNumeric,
            this.IsCurrency,
            this.IsDate,
            this.IsLogical,
            this.SelectionTable,
            this.SelectionId,
            this.SelectionTitle1,
            this.SelectionTitle2,
            this.btnUp,
            this.btnDown});
            this.dgv2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv2.Location = new System.Drawing.Point(0, 0);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(554, 571);
            this.dgv2.TabIndex = 1;
            this.dgv2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv2_CellValueChanged);
            this.dgv2.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgv2_UserDeletingRow);
            this.dgv2.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgv2_UserAddedRow);
            this.dgv2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv2_CellContentClick);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 25;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 25;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.HeaderText = "";
            this.dataGridViewImageColumn3.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn3.Image")));
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn3.Width = 25;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.HeaderText = "";
            this.dataGridViewImageColumn4.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn4.Image")));
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn4.Width = 25;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Image = global::ReaportGenerator.Properties.Resources.Accept_16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(92, 619);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 25);
            this.button1.TabIndex = 3;
            this.button1.Text = "ثبت";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Image = global::ReaportGenerator.Properties.Resources.Delete_16;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(21, 619);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(65, 25);
            this.button2.TabIndex = 2;
            this.button2.Text = "بستن";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnUp2
            // 
            this.btnUp2.HeaderText = "";
            this.btnUp2.Image = global::ReaportGenerator.Properties.Resources.UP2;
            this.btnUp2.Name = "btnUp2";
            this.btnUp2.ReadOnly = true;
            this.btnUp2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnUp2.Width = 25;
            // 
            // btnDown2
            // 
            this.btnDown2.HeaderText = "";
            this.btnDown2.Image = global::ReaportGenerator.Properties.Resources.Down2;
            this.btnDown2.Name = "btnDown2";
            this.btnDown2.ReadOnly = true;
            this.btnDown2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDown2.Width = 25;
            // 
            // FieldName
            // 
            this.FieldName.FillWeight = 130F;
            this.FieldName.HeaderText = "نام فيلد";
            this.FieldName.Name = "FieldName";
            this.FieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FarsiFieldName
            // 
            this.FarsiFieldName.FillWeight = 130F;
            this.FarsiFieldName.HeaderText = "عنوان فاسي";
            this.FarsiFieldName.Name = "FarsiFieldName";
            this.FarsiFieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IsNumeric
            // 
            this.IsNumeric.HeaderText = "آيا عددي است";
            this.IsNumeric.Name = "IsNumeric";
            this.IsNumeric.Width = 80;
            // 
            // IsCurrency
            // 
            this.IsCurrency.HeaderText = "آيا مبلغ است";
            this.IsCurrency.Name = "IsCurrency";
            this.IsCurrency.Width = 80;
            // 
            // IsDate
            // 
            this.IsDate.HeaderText = "آيا تاريخ است";
            this.IsDate.Name = "IsDate";
            this.IsDate.Width = 80;
            // 
            // IsLogical
            // 
            this.IsLogical.HeaderText = "آيا 'بلي خير' است";
            this.IsLogical.Name = "IsLogical";
            // 
            // SelectionTable
            // 
            this.SelectionTable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectionTable.HeaderText = "جدول ورود اطلاعات";
            this.SelectionTable.Name = "SelectionTable";
            this.SelectionTable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SelectionTable.Width = 109;
            // 
            // SelectionId
            // 
            this.SelectionId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectionId.HeaderText = "فيلد اصلي جدول ديگر";
            this.SelectionId.Name = "SelectionId";
            this.SelectionId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SelectionId.Width = 103;
            // 
            // SelectionTitle1
            // 
            this.SelectionTitle1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectionTitle1.HeaderText = "فيلد 1 عنوان حدول ديگر";
            this.SelectionTitle1.Name = "SelectionTitle1";
            this.SelectionTitle1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SelectionTitle1.Width = 110;
            // 
            // SelectionTitle2
            // 
            this.SelectionTitle2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectionTitle2.HeaderText = "فيلد 2 عنوان حدول ديگر";
            this.SelectionTitle2.Name = "SelectionTitle2";
            this.SelectionTitle2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SelectionTitle2.Width = 110;
            // 
            // btnUp
            // 
            this.btnUp.HeaderText = "";
            this.btnUp.Image = global::ReaportGenerator.Properties.Resources.UP2;
            this.btnUp.Name = "btnUp";
            this.btnUp.ReadOnly = true;
            this.btnUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnUp.Width = 25;
            // 
            // btnDown
            // 
            this.btnDown.HeaderText = "";
            this.btnDown.Image = global::ReaportGenerator.Properties.Resources.Down2;
            this.btnDown.Name = "btnDown";
            this.btnDown.ReadOnly = true;
            this.btnDown.Width = 25;
            // 
            // frmCreateBasicInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1010, 652);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.MinimumSize = new System.Drawing.Size(687, 460);
            this.Name = "frmCreateBasicInfo";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Index of the dgv1 row whose fields dgv2 currently shows; -1 means none, so the next
        /// current row always differs and triggers a reload.
        /// </summary>
        private int CurrentRowIndex = -1;
        /// <summary>
        /// Model behind both grids: entry i matches dgv1 row i, and each entry's Fields list
        /// matches the dgv2 rows while that table is current.
        /// </summary>
        private List<TableClass> tables = new List<TableClass>();

        #endregion

        #region Private Methods

        /// <summary>
        /// Suppression flag, true during programmatic cell writes; the CellValueChanged and
        /// UserAddedRow handlers return early while it is set, so filling the grids does not echo
        /// back into tables or add phantom entries.
        /// </summary>
        private bool IsFirstTime = true;

        #region Navigation
        /// <summary>
        /// Moves the current cell and focus to the named cell of a row; indexes past the last row
        /// are ignored, and any exception from setting CurrentCell is discarded, leaving the
        /// selection as it was.
        /// </summary>
        private void gotoCell(System.Windows.Forms.DataGridView dgv, int rowInd, string cellName) {
            if (rowInd > dgv.Rows.Count - 1)
                return;
            try {
                dgv.CurrentCell = dgv.Rows[rowInd].Cells[cellName];
                dgv.Focus();
            } catch {
            }
        }
        #endregion
        /// <summary>
        /// Fills tables and dgv1 from ReaportManager.GetTables; a null result just leaves both
        /// empty.
        /// </summary>
        private void LoadData() {
            ReaportManager r = new ReaportManager();
            TableClass[] tbs = r.GetTables();
            if (tbs != null)
                tables.AddRange(tbs);

            // IsFirstTime is still true from its initializer here, so these Rows.Add calls and
            // cell writes do not reach dgv1_UserAddedRow or dgv1_CellValueChanged.
            if (tables.Count > 0) {
                System.Windows.Forms.DataGridViewRow newRow;
                foreach (TableClass t in tables) {
                    dgv1.Rows.Add();
                    // The grid keeps its blank new-entry row last, so right after Rows.Add the
                    // added row sits at Count - 2; for example, with 2 rows already added, Count
                    // is 4 and the new one is at index 2.
                    newRow = dgv1.Rows[dgv1.Rows.Count - 2];
                    newRow.Cells[TableName.Name].Value = t.Name;
                    newRow.Cells[FarsiTableName.Name].Value = t.FarsiName;
                }
                // Selecting row 0 also fires dgv1_CurrentCellChanged, which records the row index
                // and loads its fields.
                gotoCell(dgv1, 0, TableName.Name);
                ShowTableFields();
            }
            IsFirstTime = false;
            // The last dgv1 row is the blank new-entry row; the up/down images are set on it so
            // the next row the user adds shows them too.
            dgv1.Rows[dgv1.Rows.Count - 1].Cells[btnUp2.Name].Value = Resources.UP2;
            dgv1.Rows[dgv1.Rows.Count - 1].Cells[btnDown2.Name].Value = Resources.Down2;
        }

        /// <summary>
        /// Rebuilds dgv2 from the fields of the table in dgv1's current row; expects dgv1 to have a
        /// current row. IsFirstTime stays true for the whole rebuild and is cleared on every exit
        /// path.
        /// </summary>
        private void ShowTableFields()
        {
            IsFirstTime = true;
            System.Windows.Forms.DataGridViewRow row = dgv1.CurrentRow;
            dgv2.Rows.Clear();
            dgv2.Enabled = true;
            int r = row.Index;
            // After Clear only the new-entry row is left, so it gets the images even when the
            // early returns below leave dgv2 empty.
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnUp.Name].Value = Resources.UP2;
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnDown.Name].Value = Resources.Down2;
            // The blank new-entry row of dgv1 has no tables entry yet, so it must not be used as
            // an index into tables.
            if (row.IsNewRow)
            {
                IsFirstTime = false;
                return;
            }
            if (tables[r].Fields == null)
            {
                IsFirstTime = false;
                return;
            }
            if (tables[r].Fields.Count == 0)
            {
                IsFirstTime = false;
                return;
            }
             // Each field becomes one dgv2 row in list order, which keeps dgv2 row k aligned with
             // Fields[k].
             foreach (FieldClass f in tables[r].Fields)
            {
                dgv2.Rows.Add();
                row = dgv2.Rows[dgv2.Rows.Count - 2];
                row.Cells[FieldName.Name].Value = f.Name;
                 row.Cells[FarsiFieldName.Name].Value = f.FarsiName;
                row.Cells[IsNumeric.Name].Value = f.IsNumeric;
                row.Cells[IsCurrency.Name].Value = f.IsCurrency;
                row.Cells[IsDate.Name].Value = f.IsDate;
                row.Cells[IsLogical.Name].Value = f.IsLogical;
                row.Cells[SelectionId.Name].Value = f.SelectionId;
                row.Cells[SelectionTable.Name].Value = f.SelectionTable;
                row.Cells[SelectionTitle1.Name].Value = f.SelectionTitle1;
                row.Cells[SelectionTitle2.Name].Value = f.SelectionTitle2;
            }
            // The new-entry row at the end gets the images again after the adds.
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnUp.Name].Value = Resources.UP2;
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnDown.Name].Value = Resources.Down2;
            IsFirstTime = false;
        }

        #endregion

        #region Events

        private void button2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reloads dgv2 only when the current dgv1 row changes, so moving between cells of one row
        /// keeps dgv2 as it is. With no current row, or on dgv1's new-entry row, dgv2 is cleared
        /// and disabled, because fields cannot be added for a table that has no tables entry.
        /// </summary>
        private void dgv1_CurrentCellChanged(object sender, System.EventArgs e) {
            if (dgv1.CurrentRow == null) {
                dgv2.Rows.Clear();
                dgv2.Enabled = false;
                CurrentRowIndex = -1;
                return;
            }
            if (dgv1.CurrentRow.Index != CurrentRowIndex) {
                CurrentRowIndex = dgv1.CurrentRow.Index;
                ShowTableFields();
                if (dgv1.CurrentRow.IsNewRow) {
                    dgv2.Rows.Clear();
                    dgv2.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The Is* checkbox columns are flipped by code; a null cell counts as unchecked and
        /// becomes true, otherwise the stored bool is negated. Each assignment raises
        /// dgv2_CellValueChanged, which copies the flags into the current table's field.
        /// </summary>
        private void dgv2_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            System.Windows.Forms.DataGridViewRow row = dgv2.Rows[e.RowIndex];
            if (e.ColumnIndex == IsNumeric.Index)
            {
                if (row.Cells[IsNumeric.Name].Value == null)
                {
                    row.Cells[IsNumeric.Name].Value = true;
                }
                else
                {
                    row.Cells[IsNumeric.Name].Value = !(bool)row.Cells[IsNumeric.Name].Value;
                }
            }
            else if (e.ColumnIndex == IsCurrency.Index)
            {
                if (row.Cells[IsCurrency.Name].Value == null)
                {
                    row.Cells[IsCurrency.Name].Value = true;
                }
                else
                {
                    row.Cells[IsCurrency.Name].Value = !(bool)row.Cells[IsCurrency.Name].Value;
                }
            }
            else if (e.ColumnIndex == IsDate.Index)
            {
                if (row.Cells[IsDate.Name].Value == null)
                {
                    row.Cells[IsDate.Name].Value = true;
                }
                else
                {
                    row.Cells[IsDate.Name].Value = !(bool)row.Cells[IsDate.Name].Value;
                }
            }
            else if (e.ColumnIndex == IsLogical.Index)
            {
                if (row.Cells[IsLogical.Name].Value == null)
                {
                    row.Cells[IsLogical.Name].Value = true;
                }
                else
                {
                    row.Cells[IsLogical.Name].Value = !(bool)row.Cells[IsLogical.Name].Value;
                }
            }
            // Up/down clicks on the new-entry row do nothing. Count - 2 is the last real row, so
            // Down there and Up on row 0 are ignored; for example, with 3 fields, Count is 4 and
            // Down on row 2 returns.
            if (!row.IsNewRow)
            {
                if (e.ColumnIndex == btnDown.Index)
                {
                    if (e.RowIndex == dgv2.Rows.Count - 2)
                        return;
                    ExchangeTableRows(dgv2, row.Index, row.Index + 1);
                }
                else if (e.ColumnIndex == btnUp.Index)
                {
                    if (e.RowIndex == 0)
                        return;
                    ExchangeTableRows(dgv2, row.Index, row.Index - 1);
                }
            }
        }

        /// <summary>
        /// Fires when the user starts typing into dgv1's new-entry row; appends an empty table with
        /// an empty Fields list so tables gets the index of the row just created. For example, with
        /// 3 tables the new entry lands at index 3, matching the row. Skipped while IsFirstTime is
        /// set because LoadData's own adds also raise this event.
        /// </summary>
        private void dgv1_UserAddedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            if (IsFirstTime)
                return;
            TableClass t=new TableClass();
            t.FarsiName = "";
            t.Name = "";
            t.Fields=new List<FieldClass>();
            if (e.Row.Cells[TableName.Name].Value != null)
            {
                t.Name = e.Row.Cells[TableName.Name].Value.ToString();
            }
            if (e.Row.Cells[FarsiTableName.Name].Value != null)
            {
                t.FarsiName = e.Row.Cells[FarsiTableName.Name].Value.ToString();
            }
            tables.Add(t);
            // The grid has just appended a fresh new-entry row, which needs the up/down images
            // again.
            dgv1.Rows[dgv1.Rows.Count - 1].Cells[btnUp2.Name].Value = Resources.UP2;
            dgv1.Rows[dgv1.Rows.Count - 1].Cells[btnDown2.Name].Value = Resources.Down2;
        }

        /// <summary>
        /// Copies the name cells of the edited dgv1 row into tables at the same index; a null cell
        /// leaves the stored value unchanged. The entry already exists because dgv1_UserAddedRow
        /// ran when the row was first edited.
        /// </summary>
        private void dgv1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (IsFirstTime)
                return;
            System.Windows.Forms.DataGridViewRow row = dgv1.Rows[e.RowIndex];
            if (row.Cells[TableName.Name].Value != null)
            {
                tables[row.Index].Name = row.Cells[TableName.Name].Value.ToString();
            }
            if (row.Cells[FarsiTableName.Name].Value != null)
            {
                tables[row.Index].FarsiName = row.Cells[FarsiTableName.Name].Value.ToString();
            }
        }

        /// <summary>
        /// Rewrites every property of the matching field in the current table on any cell change. A
        /// null checkbox becomes false and a null text cell keeps the old value; the (bool) casts
        /// need the checkbox cells to hold bools.
        /// </summary>
        private void dgv2_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (IsFirstTime)
                return;
            System.Windows.Forms.DataGridViewRow row = dgv2.Rows[e.RowIndex];
            if (row.Cells[FieldName.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].Name = row.Cells[FieldName.Name].Value.ToString();
            }
            if (row.Cells[FarsiFieldName.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].FarsiName = row.Cells[FarsiFieldName.Name].Value.ToString();
            }
            if (row.Cells[IsNumeric.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsNumeric = (bool)row.Cells[IsNumeric.Name].Value;
            }
            else
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsNumeric = false;
            }
            if (row.Cells[IsCurrency.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsCurrency = (bool)row.Cells[IsCurrency.Name].Value;
            }
            else
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsCurrency = false;
            }
            if (row.Cells[IsDate.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsDate = (bool)row.Cells[IsDate.Name].Value;
            }
            else
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsDate = false;
            }
            if (row.Cells[IsLogical.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsLogical = (bool)row.Cells[IsLogical.Name].Value;
            }
            else
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].IsLogical = false;
            }
            if (row.Cells[SelectionId.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].SelectionId = row.Cells[SelectionId.Name].Value.ToString();
            }
            if (row.Cells[SelectionTable.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].SelectionTable = row.Cells[SelectionTable.Name].Value.ToString();
            }
            if (row.Cells[SelectionTitle1.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].SelectionTitle1 = row.Cells[SelectionTitle1.Name].Value.ToString();
            }
            if (row.Cells[SelectionTitle2.Name].Value != null)
            {
                tables[dgv1.CurrentRow.Index].Fields[row.Index].SelectionTitle2 = row.Cells[SelectionTitle2.Name].Value.ToString();
            }
        }

        /// <summary>
        /// Appends a field to the current table for a row the user has just begun in dgv2, using
        /// the row's cell values with defaults of "" and false.
        /// </summary>
        private void dgv2_UserAddedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            // Mono's grid raises UserAddedRow already when its new row becomes current, e.g. when
            // dgv2 is first shown while dgv1 has no current row (no tables yet); no field is added then.
            if (IsFirstTime || dgv1.CurrentRow == null)
                return;
            FieldClass f=new FieldClass();
            f.FarsiName="";
            f.IsCurrency=false;
            f.IsDate=false;
            f.IsLogical=false;
            f.IsNumeric=false;
            f.Name="";
            if (e.Row.Cells[FieldName.Name].Value != null)
            {
                f.Name = e.Row.Cells[FieldName.Name].Value.ToString();
            }
            if (e.Row.Cells[FarsiFieldName.Name].Value != null)
            {
                f.FarsiName = e.Row.Cells[FarsiFieldName.Name].Value.ToString();
            }
            if (e.Row.Cells[IsNumeric.Name].Value != null)
            {
                f.IsNumeric = (bool)e.Row.Cells[IsNumeric.Name].Value;
            }
            else
            {
                f.IsNumeric = false;
            }
            if (e.Row.Cells[IsCurrency.Name].Value != null)
            {
                f.IsCurrency = (bool)e.Row.Cells[IsCurrency.Name].Value;
            }
            else
            {
                f.IsCurrency = false;
            }
            if (e.Row.Cells[IsDate.Name].Value != null)
            {
                f.IsDate = (bool)e.Row.Cells[IsDate.Name].Value;
            }
            else
            {
                f.IsDate = false;
            }
            if (e.Row.Cells[IsLogical.Name].Value != null)
            {
                f.IsLogical = (bool)e.Row.Cells[IsLogical.Name].Value;
            }
            else
            {
                f.IsLogical = false;
            }
            if (e.Row.Cells[SelectionId.Name].Value != null)
            {
                f.Name = e.Row.Cells[SelectionId.Name].Value.ToString();
            }
            if (e.Row.Cells[SelectionTable.Name].Value != null)
            {
                f.Name = e.Row.Cells[SelectionTable.Name].Value.ToString();
            }
            if (e.Row.Cells[SelectionTitle1.Name].Value != null)
            {
                f.Name = e.Row.Cells[SelectionTitle1.Name].Value.ToString();
            }
            if (e.Row.Cells[SelectionTitle2.Name].Value != null)
            {
                f.Name = e.Row.Cells[SelectionTitle2.Name].Value.ToString();
            }
            // The field is appended, so its index in Fields equals the new row's index in dgv2, as
            // long as every earlier row already has its field.
            tables[dgv1.CurrentRow.Index].Fields.Add(f);
            // IsFirstTime is raised around the image writes on the fresh new-entry row so they do
            // not reach dgv2_CellValueChanged.
            IsFirstTime = true;
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnUp.Name].Value = Resources.UP2;
            dgv2.Rows[dgv2.Rows.Count - 1].Cells[btnDown.Name].Value = Resources.Down2;
            IsFirstTime = false;
        }

        /// <summary>
        /// Saves the model, not the grids: a "Tables" table with one row per table and a "Fields"
        /// table with one row per field, in list order, so up/down reordering is kept.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            DataSet ds = new DataSet("Reaport");
            System.Data.DataTable dt = new System.Data.DataTable("Tables");
            dt.Columns.Add("TableName");
            dt.Columns.Add("FarsiTableName");
            System.Data.DataRow dr;
            foreach (TableClass t in tables) {
                dr = dt.NewRow();
                dr["TableName"] = t.Name;
                dr["FarsiTableName"] = t.FarsiName;
                dt.Rows.Add(dr);
            }
            ds.Tables.Add(dt);
            dt = new System.Data.DataTable("Fields");
            dt.Columns.Add("FarsiFieldName");
            dt.Columns.Add("IsNumeric");
            dt.Columns.Add("IsCurrency");
            dt.Columns.Add("IsDate");
            // The only link from a field row to its table is the TableName text column filled
            // below.
            dt.Columns.Add("IsLogical");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("TableName");
            dt.Columns.Add("SelectionTable");
            dt.Columns.Add("SelectionId");
            dt.Columns.Add("SelectionTitle1");
            dt.Columns.Add("SelectionTitle2");
            foreach (TableClass t in tables)
            {
                // Tables whose Fields is null add no field rows.
                if (t.Fields != null)
                {
                    foreach (FieldClass f in t.Fields)
                    {
                        dr = dt.NewRow();
                        dr["FarsiFieldName"] = f.FarsiName;
                        // Flags are stored as the strings "1" and "0", since all columns here are
                        // created without a type and so hold strings.
                        dr["IsNumeric"] = f.IsNumeric ? "1" : "0";
                        dr["IsCurrency"] = f.IsCurrency ? "1" : "0";
                        dr["IsDate"] = f.IsDate ? "1" : "0";
                        dr["IsLogical"] = f.IsLogical ? "1" : "0";
                        dr["FieldName"] = f.Name;
                        dr["TableName"] = t.Name;
                        dr["SelectionTable"] = f.SelectionTable;
                        dr["SelectionId"] = f.SelectionId;
                        dr["SelectionTitle1"] = f.SelectionTitle1;
                        dr["SelectionTitle2"] = f.SelectionTitle2;
                        dt.Rows.Add(dr);
                    }
                }
            }
            ds.Tables.Add(dt);
            // DataPacker.PackDataSet turns the DataSet into bytes, and WriteAllBytes replaces any
            // existing file at that path with them.
            System.IO.File.WriteAllBytes(ReaportManager.TablesFieldsFileName,DataPacker.PackDataSet(ds));
        }

        #region Copy

        /// <summary>
        /// Field-by-field copy into a new FieldClass, so the list slot it fills no longer refers to
        /// the original object.
        /// </summary>
        private FieldClass CopyField(FieldClass f)
        {
            FieldClass newF=new FieldClass();
            newF.FarsiName = f.FarsiName;
            newF.IsCurrency = f.IsCurrency;
            newF.IsDate = f.IsDate;
            newF.IsLogical = f.IsLogical;
            newF.IsNumeric = f.IsNumeric;
            newF.Name = f.Name;
            newF.SelectionId = f.SelectionId;
            newF.SelectionTable = f.SelectionTable;
            newF.SelectionTitle1 = f.SelectionTitle1;
            newF.SelectionTitle2 = f.SelectionTitle2;
            return newF;
        }

        /// <summary>
        /// Copy of a table including a copy of each field; expects t.Fields to be non-null, since
        /// foreach over a null list throws.
        /// </summary>
        private TableClass CopyTable(TableClass t)
        {
            TableClass newt=new TableClass();
            newt.Name=t.Name;
            newt.FarsiName=t.FarsiName;
            newt.Fields=new List<FieldClass>();
            foreach (FieldClass f in t.Fields)
            {
                newt.Fields.Add(CopyField(f));
            }
            return newt;
        }

        #endregion

        /// <summary>
        /// Swaps two adjacent rows in a grid and the matching entries in the model. The indexes are
        /// ordered so i &lt; j, while ind keeps the original target, so focus follows the moved
        /// row. For example, Up on row 2 calls (2, 1): i becomes 1, j becomes 2, and focus goes to
        /// row 1.
        /// </summary>
        private void ExchangeTableRows(System.Windows.Forms.DataGridView dgv,int i,int j)
        {
            int ind = j;
            if(j<i)
            {
                j = i;
                i = ind;
            }
            // Every column's cell value is swapped one cell at a time, so mid-swap a row holds
            // values from both rows; the suppression flag keeps the change handlers from writing
            // that mix into tables.
            IsFirstTime = true;
            object x;
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                x = dgv.Rows[i].Cells[dc.Name].Value;
                dgv.Rows[i].Cells[dc.Name].Value = dgv.Rows[j].Cells[dc.Name].Value;
                dgv.Rows[j].Cells[dc.Name].Value = x;
            }
            IsFirstTime = false;
            if (dgv.Equals(dgv1))
            {
                // Rebuilds the list as copies of 0..i-1, then j, then i, then j+1..end; this is a
                // swap only because the callers always pass adjacent rows, j = i + 1.
                List<TableClass> newRows = new List<TableClass>();
                for (int k = 0; k < i; k++)
                {
                    newRows.Add(CopyTable(tables[k]));
                }
                newRows.Add(CopyTable(tables[j]));
                newRows.Add(CopyTable(tables[i]));
                for (int k = j + 1; k < tables.Count; k++)
                {
                    newRows.Add(CopyTable(tables[k]));
                }
                tables = newRows;
            }
            else if (dgv.Equals(dgv2))
            {
                // Swaps the two fields of the current table, storing copies in each other's slots.
                FieldClass f = tables[dgv1.CurrentRow.Index].Fields[i];
                FieldClass f2 = tables[dgv1.CurrentRow.Index].Fields[j];
                tables[dgv1.CurrentRow.Index].Fields[i] = CopyField(f2);
                tables[dgv1.CurrentRow.Index].Fields[j] = CopyField(f);
            }
            // Runs after the model is updated: moving to another dgv1 row fires
            // dgv1_CurrentCellChanged, which rebuilds dgv2 from the reordered tables list.
            gotoCell(dgv, ind, dgv.Columns[0].Name);
        }

        #endregion

        /// <summary>
        /// Up/down image clicks in dgv1; header clicks (row -1) and the new-entry row are ignored.
        /// Count - 2 is the last table row, so Down there and Up on row 0 do nothing.
        /// </summary>
        private void dgv1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            System.Windows.Forms.DataGridViewRow row = dgv1.Rows[e.RowIndex];
            if (row.IsNewRow)
                return;
            if (e.ColumnIndex == btnDown2.Index)
            {
                if (e.RowIndex == dgv1.Rows.Count - 2)
                    return;
                ExchangeTableRows(dgv1, row.Index, row.Index + 1);
            }
            else if (e.ColumnIndex == btnUp2.Index)
            {
                if (e.RowIndex == 0)
                    return;
                ExchangeTableRows(dgv1, row.Index, row.Index - 1);
            }
        }

        /// <summary>
        /// UserDeletingRow fires before the grid removes the row, so e.Row.Index is still the row's
        /// position; removing the same index keeps tables aligned with the remaining rows. The
        /// deletion is never cancelled here.
        /// </summary>
        private void dgv1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            tables.RemoveAt(e.Row.Index);
        }

        private void dgv2_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            // Removes the field at the deleted dgv2 row's index from the current table, keeping
            // later fields aligned with the rows that shift up.
            tables[dgv1.CurrentRow.Index].Fields.RemoveAt(e.Row.Index);
        }
    }
}
