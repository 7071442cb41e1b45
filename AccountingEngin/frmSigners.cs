/*
 * Shows the signer sets recorded for one organisation in a read-only grid and lets the user add,
 * edit or delete them. The constructor stores the organisation ID and calls loadData, which fills
 * the grid from the Signer table filtered on that ID. The new button or Ctrl+N, and the edit image
 * column, both open frmDefineSigners. When that dialog closes with vars.NEXT_STATE, its values are
 * written straight into a grid row instead of reloading. The delete image column asks for
 * confirmation, deletes the record by the ID in the hidden signerId column, logs the event and
 * drops the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;using common;

using System.Data.SqlClient;
using WeifenLuo.WinFormsUI.Docking;

namespace AccountingEngin
{
    /// <summary>
    /// Lists the signer sets of one organisation and lets the user add, edit or delete them. Each
    /// grid row mirrors one Signer record, keyed by the hidden signerId column.
    /// </summary>
    public class frmSigners : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private Button button5;
        private Button button3;
        private GroupBox groupBox1;
        private DataGridView dgv1;
        private ImageList imageList1;
        private IContainer components = null;
        /// <summary>
        /// Holds the organisation whose signer sets are shown, and is -1 only until the constructor
        /// assigns it. Both the load query and every frmDefineSigners dialog opened here receive
        /// it.
        /// </summary>
        private long orgId = -1;
        private DataGridViewTextBoxColumn signerId;
        private DataGridViewTextBoxColumn StartDate;
        private DataGridViewTextBoxColumn Signer1;
        private DataGridViewTextBoxColumn Signer2;
        private DataGridViewTextBoxColumn Signer3;
        private DataGridViewTextBoxColumn Signer4;
        private DataGridViewTextBoxColumn Signer5;
        private DataGridViewImageColumn btnEdit;
        private DataGridViewImageColumn btnDelete;

        /// <summary>
        /// Disposing the components container also disposes the image list created with it, before
        /// the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and the grid's nine columns in display order. button5 doubles as
        /// CancelButton, so Escape closes the form. KeyPreview lets the form's KeyDown handler see
        /// Ctrl+N even while the grid has focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSigners));
            this.button5 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.signerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Signer1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Signer2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Signer3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Signer4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Signer5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.SuspendLayout();
            // 
            // button5
            // 
            this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button5.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button5.ImageKey = "Delete, Cancel.png";
            this.button5.ImageList = this.imageList1;
            this.button5.Location = new System.Drawing.Point(609, 339);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(81, 28);
            this.button5.TabIndex = 2;
            this.button5.Text = "بستن";
            this.button5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "New.png");
            // 
            // button3
            // 
            this.button3.ImageIndex = 1;
            this.button3.ImageList = this.imageList1;
            this.button3.Location = new System.Drawing.Point(6, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(182, 28);
            this.button3.TabIndex = 1;
            this.button3.Text = "ثبت امضاء کنندگان جديد";
            this.button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgv1);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(684, 317);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "امضاء کنندگان تعريف شده در سيستم";
            // 
            // dgv1
            // 
            this.dgv1.AllowUserToAddRows = false;
            this.dgv1.AllowUserToDeleteRows = false;
            this.dgv1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv1.BackgroundColor = System.Drawing.Color.White;
            this.dgv1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.signerId,
            this.StartDate,
            this.Signer1,
            this.Signer2,
            this.Signer3,
            this.Signer4,
            this.Signer5,
            this.btnEdit,
            this.btnDelete});
            this.dgv1.Location = new System.Drawing.Point(6, 36);
            this.dgv1.Name = "dgv1";
            this.dgv1.ReadOnly = true;
            this.dgv1.RowHeadersVisible = false;
            this.dgv1.Size = new System.Drawing.Size(672, 275);
            this.dgv1.TabIndex = 0;
            this.dgv1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellContentClick);
            // 
            // signerId
            // 
            this.signerId.HeaderText = "signerId";
            this.signerId.Name = "signerId";
            this.signerId.ReadOnly = true;
            this.signerId.Visible = false;
            // 
            // StartDate
            // 
            this.StartDate.HeaderText = "تاريخ شروع";
            this.StartDate.Name = "StartDate";
            this.StartDate.ReadOnly = true;
            this.StartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartDate.Width = 80;
            // 
            // Signer1
            // 
            this.Signer1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Signer1.HeaderText = "امضاء کننده 1";
            this.Signer1.Name = "Signer1";
            this.Signer1.ReadOnly = true;
            this.Signer1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Signer1.Width = 82;
            // 
            // Signer2
            // 
            this.Signer2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Signer2.HeaderText = "امضاء کننده 2";
            this.Signer2.Name = "Signer2";
            this.Signer2.ReadOnly = true;
            this.Signer2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Signer2.Width = 82;
            // 
            // Signer3
            // 
            this.Signer3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Signer3.HeaderText = "امضاء کننده 3";
            this.Signer3.Name = "Signer3";
            this.Signer3.ReadOnly = true;
            this.Signer3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Signer3.Width = 82;
            // 
            // Signer4
            // 
            this.Signer4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Signer4.HeaderText = "امضاء کننده 4";
            this.Signer4.Name = "Signer4";
            this.Signer4.ReadOnly = true;
            this.Signer4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Signer4.Width = 82;
            // 
            // Signer5
            // 
            this.Signer5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Signer5.HeaderText = "امضاء کننده 5";
            this.Signer5.Name = "Signer5";
            this.Signer5.ReadOnly = true;
            this.Signer5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Signer5.Width = 82;
            // 
            // btnEdit
            // 
            this.btnEdit.HeaderText = "";
            this.btnEdit.Image = global::SchoolAccounting.Properties.Resources.Edit3;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ReadOnly = true;
            this.btnEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnEdit.Width = 25;
            // 
            // btnDelete
            // 
            this.btnDelete.HeaderText = "";
            this.btnDelete.Image = global::SchoolAccounting.Properties.Resources.Delete__Cancel_16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ReadOnly = true;
            this.btnDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnDelete.Width = 25;
            // 
            // frmSigners
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.button5;
            this.ClientSize = new System.Drawing.Size(705, 379);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button5);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(693, 417);
            this.Name = "frmSigners";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "امضاء کنندگان اسناد مالي";
            this.Load += new System.EventHandler(this.frmOrgs_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOrgs_FormClosed);
            this.Leave += new System.EventHandler(this.frmOrgs_Leave);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOrgs_KeyDown);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The grid is filled during construction, so a database or conversion error in loadData
        /// surfaces here, before the form is ever shown.
        /// </summary>
        public frmSigners(long orgId)
        {
            InitializeComponent();

            // Must be set before loadData, because the query filters on it.
            this.orgId = orgId;

            loadData();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the whole grid from the database. It is the only place rows are loaded, while
        /// the add and edit paths patch rows in place.
        /// </summary>
        private void loadData()
        {
            // Clearing first keeps a reload from duplicating rows.
            dgv1.Rows.Clear();

            common.DBAccess access = commonFunction.getDB("Signer");
            // Only sets belonging to this organisation are listed.
            access.SetCondition("orgId=" + orgId);
            DataSet ds = access.GetDataSet();
            access.Clear();

            // With no records the grid is simply left empty.
            if (commonFunction.isDataSetEmpty(ds))
                return;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dgv1.Rows.Add();
                // Rows.Add() appends, so the new row is the last one. Odd indexes get the tinted
                // background, which stripes alternate rows.
                DataGridViewRow dgvRow = dgv1.Rows[dgv1.Rows.Count - 1];

                // For example, the rows at indexes 0, 2 and 4 keep the default white background,
                // while rows 1 and 3 get the light blue.
                if (dgvRow.Index % 2 == 1)
                    dgvRow.DefaultCellStyle.BackColor = Color.FromArgb(225, 236, 252);

                // StartDate is stored as a number and shown through DateTimeManager.ChangeDate. A
                // null or non-numeric value makes Convert.ToInt64 throw.
                dgvRow.Cells[StartDate.Name].Value = DateTimeManager.ChangeDate(Convert.ToInt64(dr["StartDate"].ToString()));
                // The hidden ID is what the edit and delete handlers read back.
                dgvRow.Cells[signerId.Name].Value = dr["ID"].ToString();
                // A database null arrives as DBNull rather than null, and its ToString() is empty.
                // The empty-string test is therefore what leaves the cell blank for an unused
                // slot.
                if (dr["Name1"] != null)
                    if (!dr["Name1"].ToString().Equals(""))
                        dgvRow.Cells[Signer1.Name].Value = dr["Name1"].ToString() + "[" + dr["Post1"].ToString() + "]";

                // The same test is repeated for slots two to five. The post is never checked, so a
                // name A with an empty post shows as "A[]".
                if (dr["Name2"] != null)
                    if (!dr["Name2"].ToString().Equals(""))
                        dgvRow.Cells[Signer2.Name].Value = dr["Name2"].ToString() + "[" + dr["Post2"].ToString() + "]";

                if (dr["Name3"] != null)
                    if (!dr["Name3"].ToString().Equals(""))
                        dgvRow.Cells[Signer3.Name].Value = dr["Name3"].ToString() + "[" + dr["Post3"].ToString() + "]";

                if (dr["Name4"] != null)
                    if (!dr["Name4"].ToString().Equals(""))
                        dgvRow.Cells[Signer4.Name].Value = dr["Name4"].ToString() + "[" + dr["Post4"].ToString() + "]";

                if (dr["Name5"] != null)
                    if (!dr["Name5"].ToString().Equals(""))
                        dgvRow.Cells[Signer5.Name].Value = dr["Name5"].ToString() + "[" + dr["Post5"].ToString() + "]";

                // Tooltips belong to individual cells, so every added row has to set them again
                // for its edit and delete images.
                dgvRow.Cells[btnDelete.Name].ToolTipText = "حذف";
                dgvRow.Cells[btnEdit.Name].ToolTipText = "ويرايش";
            }
        }

        private void frmOrgs_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The key is compared by its enum name, so Keys.N gives "N". The Ctrl+N check runs after
        /// HandleKeyDown, whatever that call did with the key.
        /// </summary>
        private void frmOrgs_KeyDown(object sender, KeyEventArgs e)
        {
            String s = e.KeyCode.ToString().ToUpper();
            // Shared key handling runs first, then Ctrl+N acts like the "new" button.
            frmInterface.HandleKeyDown(this, sender, e);

            if (e.Control)
            {
                if (s.Equals("N"))
                {
                    button3_Click(sender, e);
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void frmOrgs_Leave(object sender, EventArgs e)
        {
        }

        private void frmOrgs_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Passes -1 in place of an existing ID, unlike the edit path, which passes the row's
            // own ID.
            frmDefineSigners frmDS = new frmDefineSigners(-1, orgId);
            // ShowDialog blocks until the dialog closes. The outcome is then read from the
            // dialog's windowState field, not from the DialogResult that ShowDialog returns.
            frmDS.ShowDialog();

            // The grid changes only when the dialog reports NEXT_STATE. The row is appended
            // without reloading, so it stays at the bottom until the next load.
            if (frmDS.windowState == vars.NEXT_STATE)
            {
                dgv1.Rows.Add();
                DataGridViewRow dgvRow = dgv1.Rows[dgv1.Rows.Count - 1];

                // The stripe is chosen from the appended row's index, as in loadData, so an added
                // row continues the alternation.
                if (dgvRow.Index % 2 == 1)
                    dgvRow.DefaultCellStyle.BackColor = Color.FromArgb(225, 236, 252);

                // The dialog's start date goes through the same ChangeDate conversion as the
                // stored value in loadData, so both paths format the column alike.
                dgvRow.Cells[StartDate.Name].Value = DateTimeManager.ChangeDate(frmDS.getStartDate());
                dgvRow.Cells[signerId.Name].Value = frmDS.getSignerId().ToString();

                // Each cell reads "Name[Post]": a name A with post B shows as "A[B]".
                if(!frmDS.Name1.Text.Trim().Equals(""))
                    dgvRow.Cells[Signer1.Name].Value = frmDS.Name1.Text + "[" + frmDS.Post1.Text + "]";

                // Here the name is trimmed before the empty test, while loadData does not trim. A
                // name of only spaces is therefore skipped now but would show after a reload.
                if (!frmDS.Name2.Text.Trim().Equals(""))
                    dgvRow.Cells[Signer2.Name].Value = frmDS.Name2.Text + "[" + frmDS.Post2.Text + "]";

                if (!frmDS.Name3.Text.Trim().Equals(""))
                    dgvRow.Cells[Signer3.Name].Value = frmDS.Name3.Text + "[" + frmDS.Post3.Text + "]";

                if (!frmDS.Name4.Text.Trim().Equals(""))
                    dgvRow.Cells[Signer4.Name].Value = frmDS.Name4.Text + "[" + frmDS.Post4.Text + "]";

                if (!frmDS.Name5.Text.Trim().Equals(""))
                    dgvRow.Cells[Signer5.Name].Value = frmDS.Name5.Text + "[" + frmDS.Post5.Text + "]";

                dgvRow.Cells[btnDelete.Name].ToolTipText = "حذف";
                dgvRow.Cells[btnEdit.Name].ToolTipText = "ويرايش";
            }
        }

        /// <summary>
        /// Clicks on the header row arrive with RowIndex -1 and are ignored. Other clicks are
        /// routed by column to the edit or delete branch, and clicks in the text columns do
        /// nothing.
        /// </summary>
        private void dgv1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == btnEdit.Index)
            {
                DataGridViewRow row = dgv1.Rows[e.RowIndex];
                // The dialog is opened with the row's stored ID so it edits that record.
                frmDefineSigners frmDS = new frmDefineSigners(Convert.ToInt64(row.Cells[signerId.Name].Value.ToString()),orgId);
                frmDS.ShowDialog();
                if (frmDS.windowState == vars.NEXT_STATE)
                {
                    // The row takes the ID the dialog reports back rather than keeping its own, so
                    // later edits and deletes on this row use that value.
                    row.Cells[signerId.Name].Value = frmDS.getSignerId().ToString();
                    row.Cells[StartDate.Name].Value = DateTimeManager.ChangeDate(frmDS.getStartDate());

                    row.Cells[signerId.Name].Value = frmDS.getSignerId().ToString();

                    // All five cells are blanked first, so a signer removed in the dialog does not
                    // keep its old text.
                    row.Cells[Signer1.Name].Value = "";
                    row.Cells[Signer2.Name].Value = "";
                    row.Cells[Signer3.Name].Value = "";
                    row.Cells[Signer4.Name].Value = "";
                    row.Cells[Signer5.Name].Value = "";

                    // Only non-blank names are written back over the cells just cleared, using the
                    // same Name[Post] format as the add path.
                    if (!frmDS.Name1.Text.Trim().Equals(""))
                        row.Cells[Signer1.Name].Value = frmDS.Name1.Text + "[" + frmDS.Post1.Text + "]";

                    if (!frmDS.Name2.Text.Trim().Equals(""))
                        row.Cells[Signer2.Name].Value = frmDS.Name2.Text + "[" + frmDS.Post2.Text + "]";

                    if (!frmDS.Name3.Text.Trim().Equals(""))
                        row.Cells[Signer3.Name].Value = frmDS.Name3.Text + "[" + frmDS.Post3.Text + "]";

                    if (!frmDS.Name4.Text.Trim().Equals(""))
                        row.Cells[Signer4.Name].Value = frmDS.Name4.Text + "[" + frmDS.Post4.Text + "]";

                    if (!frmDS.Name5.Text.Trim().Equals(""))
                        row.Cells[Signer5.Name].Value = frmDS.Name5.Text + "[" + frmDS.Post5.Text + "]";

                    row.Cells[btnDelete.Name].ToolTipText = "حذف";
                    row.Cells[btnEdit.Name].ToolTipText = "ويرايش";
                }
            }
            else if (e.ColumnIndex == btnDelete.Index)
            {
                // Nothing is deleted unless the user answers Yes; No is the default button.
                if (FarsiMSGBox.Show("آيا از حذف امضاء کنندگان مطمئن هستيد؟", "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) == DialogResult.Yes)
                {
                    // The ID comes from the hidden cell. A blank or non-numeric value there makes
                    // Convert.ToInt64 throw before anything is deleted.
                    long Id = Convert.ToInt64(dgv1.Rows[e.RowIndex].Cells[signerId.Name].Value.ToString());

                    common.DBAccess access = commonFunction.getDB("Signer");
                    // The delete is keyed on ID alone, not combined with orgId, so it removes that
                    // one record whichever organisation it belongs to.
                    access.SetCondition("ID=" + Id);
                    access.Delete();
                    access.Clear();

                    // The deleted ID is logged after the record is removed.
                    EventsLogManager.SaveEvent(new EventsLogClass("امضاء کنندگان", "حذف امضاء کنندگان ", Id, Id, EventLogOperation.Delete));

                    // Only this row is removed from the grid; the other rows are not reloaded.
                    dgv1.Rows.RemoveAt(e.RowIndex);
                }
            }
        }
    }
}
