/*
 * Edits one salary-payment header and its per-employee lines. The constructor fills the
 * bank-account picker, sets today's pay date and picks a month, and that month change fires
 * cmbMonth_SelectedIndexChanged, so LoadData fills the grid from the stored rows for
 * EmployeeSalaryPaymentedId. btnAddPerson_Click adds employees chosen in frmSelectEmployees,
 * computing each one's net amount for the selected month from several payment and deduction
 * tables. The four radio handlers keep the bank picker, the cheque and slip columns and the main
 * cheque serial in step with the chosen payment type. btnOk_Click validates, deletes the stored
 * header, its lines and its voucher, then inserts them again and creates a new voucher, setting
 * winState so the caller can tell a save from a cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Common;


namespace StudentTeacherManagment
{
    public partial class frmEmployeeSalaryPaymentEdit : DockContent
    {
        

        /// <summary>
        /// The ID selects the header to edit. If it matches no stored lines, LoadData returns
        /// early, so the form starts with an empty grid and the month combo still enabled.
        /// </summary>
        public frmEmployeeSalaryPaymentEdit(long EmployeeSalaryPaymentedId)
        {
            InitializeComponent();
            // Stored before SelectMonth runs, because setting the month fires LoadData, which
            // reads this field in its WHERE clause.
            this.EmployeeSalaryPaymentedId = EmployeeSalaryPaymentedId;
            

            // The search setting passed to the picker depends on STVariables.IsInHiddenMode, so
            // the accounts offered vary with that mode.
            this.BankAccountId.FillFromDb(common.commonFunction.getDB(), CF.GetBankAccountSearchSetting(STVariables.IsInHiddenMode));
            // With exactly one account it is selected at once. With none or several the selection
            // is left for the user.
            if (this.BankAccountId.Items.Rows.Count == 1)
            {
                // The key is read through the picker's configured primary-key column, and goes
                // through a string so any numeric column type converts to long.
                this.BankAccountId.SelectedValue = Convert.ToInt64(this.BankAccountId.Items.Rows[0][this.BankAccountId.DBSetting.PKField].ToString());
            }
            // Default pay date is now. LoadData overwrites it from the stored header when lines
            // exist.
            this.PayDate.SetDate(DateTimeManager.GetNowDateLong());

            // Runs last because the month change fires LoadData, which may overwrite the date and
            // bank account set above.
            SelectMonth();
        }

        /// <summary>
        /// Preselects the month before the one CF.GetLatestMonth returns, wrapping 1 round to 12.
        /// The combo's index is the month number minus one: latest month 5 gives 4 and index 3,
        /// while latest month 1 gives 0, then 12 and index 11, the last item.
        /// </summary>
        private void SelectMonth()
        {
            int CurrentMonth = CF.GetLatestMonth();
            CurrentMonth--;
            if (CurrentMonth == 0)
            {
                CurrentMonth = 12;
            }
            this.cmbMonth.SelectedIndex = CurrentMonth - 1;

        }

        /// <summary>
        /// Stays CANCEL_STATE unless btnOk_Click finishes, which sets NEXT_STATE just before
        /// closing. Callers read it after the form has closed.
        /// </summary>
        public int winState = common.vars.CANCEL_STATE;
        /// <summary>
        /// btnOk_Click replaces this with the ID it inserts, so after a save it names the newly
        /// stored header.
        /// </summary>
        public long EmployeeSalaryPaymentedId = -1;

        /// <summary>
        /// ChequeSerial 0 and an empty FishNo mean nothing has been entered yet. RowIndex starts as
        /// the row's AbsolutePosition, and RepairRowIndexes rewrites it after bulk adds or
        /// deletions.
        /// </summary>
        private void AddRow(long EmployeeId, string FirstName, string LastName, long Amount, long ChequeSerial, string FishNo)
        {
            // The cells are set between BeginEdit and EndEdit so the row is committed once with
            // all its values.
            Janus.Windows.GridEX.GridEXRow row = this.dgv2.AddItem();
            row.BeginEdit();
            row.Cells["EmployeeId"].Value = EmployeeId;
            row.Cells["FirstName"].Value = FirstName;
            row.Cells["LastName"].Value = LastName;
            row.Cells["Amount"].Value = Amount;
            row.Cells["ChequeSerial"].Value = ChequeSerial;
            row.Cells["FishNo"].Value = FishNo;
            row.Cells["RowIndex"].Value = row.AbsolutePosition;
            row.EndEdit();
        }

        /// <summary>
        /// Each result row is one employee line of the header, joined to Employees for the names
        /// and to EmployeeSalaryPaymented for the header columns.
        /// </summary>
        private void LoadData()
        {
            common.DBAccess db1 = common.commonFunction.getDB("Employees");
            db1.KeepConnection = true;
            String Sql = "SELECT Employees.FirstName, Employees.LastName, EmployeeSalaryEmployees.EmployeeId, " +
            " EmployeeSalaryEmployees.ChequeSerial, EmployeeSalaryEmployees.FishNo, EmployeeSalaryEmployees.Amount, " +

                 "  EmployeeSalaryPaymented.PayDate, EmployeeSalaryPaymented.PayType, EmployeeSalaryPaymented.BankAccountId, " +
                 "  EmployeeSalaryPaymented.MonthNo, MainChequeSerial " +

            " FROM EmployeeSalaryPaymented INNER JOIN  " +
            "  (Employees INNER JOIN EmployeeSalaryEmployees ON Employees.ID = EmployeeSalaryEmployees.EmployeeId)  " +
            "  ON EmployeeSalaryPaymented.ID = EmployeeSalaryEmployees.EmployeeSalaryPaymentedId " +
            " WHERE (EmployeeSalaryEmployees.EmployeeSalaryPaymentedId=" + this.EmployeeSalaryPaymentedId + ") ";

            db1.SelectSql = Sql;
            System.Data.DataSet ds1 = db1.GetDataSet();
            db1.Clear();
            // With no rows, for example a new header with ID -1, the constructor's defaults remain
            // and the month combo stays enabled.
            if (common.commonFunction.isDataSetEmpty(ds1)) return;

            // Once lines are shown, the month is locked because their amounts belong to it.
            // dgv2_LinkClicked re-enables it when the grid becomes empty.
            this.cmbMonth.Enabled = false;
            

            // The header columns repeat on every joined row, so the first row supplies them.
            // The handler is detached meanwhile, so the change does not run LoadData a second time.
            this.cmbMonth.SelectedIndexChanged -= this.cmbMonth_SelectedIndexChanged;
            this.cmbMonth.SelectedIndex = Convert.ToInt32(ds1.Tables[0].Rows[0]["MonthNo"].ToString()) - 1;
            this.cmbMonth.SelectedIndexChanged += this.cmbMonth_SelectedIndexChanged;
            // The date is stored as a long, in the same form that PayDate.GetDateLong produces
            // when btnOk_Click saves.
            this.PayDate.SetDate(Convert.ToInt64(ds1.Tables[0].Rows[0]["PayDate"].ToString()));

            // btnOk_Click stores PayType as the int of PaymentTypes. A value matching none of the
            // four branches leaves every radio unchecked, and IsDataEntryValid then blocks saving.
            PaymentTypes PayType = (PaymentTypes)(Convert.ToInt32(ds1.Tables[0].Rows[0]["PayType"].ToString()));

            if (PayType == PaymentTypes.Cheque)
            {
                // Checking a radio fires its CheckedChanged handler, which enables the bank picker
                // and shows the matching grid column before the account is set.
                this.rdoCheque.Checked = true;
                this.BankAccountId.SelectedValue = Convert.ToInt64(ds1.Tables[0].Rows[0]["BankAccountId"].ToString());
            }
            else if (PayType == PaymentTypes.VarizBeHesab)
            {
                this.rdoFish.Checked = true;
                this.BankAccountId.SelectedValue = Convert.ToInt64(ds1.Tables[0].Rows[0]["BankAccountId"].ToString());
            }
            else if (PayType == PaymentTypes.NaghdiSandoogh)
            {
                this.rdoNaghdiSandoogh.Checked = true;
            }
            else if (PayType == PaymentTypes.NaghdiTankhah)
            {
                this.rdoNaghdiTankhah.Checked = true;
            }

            // For payment types other than the deposit option this is the 0 that btnOk_Click
            // stores.
            this.MainChequeSerial.Value = Convert.ToInt64(ds1.Tables[0].Rows[0]["MainChequeSerial"].ToString());

            // The progress form is sized to the row count, advanced once per row, and closed after
            // the loop.
            common.frmProgress prg = common.frmProgress.ShowProgress("لطفا کمي صبر کنيد...", ds1.Tables[0].Rows.Count);

            long EmployeeId;
            string FirstName;
            string LastName;
            long Amount;
            long ChequeSerial;
            string FishNo;

            foreach (DataRow dr1 in ds1.Tables[0].Rows)
            {
                prg.Increase();

                // The serial and slip number are reset for every row and read only for the
                // matching payment type, so the unused column stays 0 or empty, the same values
                // btnOk_Click writes.
                ChequeSerial = 0;
                if (PayType == PaymentTypes.Cheque)
                {
                    ChequeSerial = Convert.ToInt64(dr1["ChequeSerial"].ToString());
                }

                FishNo= "";
                if (PayType == PaymentTypes.VarizBeHesab)
                {
                    FishNo = dr1["FishNo"].ToString();
                }

                EmployeeId = Convert.ToInt64(dr1["EmployeeId"].ToString());
                FirstName = dr1["FirstName"].ToString();
                LastName = dr1["LastName"].ToString();
                Amount = Convert.ToInt64(dr1["Amount"].ToString());

                this.AddRow(EmployeeId, FirstName, LastName, Amount, ChequeSerial, FishNo);
            }

            // Writes the cell Text as well as Value for every row, which AddRow does not do.
            this.RepairRowIndexes();

            prg.Close();
        }

        /// <summary>
        /// Writes each row's current AbsolutePosition into RowIndex, both Value and Text, so after
        /// a deletion or an addition the numbering follows the rows' present order without gaps.
        /// </summary>
        private void RepairRowIndexes()
        {
            int Index;
            foreach (Janus.Windows.GridEX.GridEXRow row in this.dgv2.GetRows())
            {
                row.BeginEdit();
                Index= row.AbsolutePosition;
                row.Cells["RowIndex"].Value = Index;
                row.Cells["RowIndex"].Text = Index.ToString();
                row.EndEdit();
            }

        }

        private void frmDocs_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Parses the EmployeeId from the display text of the grid's current row.
        /// </summary>
        private long getItemId()
        {
            long EmployeeId = Convert.ToInt64(this.dgv2.CurrentRow.Cells["EmployeeId"].Text);
            return EmployeeId;
        }

        /// <summary>
        /// Closes without touching winState, so the caller sees CANCEL_STATE. Because this is the
        /// form's CancelButton, Esc ends the same way.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgv2_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
        }

        /// <summary>
        /// Before a filter applies, non-empty name filter texts are passed through RepairFarsiText
        /// and written back as the cell values, so the grid filters on the repaired text.
        /// </summary>
        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["FirstName"].Value = common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            }

            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
            {
                dgv2.FilterRow.Cells["LastName"].Value = common.commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            }

        }

        /// <summary>
        /// KeyPreview is on, so keys reach here before the focused control, and the actual handling
        /// is done by CF.HandleKeyDown.
        /// </summary>
        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            string key = e.KeyCode.ToString().ToUpper();
            CF.HandleKeyDown(this, sender, e);
        }

        /// <summary>
        /// Reloads stored lines when the month changes while the combo is enabled. LoadData
        /// detaches this handler while it sets the month itself.
        /// </summary>
        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// All four radio handlers apply one rule: the bank picker is enabled for cheque or
        /// deposit, the ChequeSerial column is shown only for cheque, and FishNo and the main
        /// cheque serial only for deposit. The handler runs for the radio being unchecked and the
        /// one being checked, so the final state follows whichever ends up checked.
        /// </summary>
        private void rdoFish_CheckedChanged(object sender, EventArgs e)
        {
            this.BankAccountId.Enabled = ((rdoCheque.Checked == true) || (rdoFish.Checked == true));
            this.dgv2.RootTable.Columns["ChequeSerial"].Visible = this.rdoCheque.Checked;
            this.dgv2.RootTable.Columns["FishNo"].Visible = this.rdoFish.Checked;

            this.lblCheque1.Enabled = this.rdoFish.Checked;
            this.MainChequeSerial.Enabled = this.rdoFish.Checked;
        }

        private void rdoCheque_CheckedChanged(object sender, EventArgs e)
        {
            this.BankAccountId.Enabled = ((rdoCheque.Checked == true) || (rdoFish.Checked == true));
            this.dgv2.RootTable.Columns["ChequeSerial"].Visible = this.rdoCheque.Checked;
            this.dgv2.RootTable.Columns["FishNo"].Visible = this.rdoFish.Checked;

            this.lblCheque1.Enabled = this.rdoFish.Checked;
            this.MainChequeSerial.Enabled = this.rdoFish.Checked;
        }

        /// <summary>
        /// The filter leaves out inactive employees and anyone already on another header for the
        /// same fiscal year and month. The header being edited is exempt, so its own people can be
        /// picked again and are then skipped as duplicates below.
        /// </summary>
        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            string ExtraFilter = "(Employees.IsActive=1)" +
                             "AND(Employees.ID NOT IN(SELECT EmployeeId FROM EmployeeSalaryEmployees WHERE " +
                             " (EmployeeSalaryPaymentedId IN (SELECT ID FROM EmployeeSalaryPaymented WHERE " +
                             " (FiscalYearId=" + STVariables.FiscalYearId + ") " +
                             "  AND(MonthNo=" + Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ") " +
                             "  AND(EmployeeSalaryPaymented.ID<>" + this.EmployeeSalaryPaymentedId + ") " +
                             "  )) ))";
            frmSelectEmployees frm1 = new frmSelectEmployees(ExtraFilter);
            frm1.ShowDialog();
            // Only NEXT_STATE from the picker counts as a confirmed selection. Any other result
            // adds nothing.
            if (frm1.winState == common.vars.NEXT_STATE)
            {
                List<EmployeeClass> EmployeeList1 = frm1.GetSelectedEmployees();

                common.frmProgress prg;
                prg = common.frmProgress.ShowProgress("لطفا کمي صبر کنيد...", EmployeeList1.Count);

                // One connection is reused for every query in the loop and cleared after it.
                common.DBAccess db = common.commonFunction.getDB();
                db.KeepConnection = true;

                foreach (EmployeeClass item1 in EmployeeList1)
                {
                    prg.Increase();

                    bool Allreay;
                    Allreay = false;
                    // Compares EmployeeId with every grid row, so a person already listed is not
                    // added twice.
                    foreach (Janus.Windows.GridEX.GridEXRow row in this.dgv2.GetRows())
                    {
                        if (Convert.ToInt64(row.Cells["EmployeeId"].Value.ToString()) == item1.ID)
                        {
                            Allreay = true;
                            break;
                        }
                    }

                    if (!Allreay)
                    {
                        // The month is locked as soon as one person is processed, since every
                        // amount below is computed for it.
                        this.cmbMonth.Enabled = false;
                        string sql;
                        System.Data.DataSet ds1;

                        long EmployeeMaliatAmount = 0;
                        long EmployeeInsuranceAmount = 0;
                        long EmployeeHoursSalaryAmount = 0;
                        long EmployeeOthers = 0;
                             

                        // Every query below shares this condition, so all figures refer to the
                        // same employee, fiscal year and selected month.
                        string cond1 = "(EmployeeId=" + item1.ID + ") AND(FiscalYearId=" + STVariables.FiscalYearId + ") AND(MonthNo=" + Convert.ToString(this.cmbMonth.SelectedIndex + 1) + ")";


                        // Only the first row's HoursSalary is used. A missing row or an empty
                        // value leaves 0.
                        sql = "SELECT * FROM EmployeeHoursSalary WHERE " + cond1;
                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["HoursSalary"] != null && !ds1.Tables[0].Rows[0]["HoursSalary"].ToString().Equals(""))
                            {
                                EmployeeHoursSalaryAmount = Convert.ToInt64(ds1.Tables[0].Rows[0]["HoursSalary"].ToString());
                            }
                        }


                        // Other payments add to the salary side, not the deductions. SUM over no
                        // rows yields an empty value, which the check below skips, so the total
                        // stays unchanged.
                        sql = "SELECT SUM(Amount) AS Amount FROM EmployeeOtherPayment WHERE " + cond1;
                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["Amount"] != null && !ds1.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                            {
                                EmployeeHoursSalaryAmount += Convert.ToInt64(ds1.Tables[0].Rows[0]["Amount"].ToString());
                            }
                        }


                        // From here on, amounts go into EmployeeOthers, the total that is
                        // subtracted.
                        sql = "SELECT SUM(Amount) AS Amount FROM EmployeeOtherReduce WHERE " + cond1;
                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["Amount"] != null && !ds1.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                            {
                                EmployeeOthers += Convert.ToInt64(ds1.Tables[0].Rows[0]["Amount"].ToString());
                            }
                        }


                        sql = "SELECT SUM(Amount) AS Amount FROM EmployeePayments WHERE " + cond1;
                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["Amount"] != null && !ds1.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                            {
                                EmployeeOthers += Convert.ToInt64(ds1.Tables[0].Rows[0]["Amount"].ToString());
                            }
                        }


                        // Only the first matching row's Amount is taken as the insurance figure.
                        sql = "SELECT InsurancePaymentedEmployees.Amount " +
                                " FROM InsurancePaymented INNER JOIN InsurancePaymentedEmployees ON " +
                                " InsurancePaymented.ID = InsurancePaymentedEmployees.InsurancePaymentedId" +
                                " WHERE " + cond1;


                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["Amount"] != null && !ds1.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                            {
                                EmployeeInsuranceAmount = Convert.ToInt64(ds1.Tables[0].Rows[0]["Amount"].ToString());
                            }
                        }



                        // Only the first EmployeeMaliat row's Amount is used.
                        sql = "SELECT * FROM EmployeeMaliat WHERE " + cond1;

                        db.SelectSql = sql;
                        ds1 = db.GetDataSet();
                        if (!common.commonFunction.isDataSetEmpty(ds1))
                        {
                            if (ds1.Tables[0].Rows[0]["Amount"] != null && !ds1.Tables[0].Rows[0]["Amount"].ToString().Equals(""))
                            {
                                EmployeeMaliatAmount += Convert.ToInt64(ds1.Tables[0].Rows[0]["Amount"].ToString());
                            }
                        }

                        // Adds the amount CF.GetEmployeeGhestAmount returns for this employee and
                        // month, using the same connection.
                        EmployeeOthers += CF.GetEmployeeGhestAmount(db, cmbMonth.SelectedIndex + 1, item1.ID);


                        EmployeeOthers += EmployeeMaliatAmount + EmployeeInsuranceAmount;
                        // Example: hours salary 10,000,000 plus other payments 2,000,000 gives
                        // 12,000,000. Deductions are reduce 500,000, payments 1,000,000, ghest
                        // 300,000, maliat 400,000 and insurance 700,000, which make 2,900,000, so
                        // 9,100,000 is added.
                        long AmountToPay = EmployeeHoursSalaryAmount - EmployeeOthers;

                        // A zero or negative net leaves the employee out with no message.
                        if (AmountToPay > 0)
                        {
                            this.AddRow(item1.ID, item1.FirstName, item1.LastName, AmountToPay, 0, "");
                        }

                        
                    }
                }

                // The connection is released and the progress form closed before renumbering.
                db.Clear();
                prg.Close();
                this.RepairRowIndexes();
            }
            

        }

        /// <summary>
        /// Checks in order and stops at the first failure, showing a short message next to btnOk
        /// and moving focus or the grid position to the input at fault. It needs at least one row,
        /// a valid date and a payment type, and for the two bank types an account plus per-row
        /// cheque serials or slip numbers.
        /// </summary>
        private Boolean IsDataEntryValid()
        {
            if (this.dgv2.RowCount == 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "هيچ کارمندي براي پرداخت حقوق انتخاب نشده است", true);
                return false;
            }

            if (!PayDate.IsValidDate())
            {
                PayDate.Focus();
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "تاريخ انتخاب شده نا معتبر است", true);
                return false;
            }

            if (!rdoCheque.Checked && !rdoFish.Checked && !rdoNaghdiSandoogh.Checked && !rdoNaghdiTankhah.Checked)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "نحوه پرداخت را مشخص نمائيد", true);
                return false;
            }
            

            if ((rdoCheque.Checked) || (rdoFish.Checked))
            {
                // An account ID of zero or less counts as no account selected.
                if (this.BankAccountId.SelectedItem.ID <= 0)
                {
                    this.BankAccountId.Focus();
                    Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "بانک محل برداشت را مشخص نمائيد", true);
                    return false;
                }


                if (rdoCheque.Checked)
                {
                    long ChequeSerial;
                    // Any fractional part of the cell text is cut before parsing, so "1234.0"
                    // gives 1234. Empty or unparseable text counts as 0 and fails the check.
                    foreach (Janus.Windows.GridEX.GridEXRow row in this.dgv2.GetRows())
                    {
                        ChequeSerial = 0;
                        try
                        {
                            string ch = row.Cells["ChequeSerial"].Value.ToString();
                            if (ch.IndexOf(".") >= 0)
                            {
                                ch = ch.Substring(0, ch.IndexOf("."));
                            }
                            if (ch.Equals("")) ch = "0";
                            ChequeSerial = Convert.ToInt64(ch);
                            
                        }
                        catch { }

                        if (ChequeSerial <= 0)
                        {
                            dgv2.MoveTo(row);
                            Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "شماره سريال چک را مشخص نمائيد", true);
                            return false;
                        }

                    }

                }
                else if (rdoFish.Checked)
                {
                    // The deposit option needs the single withdrawal cheque serial to be above
                    // zero.
                    if (this.MainChequeSerial.Value <= 0)
                    {
                        this.MainChequeSerial.Focus();
                        Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "شماره سريال چک برداشت را مشخص نمائيد", true);
                        return false;
                    }

                    string FishNo;
                    // Every row needs a slip number that is not blank after trimming.
                    foreach (Janus.Windows.GridEX.GridEXRow row in this.dgv2.GetRows())
                    {
                        FishNo = row.Cells["FishNo"].Value.ToString();
                        if (FishNo == null) FishNo = "";
                        if (FishNo.Trim().Equals(""))
                        {
                            dgv2.MoveTo(row);
                            Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "شماره فيش واريزي را مشخص نمائيد", true);
                            return false;
                        }
                    }


                }
            }

           
            return true;

        }


        /// <summary>
        /// Saving replaces everything. The header and lines for the current ID are deleted, then a
        /// header and one line per grid row are inserted under the ID from GetProperValue, and a
        /// voucher is created for it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!this.IsDataEntryValid()) return;

            common.DBAccess db;

            // The lines are deleted first, before the header they point to.
            db = common.commonFunction.getDB("EmployeeSalaryEmployees");
            db.SetCondition("EmployeeSalaryPaymentedId=" + this.EmployeeSalaryPaymentedId);
            db.Delete();

            
            db.SetTableName("EmployeeSalaryPaymented");
            db.SetCondition("ID=" + this.EmployeeSalaryPaymentedId);
            // The old header's voucher goes with it; a new one is made below.
            if (db.GetCount() > 0 && !db.GetString("docId").Equals(""))
                STVariables.docWorker.DeleteDoc(db.GetLong("docId"));
            db.Delete();
            // Clears the ID condition used for the delete before fields are added for the insert.
            db.RemoveCondition();

            
            // Stored in the field so the line inserts and the voucher below use this ID.
            this.EmployeeSalaryPaymentedId = db.GetProperValue("ID");
            db.AddLong("ID", this.EmployeeSalaryPaymentedId);
            db.AddLong("FiscalYearId", STVariables.FiscalYearId);
            db.AddLong("MonthNo", this.cmbMonth.SelectedIndex + 1);
            db.AddLong("PayDate", this.PayDate.GetDateLong());
            if (this.rdoCheque.Checked)
            {
                // PayType is read back in LoadData as PaymentTypes. The cash types store no
                // BankAccountId.
                // MainChequeSerial is stored only for the deposit option; the other options store
                // 0.
                db.AddInteger("PayType", (int)PaymentTypes.Cheque); //چک
                db.AddLong("BankAccountId", this.BankAccountId.SelectedItem.ID);
                db.AddLong("MainChequeSerial", 0);
            }
            else if (this.rdoFish.Checked)
            {
                db.AddInteger("PayType", (int)PaymentTypes.VarizBeHesab); //فيش
                db.AddLong("BankAccountId", this.BankAccountId.SelectedItem.ID);
                db.AddLong("MainChequeSerial",this.MainChequeSerial.Value);
            }
            else if (this.rdoNaghdiSandoogh.Checked)
            {
                db.AddInteger("PayType", (int)PaymentTypes.NaghdiSandoogh); //بر داشت نقدي از صندوق
                db.AddLong("MainChequeSerial", 0);
            }
            else if (this.rdoNaghdiTankhah.Checked)
            {
                db.AddInteger("PayType", (int)PaymentTypes.NaghdiTankhah); //بر داشت نقدي از تنخواه
                db.AddLong("MainChequeSerial", 0);
            }

            

            // The header is inserted before the lines, which carry its ID.
            db.Insert();

            db.SetTableName("EmployeeSalaryEmployees");

            foreach (Janus.Windows.GridEX.GridEXRow row in this.dgv2.GetRows())
            {
                // Each row's insert begins with ResetFieldCount and then adds the same five fields
                // in the same order.
                db.ResetFieldCount();
                db.AddLong("EmployeeSalaryPaymentedId", EmployeeSalaryPaymentedId);
                db.AddLong("EmployeeId", Convert.ToInt64(row.Cells["EmployeeId"].Value.ToString()));
                
                if (this.rdoCheque.Checked)
                {
                    // Same fraction trimming as in IsDataEntryValid, which has already rejected
                    // empty or non-positive serials.
                    string ch = row.Cells["ChequeSerial"].Value.ToString();
                    if (ch.IndexOf(".") >= 0) ch = ch.Substring(0, ch.IndexOf("."));
                    db.AddLong("ChequeSerial", Convert.ToInt64(ch));
                }
                else
                {
                    db.AddLong("ChequeSerial", 0);
                }

                if (this.rdoFish.Checked)
                {
                    db.AddString("FishNo", row.Cells["FishNo"].Value.ToString());
                }
                else
                {
                    db.AddString("FishNo", "");
                }
                
                // Saves the amount as it was computed when the row was added or loaded. It is not
                // recomputed here.
                long Amount = Convert.ToInt64(row.Cells["Amount"].Value.ToString());

                db.AddLong("Amount", Amount);
                db.Insert();
            }






            // Runs only after every line is inserted, using the new header ID.
            STVariables.docWorker.CreateEmployeeSalaryPaymentDoc(this.EmployeeSalaryPaymentedId);

            this.winState = common.vars.NEXT_STATE;
            this.Close();
        }

        /// <summary>
        /// Only the btnDelete link column acts. It removes the current row, renumbers the rest, and
        /// unlocks the month when the grid is empty, after which a month change runs LoadData
        /// again.
        /// </summary>
        private void dgv2_LinkClicked(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            switch (e.Column.Key)
            {
                case "btnDelete":
                    this.dgv2.CurrentRow.Delete();
                    this.RepairRowIndexes();

                    if (this.dgv2.RowCount == 0)
                    {
                        this.cmbMonth.Enabled = true;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same rule as rdoFish_CheckedChanged.
        /// </summary>
        private void rdoNaghdiSandoogh_CheckedChanged(object sender, EventArgs e)
        {
            this.BankAccountId.Enabled = ((rdoCheque.Checked == true) || (rdoFish.Checked == true));
            this.dgv2.RootTable.Columns["ChequeSerial"].Visible = this.rdoCheque.Checked;
            this.dgv2.RootTable.Columns["FishNo"].Visible = this.rdoFish.Checked;

            this.lblCheque1.Enabled = this.rdoFish.Checked;
            this.MainChequeSerial.Enabled = this.rdoFish.Checked;
        }

        /// <summary>
        /// Same rule as rdoFish_CheckedChanged.
        /// </summary>
        private void rdoNaghdiTankhah_CheckedChanged(object sender, EventArgs e)
        {
            this.BankAccountId.Enabled = ((rdoCheque.Checked == true) || (rdoFish.Checked == true));
            this.dgv2.RootTable.Columns["ChequeSerial"].Visible = this.rdoCheque.Checked;
            this.dgv2.RootTable.Columns["FishNo"].Visible = this.rdoFish.Checked;

            this.lblCheque1.Enabled = this.rdoFish.Checked;
            this.MainChequeSerial.Enabled = this.rdoFish.Checked;
        }




    }
}
