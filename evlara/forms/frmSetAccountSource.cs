/*
 * Lets the user split each cost account's amount across the source accounts listed for it in the
 * AccountSource table, then checks and returns that split. The constructor fills dgv1 through
 * loadData and LoadAccountSource with one group per cost: a row for each source, then a silver
 * read-only total row whose costAccountId is "0". Every row also stores the index of its group's
 * first row. dgv1_CellValueChanged keeps each total row's amount in step with edits, using
 * isFirstTime as a guard. Confirming runs isDataEntryValid, sets winState to NEXT_STATE and
 * closes, after which the caller can read the split through getAccountSources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace evlara.forms
{
	public class frmSetAccountSource : Form
	{
		/// <summary>
		/// Stays CANCEL_STATE unless button2_Click passes validation, so a caller can tell a
		/// confirmed close from the close button or any other way of closing.
		/// </summary>
		public int winState = common.vars.CANCEL_STATE;

		private AccountSourceClass[] costs = null;
		private docClass doc = null;

		private Label label1;
		private DataGridView dgv1;
		private Button button1;
		private ImageList imageList1;
		private Button button2;

		private GroupBox groupBox1;
		private DataGridViewTextBoxColumn costAccountId2;
		/// <summary>
		/// Marks each row's role, and every loop over dgv1 depends on it: the cost's account id on
		/// a group's first row, "-1" on the group's other source rows, and "0" on its total row.
		/// </summary>
		private DataGridViewTextBoxColumn costAccountId;
		/// <summary>
		/// Holds the dgv1 index of the group's first row, written on every row of the group
		/// including the total row, so any row can find its cost amount and the start of its group.
		/// </summary>
		private DataGridViewTextBoxColumn firstRowIndex;
		private DataGridViewTextBoxColumn costAccountTitle;
		private DataGridViewTextBoxColumn CostAmount;
		private DataGridViewTextBoxColumn sourceAccountId;
		private DataGridViewTextBoxColumn sourceAccountTitle;
		private DataGridViewTextBoxColumn amount;
		private DataGridViewTextBoxColumn sourceRemain;

		/// <summary>
		/// Stores each distinct source account's remaining balance once, even when that source
		/// serves several costs, so isDataEntryValid can check the combined draw on it across all
		/// groups.
		/// </summary>
		List<SourceRemainClass> sourceRemains = new List<SourceRemainClass>();

        /// <summary>
        /// Blocks dgv1_CellValueChanged while the grid is being filled or while that handler writes
        /// cells itself. Without it, those writes would raise the event again. The constructor
        /// clears it only after loadData returns.
        /// </summary>
        private bool isFirstTime = true;

		public frmSetAccountSource(AccountSourceClass[] costs, docClass doc)
		{
			InitializeComponent();

            this.costs = costs;
			this.doc = doc;

			loadData();
            this.isFirstTime = false;
		}
        /// <summary>
        /// Reads every AccountSource setting row once and hands the whole set to LoadAccountSource
        /// for each cost in order. The running index only decides the alternating group shading. If
        /// the set is empty, no rows are added, so getAccountSources returns null.
        /// </summary>
        private void loadData()
        {
            DBAccess db = commonFunction.getDB("AccountSource");
            DataSet AssountSourcesSettingDS = db.GetDataSet();
            db.Clear();

            if (commonFunction.isDataSetEmpty(AssountSourcesSettingDS))
                return;

            int accountIndex = 0;
            foreach (AccountSourceClass cost in costs)
            {
                LoadAccountSource(cost, AssountSourcesSettingDS, accountIndex);
                accountIndex++;
            }
        }
        /// <summary>
        /// Linear search of sourceRemains by account id; returns false on an empty list.
        /// </summary>
        private bool ExistSourceRemain(long accountId)
        {
            if (this.sourceRemains.Count == 0)
                return false;

            foreach (SourceRemainClass item in this.sourceRemains)
            {
                if (item.accountId == accountId)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Appends one group to dgv1 for the given cost. It adds a row for each setting row whose
        /// AccountID matches the cost, fills in the amounts already held in cost.sources, and
        /// finishes with a total row. A total row is appended even when no setting row matches, so
        /// every group the grid holds ends in a "0" row.
        /// </summary>
        public void LoadAccountSource(AccountSourceClass cost, DataSet AssountSourcesSettingDS, int accountIndex)
		{
			// Taken before any row is added, so it is the index the group's first row will get.
			int firstRowIndex = dgv1.Rows.Count;

            if (commonFunction.isDataSetEmpty(AssountSourcesSettingDS))
				return;

			DataGridViewRow dgvr;
			AccountClass source;
			AccountClass IAccount = AccountingEngin.Accounts.getAccountById(SchoolAccounting.Properties.Settings.Default.currentOrgId, cost.AccountId);
			// This local shadows the field; here it only marks the group's first source row, which
			// alone shows the cost's id, title and amount.
			bool isFirstTime = true;

			AccountingEngin.DocManager docManager = new AccountingEngin.DocManager();
			decimal remain;
			decimal costTotal = 0, sourceRemainTotal = 0;

            foreach (DataRow dr in AssountSourcesSettingDS.Tables[0].Rows)
            {
                if (!dr["AccountID"].ToString().Equals(cost.AccountId.ToString()))
                    continue;

                dgv1.Rows.Add();
                dgvr = dgv1.Rows[dgv1.Rows.Count - 1];

                // Odd-numbered groups get a light blue background so that neighbouring groups can
                // be told apart.
                if (accountIndex % 2 == 1)
                    dgvr.DefaultCellStyle.BackColor = Color.FromArgb(225, 236, 252);

                dgvr.Cells[this.firstRowIndex.Name].Value = firstRowIndex.ToString();

                if (isFirstTime)
                {
                    dgvr.Cells[costAccountId.Name].Value = IAccount.accountId.ToString();
                    dgvr.Cells[costAccountTitle.Name].Value = "[" + IAccount.accountCode + "]" + IAccount.title;
                    dgvr.Cells[CostAmount.Name].Value = commonFunction.changeToCurencyText(cost.amount.ToString());
                    isFirstTime = false;
                }
                else
                {
                    // Non-first rows get "-1" so that they are neither taken as a group start nor
                    // as the "0" total marker.
                    dgvr.Cells[costAccountId.Name].Value = "-1";
                }

                source = AccountingEngin.Accounts.getAccountById(SchoolAccounting.Properties.Settings.Default.currentOrgId, Convert.ToInt64(dr["SourceAccountID"].ToString()));

                dgvr.Cells[sourceAccountId.Name].Value = source.accountId.ToString();
                dgvr.Cells[sourceAccountTitle.Name].Value = "[" + source.accountCode + "]" + source.title;
                dgvr.Cells[amount.Name].Value = "0";

                // Each source row's available balance comes from DocManager for the current
                // organisation, fiscal year and this document. The sum becomes the group's total
                // remaining.
                remain = docManager.getRemainOfAccountSource(SchoolAccounting.Properties.Settings.Default.currentOrgId , SchoolAccounting.Properties.Settings.Default.currentFiscalYearId, source.accountId, this.doc);
                sourceRemainTotal += remain;
                // A source that already appeared in an earlier group keeps its first recorded
                // balance.
                if (!ExistSourceRemain(source.accountId))
                    sourceRemains.Add(new SourceRemainClass(source.accountId, remain));
                dgvr.Cells[this.sourceRemain.Name].Value = commonFunction.changeToCurencyText(remain.ToString());
            }

            // Pre-fills amounts from earlier allocations by matching source account ids only
            // within this group's rows, and totals them for the summary row.
            if (cost.sources != null)
            {
                foreach (docRowAccountSourceClass accountSource in cost.sources)
                {
                    for (int rowIndex = firstRowIndex; rowIndex < dgv1.Rows.Count; rowIndex++)
                    {
                        dgvr = dgv1.Rows[rowIndex];
                        if (dgvr.Cells[sourceAccountId.Name].Value.ToString().Equals(accountSource.AccountId.ToString()))
                        {
                            dgvr.Cells[amount.Name].Value = commonFunction.changeToCurencyText(accountSource.amount.ToString());
                            costTotal += accountSource.amount;
                        }
                    }
                }
            }

            // The total row is read-only and leaves sourceAccountId empty. The cross-group check
            // in isDataEntryValid relies on that empty cell to skip it.
            dgv1.Rows.Add();
			dgvr = dgv1.Rows[dgv1.Rows.Count - 1];
			dgvr.DefaultCellStyle.BackColor = Color.Silver;
			dgvr.ReadOnly = true;
			dgvr.Cells[this.firstRowIndex.Name].Value = firstRowIndex.ToString();
			dgvr.Cells[costAccountId.Name].Value = "0";
			dgvr.Cells[this.sourceAccountTitle.Name].Value = "   جمع کل   ";
            dgvr.Cells[this.amount.Name].Value = commonFunction.changeToCurencyText(costTotal.ToString());
			dgvr.Cells[this.sourceRemain.Name].Value = commonFunction.changeToCurencyText(sourceRemainTotal.ToString());
			
		}
		/// <summary>
		/// Walks dgv1 one group at a time and builds an AccountSourceClass from each group's first
		/// row. It attaches every source row with a positive amount, with docRowId -1. Groups with
		/// nothing positive are left out, and the method returns null when no group qualifies or
		/// the grid is empty. For example, with sources of 300, 0 and an empty cell, only the 300
		/// row is kept.
		/// </summary>
		public AccountSourceClass[] getAccountSources()
		{
            if (this.dgv1.Rows.Count == 0)
                return null;

            List<AccountSourceClass> accountSources = new List<AccountSourceClass>();
            List<docRowAccountSourceClass> tmpAccountSources = new List<docRowAccountSourceClass>();

            AccountSourceClass accountSource;
            docRowAccountSourceClass accountSource2;
            int i = 0;
            DataGridViewRow row;
			while (i < dgv1.Rows.Count)
			{
                row = dgv1.Rows[i];
                accountSource = new AccountSourceClass();
				// i points at the group's first row here, which is the only row that carries the
				// cost id and CostAmount.
				accountSource.AccountId = Convert.ToInt64(row.Cells[costAccountId.Name].Value.ToString());
                accountSource.amount = Convert.ToDecimal(commonFunction.removeNonNumericChar(row.Cells[CostAmount.Name].Value.ToString()));
                // Reused for each group; the ToArray below copies its contents before the next
                // Clear.
                tmpAccountSources.Clear();
                // Stops at the group's "0" total row; the step after the loop moves past it to the
                // next group's first row.
                while (!row.Cells[costAccountId.Name].Value.ToString().Equals("0"))
                {
                    if (row.Cells[amount.Name].Value == null)
                    {
                        i++;
                        row = dgv1.Rows[i];
                        continue;
                    }
                    else
                        if (row.Cells[amount.Name].Value.ToString().Equals(""))
                        {
                            i++;
                            row = dgv1.Rows[i];
                            continue;
                        }

                    if (Convert.ToDecimal(commonFunction.removeNonNumericChar(row.Cells[amount.Name].Value.ToString())) > 0)
                    {
                        accountSource2 = new docRowAccountSourceClass();
                        accountSource2.AccountId = Convert.ToInt64(row.Cells[sourceAccountId.Name].Value.ToString());
                        accountSource2.amount = Convert.ToDecimal(commonFunction.removeNonNumericChar(row.Cells[amount.Name].Value.ToString()));
                        accountSource2.docRowId = -1L;

                        tmpAccountSources.Add(accountSource2);
                        i++;
                        row = dgv1.Rows[i];
                    }
                    else
                    {
                        i++;
                        row = dgv1.Rows[i];
                    }
                }
                i++;

                if (tmpAccountSources.Count > 0)
                {
                    accountSource.sources = tmpAccountSources.ToArray();
                    accountSources.Add(accountSource);
                }
            }

            if (accountSources.Count == 0)
				return null;
			return accountSources.ToArray();

		}
		private void button1_Click(object sender, EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// Returns false at the first failure after selecting the offending row and showing a
		/// message. Per total row, the group's entered total may not exceed its total remaining and
		/// must equal the cost amount. Per source row, the amount may not exceed that source's
		/// remaining balance. Per distinct source, the sum of all amounts drawn from it may not
		/// exceed its recorded balance.
		/// </summary>
		private bool isDataEntryValid()
		{
			int firstRowIndex;
			string expectedCost;
			decimal enteredCost, remain;
			string s;
			DataGridViewRow dgvr;
			AccountClass IAccount;

            foreach (DataGridViewRow dgr in dgv1.Rows)
            {
                dgvr = (DataGridViewRow)dgr;
                if (dgvr.Cells[costAccountId.Name].Value.ToString().Equals("0"))
                {
                    enteredCost = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells[amount.Name].Value.ToString()));
                    remain = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells[this.sourceRemain.Name].Value.ToString()));

                    if (enteredCost > remain)
                    {
                        dgvr.Selected = true;
                        s = "جمع مبالغ برداشتي از ميزان اعتبار بيشتر مي باشد";
                        s = s + "\nميزان اعتبار : " + dgvr.Cells[this.sourceRemain.Name].Value.ToString();
                        s = s + "\nجمع مبالغ برداشتي : " + dgvr.Cells[amount.Name].Value.ToString();
                        FarsiMSGBox.Show(s);
                        return false;
                    }

                    firstRowIndex = Convert.ToInt32(dgvr.Cells[this.firstRowIndex.Name].Value.ToString());
                    // Compares formatted text, not numbers: both sides come from
                    // changeToCurencyText, so equal amounts give equal strings.
                    expectedCost = Convert.ToString(dgv1.Rows[firstRowIndex].Cells[CostAmount.Name].Value);
                    if (!expectedCost.Equals(dgvr.Cells[amount.Name].Value.ToString()))
                    {
                        dgvr.Selected = true;
                        s = "جمع مبالغ برداشتي از محل هاي تامين اعتبار با ميزان هزينه برابر نمي باشد";
                        s = s + "\nميزان هزينه : " + expectedCost;
                        s = s + "\nجمع مبالغ برداشتي : " + dgvr.Cells[amount.Name].Value.ToString();
                        FarsiMSGBox.Show(s);
                        return false;
                    }
                }
                else
                {
                    enteredCost = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells[amount.Name].Value.ToString()));
                    remain = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells[this.sourceRemain.Name].Value.ToString()));

                    if (enteredCost > remain)
                    {
                        dgvr.Selected = true;
                        s = "مبلغ برداشتي از ميزان اعتبار بيشتر مي باشد";
                        s = s + "\nميزان اعتبار : " + dgvr.Cells[this.sourceRemain.Name].Value.ToString();
                        s = s + "\nمبلغ برداشتي : " + dgvr.Cells[amount.Name].Value.ToString();
                        FarsiMSGBox.Show(s);
                        return false;
                    }
                }
            }

            // This catches a source that is shared between costs. For example, with a balance of
            // 500 and draws of 300 and 300 in two groups, each row passes on its own, but the sum
            // of 600 fails here.
            foreach (SourceRemainClass sourceRemain in this.sourceRemains)
            {
                enteredCost = 0;
                foreach (DataGridViewRow dgr in dgv1.Rows)
                {
                    dgvr = (DataGridViewRow)dgr;

                    if (dgvr.Cells[sourceAccountId.Name].Value == null)
                        continue;

                    if (!dgvr.Cells[sourceAccountId.Name].Value.ToString().Equals(sourceRemain.accountId.ToString()))
                        continue;

                    //بوسیله زیر به دو مورد دوباره جمع نمی شود
                    //دال بر وجود حسابی که تکراری استفاده شده است
                    if (!dgvr.Cells[costAccountId.Name].Value.ToString().Equals("0"))
                    {
                        remain = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells[amount.Name].Value.ToString()));
                        enteredCost += remain;
                    }

                }
                if (enteredCost > sourceRemain.amount)
                {
                    IAccount = AccountingEngin.Accounts.getAccountById(SchoolAccounting.Properties.Settings.Default.currentOrgId, sourceRemain.accountId);
                    s = "جمع کل مبالغ برداشتي از حساب[" + IAccount.accountCode + "]" + IAccount.title + " بيشتر از مانده آن مي باشد";
                    s = s + "\nمانده اعتبار : " + commonFunction.changeToCurencyText(sourceRemain.amount.ToString());
                    s = s + "\nجمع مبالغ برداشتي : " + commonFunction.changeToCurencyText(enteredCost.ToString());
                    FarsiMSGBox.Show(s);
                    return false;
                }
            }

			return true;
		}
		/// <summary>
		/// The form closes with NEXT_STATE only when every check in isDataEntryValid passes;
		/// otherwise it stays open for correction.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
            if (!isDataEntryValid())
                return;

			this.winState = common.vars.NEXT_STATE;
			this.Close();
		}

		/// <summary>
		/// Reacts only to user edits of the amount column. It reformats the edited value as
		/// currency, then adds up the amounts from the group's first row until the "0" total row
		/// and writes the sum there. For example, 300 and 200 give a total of 500.
		/// </summary>
		private void dgv1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
            if (isFirstTime)
                return;

			if (e.RowIndex == -1)
				return;

			if (e.ColumnIndex == -1)
				return;

			if (e.ColumnIndex != this.amount.Index)
				return;


			DataGridViewRow dgvr = dgv1.Rows[e.RowIndex];

			// The writes below raise this event again (under Mono even for an equal value), so they are
			// made under the load guard.
			isFirstTime = true;
			dgvr.Cells["amount"].Value = commonFunction.changeToCurencyText(commonFunction.removeNonNumericChar(dgvr.Cells["amount"].Value.ToString()));

			decimal amount = 0;
            int firstRowIndex = Convert.ToInt32(dgvr.Cells["firstRowIndex"].Value.ToString());
            decimal costTotal = 0;

			int rowIndex = firstRowIndex;
			dgvr = dgv1.Rows[rowIndex];
            // Ends at the total row, which stays in dgvr and receives the new sum.
            while(!dgvr.Cells["costAccountId"].Value.ToString().Equals("0"))
			{
				amount = 0;

				if (dgvr.Cells["amount"].Value != null)
					if (!dgvr.Cells["amount"].Value.ToString().Equals(""))
					{
                        amount = Convert.ToDecimal(commonFunction.removeNonNumericChar(dgvr.Cells["amount"].Value.ToString()));
					}

				costTotal += amount;
				rowIndex++;
				dgvr = dgv1.Rows[rowIndex];

			}
            dgvr.Cells["amount"].Value = commonFunction.changeToCurencyText(costTotal.ToString());
            isFirstTime = false;
		}

		private void frmSetAccountSource_Load(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// KeyPreview is on, so the form's key presses reach the shared handler before the focused
		/// control gets them.
		/// </summary>
		private void frmSetAccountSource_KeyDown(object sender, KeyEventArgs e)
		{
			common.frmInterface.HandleKeyDown(this, sender, e);
		}



        /// <summary>
        /// Holds the components created by InitializeComponent, such as imageList1, and Dispose
        /// releases them.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetAccountSource));
            this.label1 = new System.Windows.Forms.Label();
            this.dgv1 = new System.Windows.Forms.DataGridView();
            this.costAccountId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firstRowIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.costAccountTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CostAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceAccountId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceAccountTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceRemain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(161, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(516, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "مبلغ برداشتي از هر حساب را، جهت تامين اعتبار هزينه مورد نظر، در ليست زير تنظيم " +
                "کنيد";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.costAccountId,
            this.firstRowIndex,
            this.costAccountTitle,
            this.CostAmount,
            this.sourceAccountId,
            this.sourceAccountTitle,
            this.amount,
            this.sourceRemain});
            this.dgv1.Location = new System.Drawing.Point(13, 45);
            this.dgv1.MultiSelect = false;
            this.dgv1.Name = "dgv1";
            this.dgv1.RowHeadersWidth = 5;
            this.dgv1.Size = new System.Drawing.Size(661, 295);
            this.dgv1.TabIndex = 1;
            this.dgv1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv1_CellValueChanged);
            // 
            // costAccountId
            // 
            this.costAccountId.HeaderText = "costAccountId";
            this.costAccountId.Name = "costAccountId";
            this.costAccountId.ReadOnly = true;
            this.costAccountId.Visible = false;
            // 
            // firstRowIndex
            // 
            this.firstRowIndex.HeaderText = "firstRowIndex";
            this.firstRowIndex.Name = "firstRowIndex";
            this.firstRowIndex.ReadOnly = true;
            this.firstRowIndex.Visible = false;
            // 
            // costAccountTitle
            // 
            this.costAccountTitle.HeaderText = "عنوان سرفصل هزينه";
            this.costAccountTitle.Name = "costAccountTitle";
            this.costAccountTitle.ReadOnly = true;
            this.costAccountTitle.Width = 150;
            // 
            // CostAmount
            // 
            this.CostAmount.HeaderText = "مبلغ هزينه";
            this.CostAmount.Name = "CostAmount";
            this.CostAmount.ReadOnly = true;
            this.CostAmount.Width = 130;
            // 
            // sourceAccountId
            // 
            this.sourceAccountId.HeaderText = "sourceAccountId";
            this.sourceAccountId.Name = "sourceAccountId";
            this.sourceAccountId.ReadOnly = true;
            this.sourceAccountId.Visible = false;
            // 
            // sourceAccountTitle
            // 
            this.sourceAccountTitle.HeaderText = "سرفصل محل تامين اعتبار";
            this.sourceAccountTitle.Name = "sourceAccountTitle";
            this.sourceAccountTitle.ReadOnly = true;
            this.sourceAccountTitle.Width = 150;
            // 
            // amount
            // 
            this.amount.HeaderText = "مبلغ برداشتي";
            this.amount.Name = "amount";
            this.amount.Width = 130;
            // 
            // sourceRemain
            // 
            this.sourceRemain.HeaderText = "مانده اعتبار";
            this.sourceRemain.Name = "sourceRemain";
            this.sourceRemain.ReadOnly = true;
            this.sourceRemain.Width = 130;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageIndex = 0;
            this.button1.ImageList = this.imageList1;
            this.button1.Location = new System.Drawing.Point(498, 364);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "بستن";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Delete, Cancel.png");
            this.imageList1.Images.SetKeyName(1, "OK.png");
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.ImageIndex = 1;
            this.button2.ImageList = this.imageList1;
            this.button2.Location = new System.Drawing.Point(595, 364);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 28);
            this.button2.TabIndex = 1;
            this.button2.Text = "تائيد";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dgv1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(686, 346);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // frmSetAccountSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(705, 403);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(715, 400);
            this.Name = "frmSetAccountSource";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تعيين محل تامين اعتبار هزينه ها";
            this.Load += new System.EventHandler(this.frmSetAccountSource_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetAccountSource_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
