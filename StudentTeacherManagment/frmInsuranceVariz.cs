/*
 * A docked window that records a month's insurance deposits and shows the deposits already made
 * for that month. The caller chooses the month with ShowVarizSetting, which loads the list and
 * fills in the remaining amount. btnSave_Click then uses that month, creates the accounting
 * document and reloads. The payment-type radio buttons decide which bank, cheque and slip fields
 * are enabled, and the save reads that enabled state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using WeifenLuo.WinFormsUI.Docking;

namespace StudentTeacherManagment
{
    /// <summary>
    /// واريز بيمه يک ماه به حساب سازمان بيمه (جدول InsuranceVariz): مبلغ پيش فرض جمع سهم کارمند و
    /// سهم مدرسه ليست بيمه ماه منهاي واريزهاي قبلي است؛ هر واريز با سند خود
    /// (docWorker.CreateInsuranceVarizDoc) ثبت و با آن حذف مي شود
    /// </summary>
    public class frmInsuranceVariz : DockContent
    {
        /// <summary>
        /// Stays 1 until ShowVarizSetting is called. Both save and delete reload this month.
        /// </summary>
        private int MonthNo = 1;
        private Label lblMonth;
        private System.FaDate PayDate;
        private NumberBox Amount, ChequeSerial;
        private TextBox FishNo;
        private RadioButton rdoCheque, rdoFish, rdoNaghdiSandoogh, rdoNaghdiTankhah;
        private SearchBox BankAccountId;
        private Button btnSave, button8;
        private GridEX dgv2;

        public frmInsuranceVariz()
        {
            InitializeComponent();
            BankAccountId.FillFromDb(commonFunction.getDB(), CF.GetBankAccountSearchSetting(STVariables.IsInHiddenMode));
            PayDate.SetDate(DateTimeManager.GetNowDateLong());
            // Checking this button raises rdo_CheckedChanged, which enables the bank and slip
            // number fields and disables the cheque serial.
            rdoFish.Checked = true;
        }

        private void InitializeComponent()
        {
            // the size first: anchored controls keep their distances to the edges of this size
            ClientSize = new System.Drawing.Size(620, 450);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInsuranceVariz));
            GroupBox grp = new GroupBox();
            grp.Text = "واريز جديد";
            grp.SetBounds(10, 10, 600, 190);
            lblMonth = new Label();
            lblMonth.SetBounds(330, 20, 260, 22);
            grp.Controls.Add(lblMonth);
            PayDate = AddField(grp, new System.FaDate(), "PayDate", "تاريخ واريز : ", 470, 50);
            Amount = AddField(grp, new NumberBox(), "Amount", "مبلغ : ", 470, 80);
            rdoFish = AddField(grp, new RadioButton(), "rdoFish", "واريز با فيش بانکي", 440, 110);
            rdoCheque = AddField(grp, new RadioButton(), "rdoCheque", "پرداخت با چک", 440, 135);
            rdoNaghdiSandoogh = AddField(grp, new RadioButton(), "rdoNaghdiSandoogh", "پرداخت نقدي از صندوق", 290, 110);
            rdoNaghdiTankhah = AddField(grp, new RadioButton(), "rdoNaghdiTankhah", "پرداخت نقدي از تنخواه", 290, 135);
            BankAccountId = AddField(grp, new SearchBox(), "BankAccountId", "بانک : ", 170, 20);
            ChequeSerial = AddField(grp, new NumberBox(), "ChequeSerial", "سريال چک : ", 170, 50);
            ChequeSerial.UseAsCurrency = false;
            FishNo = AddField(grp, new TextBox(), "FishNo", "شماره فيش : ", 170, 80);
            foreach (RadioButton rdo in new RadioButton[] { rdoFish, rdoCheque, rdoNaghdiSandoogh, rdoNaghdiTankhah })
                rdo.CheckedChanged += new EventHandler(rdo_CheckedChanged);
            btnSave = CF.NewButton(grp, "btnSave", "ثبت واريز", 10, 150, btnSave_Click);
            dgv2 = CF.NewGrid(resources, "dgv2", 10, 206, 600, 200);
            dgv2.AllowEdit = InheritableBoolean.False;
            dgv2.TotalRow = InheritableBoolean.True;
            dgv2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgv2.FormattingRow += delegate(object sender, RowLoadEventArgs e) { e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString(); };
            dgv2.LinkClicked += new ColumnActionEventHandler(dgv2_LinkClicked);
            button8 = CF.NewButton(this, "button8", "بستن", 530, 414, delegate { Close(); });
            button8.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { grp, dgv2 });
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            RightToLeft = RightToLeft.Yes;
            Text = "واريز به حساب بيمه";
        }

        /// <summary>
        /// A radio button is placed at x with its own text, 150 wide. Any other control goes 150
        /// pixels left of x, with a 100-wide label at x + 4. For example, Amount at x 470 sits at
        /// 320, with its label at 474.
        /// </summary>
        private static T AddField<T>(Control parent, T ctrl, string name, string title, int x, int y) where T : Control
        {
            ctrl.Name = name;
            ctrl.Location = new System.Drawing.Point(x - (ctrl is RadioButton ? 0 : 150), y);
            if (ctrl is RadioButton)
            {
                ctrl.Text = title;
                ctrl.Width = 150;
            }
            else
            {
                Label lbl = new Label();
                lbl.Text = title;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                lbl.SetBounds(x + 4, y, 100, 22);
                parent.Controls.Add(lbl);
                if (!(ctrl is System.FaDate))
                    ctrl.Width = 145;
            }
            parent.Controls.Add(ctrl);
            return ctrl;
        }

        /// <summary>
        /// واريزهاي ماه MonthNo سال مالي جاري را نشان مي دهد و مانده بيمه ماه را مبلغ پيش فرض مي کند
        /// </summary>
        public void ShowVarizSetting(int MonthNo)
        {
            this.MonthNo = MonthNo;
            lblMonth.Text = "بيمه ماه " + CF.GetMonthName(MonthNo);
            dgv2.SetDataBinding(null, "Data");
            DBAccess db = commonFunction.getDB("InsuranceVariz");
            // The same db runs a second query below.
            db.KeepConnection = true;
            db.SetCondition("(FiscalYearId=@fiscalYearId)AND(MonthNo=@monthNo)");
            db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
            db.AddParameter("monthNo", MonthNo);
            db.SetOrderBy("PayDate, ID");
            DataTable dt = db.GetDataSet().Tables[0];
            long varized = 0;
            foreach (DataRow r in dt.Rows)
                varized += Convert.ToInt64(r["Amount"].ToString());
            // Replaces the select statement to add up the employee and school shares over the
            // joined insurance payment rows.
            db.SelectSql = "SELECT SUM(InsurancePaymentedEmployees.Amount + InsurancePaymentedEmployees.SchoolAmount) AS S FROM InsurancePaymented INNER JOIN InsurancePaymentedEmployees ON InsurancePaymented.ID = InsurancePaymentedEmployees.InsurancePaymentedId";
            // The PayDate, ID ordering does not apply to a single aggregate row.
            db.RemoveOrderBy();
            string total = db.GetDataSet().Tables[0].Rows[0]["S"].ToString();
            db.Clear();
            // An empty SUM counts as 0, and anything after a decimal point is dropped. For
            // example, "1250000.00" minus 1000000 already deposited gives 250000. An overpaid
            // month shows 0 instead of a negative amount.
            Amount.Value = Math.Max(0, (total.Equals("") ? 0 : Convert.ToInt64(total.Split('.')[0])) - varized);
            dgv2.SetDataBinding(dt, "Data");
        }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            // Cash from the fund or the petty cash needs none of the three fields.
            BankAccountId.Enabled = rdoCheque.Checked || rdoFish.Checked;
            ChequeSerial.Enabled = rdoCheque.Checked;
            FishNo.Enabled = rdoFish.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string error = null;
            // Only the first failing check is reported.
            if (!PayDate.IsValidDate())
                error = "تاريخ انتخاب شده نا معتبر است";
            else if (Amount.Value <= 0)
                error = "مبلغ واريزي را مشخص نمائيد";
            else if ((rdoCheque.Checked || rdoFish.Checked) && BankAccountId.SelectedItem.ID <= 0)
                error = "بانک محل برداشت را مشخص نمائيد";
            else if (rdoCheque.Checked && ChequeSerial.Value <= 0)
                error = "شماره سريال چک را مشخص نمائيد";
            else if (rdoFish.Checked && FishNo.Text.Trim().Equals(""))
                error = "شماره فيش واريزي را مشخص نمائيد";
            if (error != null)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnSave, error, true);
                return;
            }
            // Exactly one radio button is checked. Cash from petty cash is the last case.
            PaymentTypes payType = rdoCheque.Checked ? PaymentTypes.Cheque : rdoFish.Checked ? PaymentTypes.VarizBeHesab
                : rdoNaghdiSandoogh.Checked ? PaymentTypes.NaghdiSandoogh : PaymentTypes.NaghdiTankhah;
            DBAccess db = commonFunction.getDB("InsuranceVariz");
            long id = db.GetProperValue("ID");
            db.AddLong("ID", id);
            db.AddLong("FiscalYearId", STVariables.FiscalYearId);
            db.AddInteger("MonthNo", MonthNo);
            db.AddLong("PayDate", PayDate.GetDateLong());
            db.AddLong("Amount", Amount.Value);
            db.AddInteger("PayType", (int)payType);
            // Relies on the enabled state set by rdo_CheckedChanged, so cash payments store bank
            // 0.
            db.AddLong("BankAccountId", BankAccountId.Enabled ? BankAccountId.SelectedItem.ID : 0);
            db.AddLong("ChequeSerial", rdoCheque.Checked ? ChequeSerial.Value : 0);
            db.AddString("FishNo", rdoFish.Checked ? FishNo.Text.Trim() : "");
            db.Insert();
            db.Clear();
            // Built from the ID of the row just inserted.
            STVariables.docWorker.CreateInsuranceVarizDoc(id);
            ChequeSerial.Value = 0;
            FishNo.Text = "";
            // Reloading lowers the default amount by the new deposit.
            ShowVarizSetting(MonthNo);
        }

        private void dgv2_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key != "btnDelete")
                return;
            if (FarsiMSGBox.Show("آيا از حذف واريز و سند آن مطمئن هستيد؟", "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes)
                return;
            DBAccess db = commonFunction.getDB("InsuranceVariz");
            db.SetCondition("ID=@id");
            db.AddParameter("id", Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Value));
            // Read before the row is deleted. An empty docId gives -1, and then no document is
            // deleted.
            long docId = db.GetString("docId").Equals("") ? -1 : db.GetLong("docId");
            db.Delete();
            db.Clear();
            // The document is removed only after its deposit row has been deleted.
            if (docId > 0)
                STVariables.docWorker.DeleteDoc(docId);
            ShowVarizSetting(MonthNo);
        }
    }
}
