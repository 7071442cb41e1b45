/*
 * Window that lists the tuition amount of each level and grade pair for the current fiscal year in
 * dgv2. LoadData first inserts missing pairs with Amount 0, then binds the LevelShahrie rows
 * joined to Level. btnAdd_Click inserts a chosen pair and keeps it in selectedLevel and
 * selectedDegree. dgv2_RowCountChanged uses these to move to the new row after the reload. The
 * grid's link column and the bottom button both call CF.RestoreShahrieForLevel, with one pair or
 * with -1, -1, and show a message chosen by its result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace StudentTeacherManagment
{
    /// <summary>
    /// Window for the fixed tuition amount of each level and grade pair in the current fiscal year;
    /// each amount is saved as soon as its cell is edited.
    /// </summary>
    public class frmLevelShahrie : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private IContainer components;
        private PrintPreviewDialog printPreviewDialog1;
        private Button button8;
        private Janus.Windows.GridEX.GridEX dgv2;
        private ImageList imageList1;
        private GroupBox groupBox1;
        private Button btnSetStudentUnits;
        private Button btnAdd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// dgv2's columns come from the layout string in resources. The form's back color is bound
        /// to StudentManager.Properties settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLevelShahrie));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.btnSetStudentUnits = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).BeginInit();
            this.groupBox1.SuspendLayout();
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
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel-16.png");
            this.imageList1.Images.SetKeyName(1, "Edit3.png");
            this.imageList1.Images.SetKeyName(2, "OK-16.png");
            this.imageList1.Images.SetKeyName(3, "plus_16.png");
            this.imageList1.Images.SetKeyName(4, "print-16.png");
            this.imageList1.Images.SetKeyName(5, "ReciveMony.png");
            this.imageList1.Images.SetKeyName(6, "Splite.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = ((Janus.Windows.GridEX.Appearance)(1));
            this.dgv2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv2.BuiltInTextsData = resources.GetString("dgv2.BuiltInTextsData");
            dgv2_DesignTimeLayout.LayoutString = resources.GetString("dgv2_DesignTimeLayout.LayoutString");
            this.dgv2.DesignTimeLayout = dgv2_DesignTimeLayout;
            this.dgv2.FilterRowButtonStyle = ((Janus.Windows.GridEX.FilterRowButtonStyle)(3));
            this.dgv2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dgv2.GroupByBoxVisible = false;
            this.dgv2.HideSelection = ((Janus.Windows.GridEX.HideSelection)(2));
            this.dgv2.ImageList = this.imageList1;
            this.dgv2.Location = new System.Drawing.Point(5, 34);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(460, 334);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = ((Janus.Windows.GridEX.VisualStyle)(2));
            this.dgv2.RowCountChanged += new System.EventHandler(this.dgv2_RowCountChanged);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 374);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تنظيم شهريه ثابت براي مقطع و پايه هاي تحصيلي در سال مالي جاري";
            // 
            // btnAdd
            // 
            this.btnAdd.ImageKey = "plus_16.png";
            this.btnAdd.ImageList = this.imageList1;
            this.btnAdd.Location = new System.Drawing.Point(6, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(127, 28);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "افزودن مقطع و پايه";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(141, 392);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // btnSetStudentUnits
            // 
            this.btnSetStudentUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetStudentUnits.ImageKey = "Splite.png";
            this.btnSetStudentUnits.ImageList = this.imageList1;
            this.btnSetStudentUnits.Location = new System.Drawing.Point(225, 392);
            this.btnSetStudentUnits.Name = "btnSetStudentUnits";
            this.btnSetStudentUnits.Size = new System.Drawing.Size(250, 28);
            this.btnSetStudentUnits.TabIndex = 4;
            this.btnSetStudentUnits.Text = "بازسازي شهريه دانش آموزان مطابق ليست";
            this.btnSetStudentUnits.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSetStudentUnits.UseVisualStyleBackColor = true;
            this.btnSetStudentUnits.Click += new System.EventHandler(this.btnSetStudentUnits_Click);
            // 
            // frmLevelShahrie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentManager.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(491, 427);
            this.Controls.Add(this.btnSetStudentUnits);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentManager.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(507, 465);
            this.Name = "frmLevelShahrie";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظيم شهريه ثابت براي مقطع و پايه هاي تحصيلي در سال مالي جاري";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Constructore
        /// <summary>
        /// A value of -1 means no row is waiting to be selected. btnAdd_Click sets these, and
        /// dgv2_RowCountChanged uses them and then resets them.
        /// </summary>
        long selectedLevel = -1;
        long selectedDegree = -1;
        public frmLevelShahrie()
        {
            InitializeComponent();
            // Loading happens in the constructor, so the insert of missing pairs runs every time
            // the window is created.
            LoadData();
        }
        #endregion

        private void LoadData()
        {
            // Adds every distinct level and grade pair from StudentFiscalYears that has no row
            // yet, with Amount 0. Pairs are compared as text like "3-2", and pairs with zero or
            // negative ids are skipped.
            string sql = "INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount)  " +
            "SELECT Distinct LevelId, Degree, " +
            STVariables.FiscalYearId + " AS FiscalYearId,  0 AS Amount " +
            "FROM StudentFiscalYears WHERE ( (str(LevelId) +'-' +str(Degree))  " +
            " NOT IN(select (str(LevelId) +'-' +str(Degree)) as xxx from LevelShahrie WHERE FiscalYearId=@fiscalYearId)) " +
            "AND(LevelId>0)AND(Degree>0)";

            // The grid is unbound first so it does not keep showing the old table while the new
            // one is read.
            dgv2.SetDataBinding(null, "Data");
            common.DBAccess db = common.commonFunction.getDB("Level");

            // Only the fiscal year in the NOT IN subquery is a parameter. The outer SELECT joins
            // the year into the text.
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db.ExecuteSQL(sql);

            // The inner join drops any row whose LevelId has no Level record.
            db.SelectSql = "SELECT LevelShahrie.*, [Level].[Name] AS LevelTitle " +
                                " FROM [Level] INNER JOIN LevelShahrie ON [Level].ID = LevelShahrie.LevelId " +
                                " WHERE (FiscalYearId=" + STVariables.FiscalYearId + ")";

            DataSet ds = db.GetDataSet();
            dgv2.SetDataBinding(ds.Tables[0], "Data");
        }

        private void frmDocs_Load(object sender, EventArgs e)
        {

        }

        private long getItemId()
        {
            // Returns the LevelId of the current row, not a row key. Text that is not a number
            // throws.
            long id = System.Convert.ToInt64(dgv2.CurrentRow.Cells["LevelId"].Text);
            return id;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // RowIndex shows each row's AbsolutePosition and is recalculated whenever the row is
            // formatted.
            e.Row.Cells["RowIndex"].Text = (e.Row.AbsolutePosition).ToString();
        }

        private void dgv2_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            common.DBAccess db = common.commonFunction.getDB("LevelShahrie");
            long degree;
            // TryParse leaves degree 0 when the Degree text is not a number, and the update then
            // targets Degree=0.
            long.TryParse(dgv2.CurrentRow.Cells["Degree"].Text, out degree);
            // The row is identified by fiscal year, level and grade together.
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")"+
                "AND(LevelId=" + getItemId().ToString() + ")"+
                "AND(Degree=" + degree.ToString() + ")");

            Int64 d = 0;

            string variableName = "Amount";
            try
            {
                // Text such as "1500.75" is cut to "1500". Empty text, a negative number, a null
                // value or unparsable text all store 0.
                string f = dgv2.CurrentRow.Cells[variableName].Value.ToString();
                if (f.IndexOf(".") >= 0)
                {
                    f = f.Substring(0, f.IndexOf("."));
                }
                if (f.Equals(""))
                    f = "0";
                d = Convert.ToInt64(f);
                if (d < 0)
                    d = 0;
            }
            catch { }
            // Amount is written whichever column was edited, since e.Column is not checked.
            db.AddLong(variableName, d);

            db.Update();
            db.Clear();

            // The grid is given the stored value back, so it shows what was saved, such as 0 for
            // -5.
            dgv2.CurrentRow.BeginEdit();
            dgv2.CurrentRow.Cells["Amount"].Text = d.ToString();
            dgv2.CurrentRow.Cells["Amount"].Value = d;
            dgv2.CurrentRow.EndEdit();
        }

        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so keys reach this handler before the focused
            // control handles them.
            CF.HandleKeyDown(this,sender, e);
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the grid, which also runs the insert of missing pairs.
            LoadData();
        }

        private void btnSetStudentUnits_Click(object sender, EventArgs e)
        {
            // A result above zero shows the success message. Zero or less shows the message that
            // no tuition was updated.
            if (CF.RestoreShahrieForLevel(-1, -1) > 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Normal,
                        btnSetStudentUnits, "با موفقيت انجام گرديد", true);
            
            }
            else
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Normal,
                        btnSetStudentUnits, "شهريه هيچ دانش آموزي بروزرساني نگرديد", true);
            }
        }

        private void dgv2_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            switch (e.Column.Key)
            {
                case "btnRestoreShahrie":
                    // The pair comes from the current row: LevelId through getItemId, and Degree
                    // converted directly, which throws on text that is not a number.
                    if (CF.RestoreShahrieForLevel(getItemId(),
                        System.Convert.ToInt64(dgv2.CurrentRow.Cells["Degree"].Text)) > 0)
                    {
                        // The message is placed at btnSetStudentUnits, the same place as the
                        // bottom button's messages.
                        Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Normal,
                                btnSetStudentUnits, "با موفقيت انجام گرديد", true);

                    }
                    else
                    {
                        Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Normal,
                                btnSetStudentUnits, "هيچ دانش آموزي در اين مقطع و پايه نمي باشد", true);
                    }
                    break;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            frmSelectLevelDegree frmSel = new frmSelectLevelDegree();
            frmSel.ShowDialog();
            // The selection is cleared before the dialog result is checked, so a cancelled dialog
            // leaves no row waiting to be selected.
            selectedLevel = -1;
            selectedDegree = -1;
            // The dialog is modal, and the choice is read only when winState equals NEXT_STATE.
            if (frmSel.winState == common.vars.NEXT_STATE)
            {
                selectedLevel = frmSel.Levels.SelectedItem.ID;
                selectedDegree = frmSel.Degree.Value;

                common.DBAccess db = common.commonFunction.getDB("LevelShahrie");
                // The ids and year are joined into the condition text as plain numbers.
                string cond = "(LevelId=" + frmSel.Levels.SelectedItem.ID + ")" +
                "  AND(Degree=" + frmSel.Degree.Value + ") " +
                "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";

                db.SetCondition(cond);
                // A row is inserted only when the pair is not already in this fiscal year, so no
                // duplicates are added.
                if (db.GetCount() == 0)
                {
                    db.RemoveCondition();
                    string sql = "INSERT INTO LevelShahrie (LevelId, Degree, FiscalYearId, Amount) " +
                    " VALUES(" + frmSel.Levels.SelectedItem.ID + ", " +
                    frmSel.Degree.Value + ", " +
                    STVariables.FiscalYearId + ", 0)";
                    db.ExecuteSQL(sql);
                    // The reload changes the row count, so dgv2_RowCountChanged can find the added
                    // row. When the pair already exists, nothing reloads and selectedLevel stays
                    // set until the next row count change.
                    LoadData();
                }
            }

        }

        private void dgv2_RowCountChanged(object sender, EventArgs e)
        {
            // Runs only after a pair has been added, so an ordinary reload does not move the
            // cursor.
            if ((selectedLevel > 0) && (selectedLevel > 0))
            {
                foreach (Janus.Windows.GridEX.GridEXRow row in dgv2.GetRows())
                {
                    // Value text is compared with the stored ids. The first matching row becomes
                    // current and the loop stops.
                    if (row.Cells["LevelId"].Value.ToString().Equals(selectedLevel.ToString())
                        && row.Cells["Degree"].Value.ToString().Equals(selectedDegree.ToString()))
                    {
                        dgv2.MoveTo(row);
                        break;
                    }
                }
                // Both values are reset whether or not a row matched.
                selectedLevel = -1;
                selectedDegree = -1;
            }
        }
    }
}
