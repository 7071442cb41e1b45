/*
 * Shows the active employees in an editable grid and turns each grid action into a database
 * change. LoadData fills the grid from the Employees table and runs again after every add,
 * reactivation, edit or delete, so the grid mirrors the database. Link clicks are dispatched on
 * the column key to the delete, bill, hokm and edit screens, while in-place cell edits go straight
 * back to Employees and the Account table. Nearly every method finds the employee through
 * getItemId and dgv2.CurrentRow, so a row must be selected when any of them runs.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;
using common;
using System.ComponentModel;
using Janus.Windows.GridEX;
using System.Data.SqlClient;

#endregion

namespace StudentTeacherManagment
{
		/// <summary>
		/// Lists active employees. Edits are saved in place and also rename the employee's two
		/// ledger accounts.
		/// </summary>
		public class frmEmployees : DockContent
		{

			/// <summary>
			/// Owns the image list, so Dispose releases it along with the form.
			/// </summary>
			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
			private Button button8;
			/// <summary>
			/// The columns come from the designer layout string; the code depends on the keys ID,
			/// RowIndex, FirstName, LastName, Post, InsuranceNumber, BankName, BankBranch,
			/// BankAccountNo, DebtorAccountId, CreditorAccountId and the btn link columns.
			/// </summary>
			private GridEX dgv2;
			private ImageList imageList1;
			private GroupBox groupBox1;
			private Button btnAdd;
			private Button btnSelectFromOtherYear;


#region ConstructorsAndWindowsCode
		/// <summary>
		/// The container is released only on an explicit Dispose call, not from a finalizer, and
		/// then DockContent does its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and wires the grid's CellEdited, ApplyingFilter, LinkClicked and
		/// FormattingRow events; it must run before LoadData, which binds dgv2.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployees));
            Janus.Windows.GridEX.GridEXLayout dgv2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dgv2 = new Janus.Windows.GridEX.GridEX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button8 = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSelectFromOtherYear = new System.Windows.Forms.Button();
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
            this.imageList1.Images.SetKeyName(5, "ViewN.png");
            this.imageList1.Images.SetKeyName(6, "Rond.png");
            this.imageList1.Images.SetKeyName(7, "Excel2-16.png");
            this.imageList1.Images.SetKeyName(8, "view_choose.png");
            this.imageList1.Images.SetKeyName(9, "Minus.png");
            this.imageList1.Images.SetKeyName(10, "MonyBox.png");
            this.imageList1.Images.SetKeyName(11, "Search.png");
            // 
            // dgv2
            // 
            this.dgv2.AllowColumnDrag = false;
            this.dgv2.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgv2.AlternatingColors = true;
            this.dgv2.AlternatingRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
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
            this.dgv2.Location = new System.Drawing.Point(5, 34);
            this.dgv2.Name = "dgv2";
            this.dgv2.Size = new System.Drawing.Size(564, 390);
            this.dgv2.TabIndex = 4;
            this.dgv2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgv2.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_CellEdited);
            this.dgv2.ApplyingFilter += new System.ComponentModel.CancelEventHandler(this.dgv2_ApplyingFilter);
            this.dgv2.LinkClicked += new Janus.Windows.GridEX.ColumnActionEventHandler(this.dgv2_LinkClicked);
            this.dgv2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dgv2_FormattingRow);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgv2);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.btnSelectFromOtherYear);
            this.groupBox1.Location = new System.Drawing.Point(10, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 430);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ليست پرسنل";
            // 
            // button8
            // 
            this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button8.ImageKey = "Delete, Cancel-16.png";
            this.button8.ImageList = this.imageList1;
            this.button8.Location = new System.Drawing.Point(502, 448);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(78, 28);
            this.button8.TabIndex = 2;
            this.button8.Text = "بستن";
            this.button8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.ImageKey = "plus_16.png";
            this.btnAdd.ImageList = this.imageList1;
            this.btnAdd.Location = new System.Drawing.Point(6, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(124, 28);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "افزودن کارمند جديد";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSelectFromOtherYear
            // 
            this.btnSelectFromOtherYear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectFromOtherYear.ImageKey = "Search.png";
            this.btnSelectFromOtherYear.ImageList = this.imageList1;
            this.btnSelectFromOtherYear.Location = new System.Drawing.Point(136, 0);
            this.btnSelectFromOtherYear.Name = "btnSelectFromOtherYear";
            this.btnSelectFromOtherYear.Size = new System.Drawing.Size(175, 28);
            this.btnSelectFromOtherYear.TabIndex = 3;
            this.btnSelectFromOtherYear.Text = "انتخاب پرسنل از دوره هاي قبل";
            this.btnSelectFromOtherYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectFromOtherYear.UseVisualStyleBackColor = true;
            this.btnSelectFromOtherYear.Click += new System.EventHandler(this.button2_Click);
            // 
            // frmEmployees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::StudentTeacherManagment.Properties.Settings.Default.FormBackColor;
            this.CancelButton = this.button8;
            this.ClientSize = new System.Drawing.Size(595, 483);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button8);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::StudentTeacherManagment.Properties.Settings.Default, "FormBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 408);
            this.Name = "frmEmployees";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست پرسنل";
            this.Load += new System.EventHandler(this.frmDocs_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPersons_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// The grid is filled here, before the form is shown; the Load handler does nothing.
		/// </summary>
		public frmEmployees()
		{

			InitializeComponent();
			LoadData();
		}

		#endregion 
		
		#region Methods & Functions

		/// <summary>
		/// Each call gets a fresh DBAccess and replaces the whole bound table, which also resets
		/// the current row, so callers that want to keep their place must read the position first.
		/// </summary>
		void LoadData()
		{
			// The grid is unbound before the new DataSet is bound.
			dgv2.SetDataBinding (null, "Data");
                DBAccess db=commonFunction.getDB("Employees");
                // Only active employees are listed. Inactive ones can be brought back with the
                // earlier-periods button.
                string cond = "(IsActive=1)";
				db.SetCondition(cond);
				DataSet ds = db.GetDataSet();
				// The first table of the returned DataSet becomes the grid's source.
				dgv2.SetDataBinding(ds.Tables[0], "Data");
		}
		
		private void frmDocs_Load (object sender, System.EventArgs e)
		{


		}


		/// <summary>
		/// The ID comes from the cell's displayed Text, not its Value.
		/// </summary>
		private long getItemId ()
		{
			// This throws if there is no current row or the ID text is not numeric.
			long id = Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
			return id;
		}

		/// <summary>
		/// Order: reference check, confirmation, database delete, grid row delete, reload, then
		/// reposition.
		/// </summary>
		private void deleteButtonClick()
		{
			#region بررسی اینکه آیا از این حساب در اسناد شناور استفاده شده است
			// These locals are reused by both count queries.
			DBAccess db;
			DataSet ds;
			int cc;
			string str;
			db = commonFunction.getDB("DocRows");
			// The employee is first checked against all DocRows that use either of its two
			// accounts. The second query then counts only rows whose docId exists in docs.
			str = "(AccountID=" + dgv2.CurrentRow.Cells["CreditorAccountId"].Text + ")OR(AccountID="
				+ dgv2.CurrentRow.Cells["DebtorAccountId"].Text + ")";
			db.SetCondition(str);
			cc = db.GetCount();
			if (cc > 0)
			{
				// The earlier OR test is wrapped in parentheses so the AND applies to both
				// accounts; with accounts 12 and 13 the condition becomes
				// ((AccountID=12)OR(AccountID=13))AND(docId IN(SELECT docId FROM docs)).
				str = "(" + str + ")AND(docId IN(SELECT docId FROM docs))";
				db.SetCondition(str);
				cc = db.GetCount();
				db.Clear();
				if (cc > 0)
				{
					FarsiMSGBox.Show("بعلت استفاده از اين کارمند در جدول اسناد نمي توانيد آنرا حذف کنيد");
					return;
				}
			}
			#endregion

			// Deletion goes ahead only on an explicit Yes, with No passed as the default button.
			if (FarsiMSGBox.Show("آيا از حذف کارمند مطمئن هستيد؟","",FarsiMSGBoxButtons.YES_NO,FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes)
				return;

			// This must run before CurrentRow.Delete(), because DeleteEmployee reads the employee
			// ID from the current row.
			DeleteEmployee(getItemId());
			int ii;
			// The code treats MoveTo's index as AbsolutePosition minus one. If the last row was
			// deleted, the target steps back one row.
			ii = dgv2.CurrentRow.AbsolutePosition-1;
			dgv2.CurrentRow.Delete();
			if (ii == dgv2.RowCount-1) ii--;
			LoadData();
			// A failed move after reloading is ignored, and the grid keeps whatever row it lands
			// on.
			try
			{
				if (dgv2.RowCount > 0)
					dgv2.MoveTo(ii);
			}
			catch {}
		}

        /// <summary>
        /// The ID parameter is not read. Every step takes the ID from the grid's current row, so
        /// that row must still be current and not yet deleted.
        /// </summary>
        void DeleteEmployee(long ID)
        {
            DBAccess db = commonFunction.getDB("DocRows");
            // The DBAccess is created for DocRows, but its table name is switched before every
            // Delete, so DocRows itself is never deleted from here.
            db.SetTableName("EmployeePayments");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            db.SetTableName("InsurancePaymentedEmployees");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            // This runs after this employee's InsurancePaymentedEmployees rows are gone, so it
            // removes any InsurancePaymented header with no employee rows left.
            db.SetTableName("InsurancePaymented");
            db.SetCondition("ID NOT IN (SELECT InsurancePaymentedId FROM InsurancePaymentedEmployees)");
            db.Delete();

            // Each EmployeeId table is cleared before the Employees row is removed, and all use
            // the same getItemId value.
            db.SetTableName("EmployeeHoursSalary");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();


            db.SetTableName("EmployeeMaliat");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            db.SetTableName("EmployeeOtherPayment");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            db.SetTableName("EmployeeOtherReduce");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            db.SetTableName("EmployeeHokms");
            db.SetCondition("EmployeeId=" + getItemId());
            db.Delete();

            // This runs after the employee's EmployeeHokms rows are deleted, so it removes their
            // child rows, which no longer match any ID in EmployeeHokms.
            db.SetTableName("EmployeeHokmOtherPayments");
            db.SetCondition("EmployeeHokmId NOT IN (SELECT ID FROM EmployeeHokms)");
            db.Delete();

            // Like the sweep above, this condition has no EmployeeId, so it also removes reduction
            // rows left without a parent by any earlier deletion.
            db.SetTableName("EmployeeHokmOtherReduces");
            db.SetCondition("EmployeeHokmId NOT IN (SELECT ID FROM EmployeeHokms)");
            db.Delete();

            // The condition is set before the GetLong reads, so both account IDs come from this
            // employee's row.
            db.SetTableName("Employees");
            db.SetCondition("ID=" + getItemId());
            // The two account IDs are read before the employee row is deleted, because afterwards
            // they can't be found.
            long accID1 = db.GetLong("DebtorAccountId");
            long accID2 = db.GetLong("CreditorAccountId");
            db.Delete();

            db.SetTableName("Account");
            // Both accounts go in one statement.
            db.SetCondition("(ID=" + accID1 + ")OR(ID=" + accID2 + ")");
            db.Delete();
            db.Clear();
            // This marks the account list as changed after the employee's two accounts are
            // deleted.
            STVariables.AccountsChanged = true;

        }

        /// <summary>
        /// button8 is also the form's CancelButton, so Esc closes the form as well.
        /// </summary>
        void button8_Click(object sender, System.EventArgs e)
        {
            Close();
        }

		#endregion 

		/// <summary>
		/// Runs for each row as it is formatted and overwrites whatever RowIndex held.
		/// </summary>
		private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// The row number shown comes from the grid position, not from stored data.
			e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
		}

		private void dgv2_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// A click in any other column key falls through and does nothing.
			switch(e.Column.Key)
			{
				case "btnDelete":
					deleteButtonClick();
					break;
				case "btnViewBill":
					// The bill form's employee selector is set to the current ID before it is
					// shown modally.
					frmEmployeeBill f = new frmEmployeeBill (); 
					f.Employee.SelectedValue = getItemId();
					f.ShowDialog();
					break;
				case "btnSetHokm":
					// The hokm form gets the ID through its constructor; the grid is not reloaded
					// after it closes.
					frmEmployeeHokms f1 = new frmEmployeeHokms(getItemId());
					f1.ShowDialog();
					break;
                case "btnEdit":
                    int i;
                    // The edit form receives the employee object loaded by CF.GetEmployee; only a
                    // NEXT_STATE result triggers the reload.
                    frmEmployeeEdit fe = new frmEmployeeEdit(CF.GetEmployee(getItemId()));
                    fe.ShowDialog();
                    if (fe.winState == vars.NEXT_STATE)
                    {
                        // The position is taken before the reload, so after reloading the grid
                        // returns to the same position, not the same employee.
                        i = dgv2.CurrentRow.AbsolutePosition-1;
                        LoadData();
                        dgv2.MoveTo(i);
                    }
					break;
			}
		}

		/// <summary>
		/// Offers only inactive employees for selection and marks each chosen one active again.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			string str = "(Employees.IsActive=0)";
			frmSelectEmployees f = new frmSelectEmployees(str);
			f.ShowDialog();
			// Nothing is updated unless the selection dialog ends in NEXT_STATE.
			if (f.winState == vars.NEXT_STATE)
			{
				DBAccess db = commonFunction.getDB("Employees");
				// The connection is kept across the loop, so the rows are updated over one
				// connection.
				db.KeepConnection = true;
				foreach (EmployeeClass emp in f.GetSelectedEmployees())
				{
					// The field list is reset on each pass, so each Update writes only IsActive
					// for one employee.
					db.ResetFieldCount();
					db.AddBoolean("IsActive", true);
					db.SetCondition("ID=" + emp.ID);
					db.Update();
				}
				// Reactivated employees now match IsActive=1 and show up after the reload.
				LoadData();
			}
		}

        /// <summary>
        /// This saves all seven text fields and both account titles, whichever cell was edited. A
        /// null cell Value makes ToString throw.
        /// </summary>
        private void dgv2_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            DBAccess db = commonFunction.getDB("Employees");
            // The condition is set before the fields are added; Update then writes all seven
            // fields to the row with this ID.
            db.SetCondition("ID=" + getItemId());
            db.AddString("FirstName", dgv2.CurrentRow.Cells["FirstName"].Value.ToString());
            db.AddString("LastName", dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.AddString("Post", dgv2.CurrentRow.Cells["Post"].Value.ToString());
            db.AddString("InsuranceNumber", dgv2.CurrentRow.Cells["InsuranceNumber"].Value.ToString());
            db.AddString("BankName", dgv2.CurrentRow.Cells["BankName"].Value.ToString());
            db.AddString("BankBranch", dgv2.CurrentRow.Cells["BankBranch"].Value.ToString());
            db.AddString("BankAccountNo", dgv2.CurrentRow.Cells["BankAccountNo"].Value.ToString());
            db.Update();

            // Clearing the field list drops the seven Employees fields, so the Account update
            // writes only title.
            db.ResetFieldCount();
            db.SetTableName("Account");
            // Like getItemId, the account ID is taken from the cell's displayed Text.
            db.SetCondition("ID=" + dgv2.CurrentRow.Cells["DebtorAccountId"].Text);
            // Both ledger accounts get the title "FirstName LastName", with one space between.
            db.AddString("title", dgv2.CurrentRow.Cells["FirstName"].Value.ToString() + " " + dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.Update();
            db.Clear();

            db.ResetFieldCount();
            db.SetTableName("Account");
            // Same update as above for the creditor account, after resetting the field list again.
            db.SetCondition("ID=" + dgv2.CurrentRow.Cells["CreditorAccountId"].Text);
            db.AddString("title", dgv2.CurrentRow.Cells["FirstName"].Value.ToString() + " " + dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.Update();
            db.Clear();

            // Each edited cell's Text and Value are set from each other, inside a single
            // BeginEdit/EndEdit on the current row.
            dgv2.CurrentRow.BeginEdit();
            dgv2.CurrentRow.Cells["FirstName"].Text = dgv2.CurrentRow.Cells["FirstName"].Value.ToString();
            dgv2.CurrentRow.Cells["FirstName"].Value = dgv2.CurrentRow.Cells["FirstName"].Text;
            dgv2.CurrentRow.Cells["LastName"].Text = dgv2.CurrentRow.Cells["LastName"].Value.ToString();
            dgv2.CurrentRow.Cells["LastName"].Value = dgv2.CurrentRow.Cells["LastName"].Text;
            dgv2.CurrentRow.Cells["Post"].Text = dgv2.CurrentRow.Cells["Post"].Value.ToString();
            dgv2.CurrentRow.Cells["Post"].Value = dgv2.CurrentRow.Cells["Post"].Text;
            dgv2.CurrentRow.Cells["InsuranceNumber"].Text = dgv2.CurrentRow.Cells["InsuranceNumber"].Value.ToString();
            dgv2.CurrentRow.Cells["InsuranceNumber"].Value = dgv2.CurrentRow.Cells["InsuranceNumber"].Text;
            dgv2.CurrentRow.Cells["BankName"].Text = dgv2.CurrentRow.Cells["BankName"].Value.ToString();
            dgv2.CurrentRow.Cells["BankName"].Value = dgv2.CurrentRow.Cells["BankName"].Text;
            dgv2.CurrentRow.Cells["BankBranch"].Text = dgv2.CurrentRow.Cells["BankBranch"].Value.ToString();
            dgv2.CurrentRow.Cells["BankBranch"].Value = dgv2.CurrentRow.Cells["BankBranch"].Text;
            dgv2.CurrentRow.Cells["BankAccountNo"].Text = dgv2.CurrentRow.Cells["BankAccountNo"].Value.ToString();
            dgv2.CurrentRow.Cells["BankAccountNo"].Value = dgv2.CurrentRow.Cells["BankAccountNo"].Text;
            // EndEdit commits the Text and Value pairs written since BeginEdit.
            dgv2.CurrentRow.EndEdit();
        }

        /// <summary>
        /// Non-empty filter texts go through RepairFarsiText before filtering. Empty ones are left
        /// as they are.
        /// </summary>
        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The same check-and-repair step is repeated for each of the seven columns that
            // dgv2_CellEdited saves; the repaired text is written into the filter cell's Value.
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            if (!dgv2.FilterRow.Cells["Post"].Text.Equals(""))
                dgv2.FilterRow.Cells["Post"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Post"].Text);
            if (!dgv2.FilterRow.Cells["InsuranceNumber"].Text.Equals(""))
                dgv2.FilterRow.Cells["InsuranceNumber"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["InsuranceNumber"].Text);
            if (!dgv2.FilterRow.Cells["BankName"].Text.Equals(""))
                dgv2.FilterRow.Cells["BankName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["BankName"].Text);
            if (!dgv2.FilterRow.Cells["BankBranch"].Text.Equals(""))
                dgv2.FilterRow.Cells["BankBranch"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["BankBranch"].Text);
            if (!dgv2.FilterRow.Cells["BankAccountNo"].Text.Equals(""))
                dgv2.FilterRow.Cells["BankAccountNo"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["BankAccountNo"].Text);
        }

        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string key = e.KeyCode.ToString().ToUpper();
            // KeyPreview is set, so the form gets keys before the focused control.
            CF.HandleKeyDown(this, sender, e);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The edit form is given null instead of an employee object, unlike the btnEdit case.
            frmEmployeeEdit fe = new frmEmployeeEdit(null);
            fe.ShowDialog();
            if (fe.winState == vars.NEXT_STATE)
            {
                // After the reload, the grid moves to the row whose ID matches the new employee.
                LoadData();
                // Every row is scanned without stopping early, and IDs are compared as strings;
                // for a new ID 57, the row whose ID Value prints as 57 is the match, and MoveTo
                // gets its AbsolutePosition minus one, as in the other moves.
                foreach (GridEXRow r in dgv2.GetRows())
                {
                    if (r.Cells["ID"].Value.ToString().Equals(fe.GetEmployee().ID.ToString()))
                        dgv2.MoveTo(r.AbsolutePosition - 1);
                }
            }

        }
	}
}
