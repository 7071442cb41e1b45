/*
 * Adds an employee when constructed with null, or edits the one passed in. Each field is written
 * to the Employees table through one DBAccess object. A new employee takes fresh IDs for its own
 * row and for two accounts, and those accounts are created after the insert; an edit updates the
 * row and then the title of both accounts. AddField stacks the inputs downward, and a successful
 * save sets winState and leaves the saved object for GetEmployee.
 */
using System;
using System.Windows.Forms;
using common;

namespace StudentTeacherManagment
{
    /// <summary>
    /// افزودن يا ويرايش يک کارمند. کارمند جديد دو حساب معين مي گيرد: حساب بدهکار زير حساب بدهکاران
    /// (STVariables.BedehkaranAccountId) و حساب بستانکار (حقوق پرداختني) زير حساب بستانکاران
    /// (Accounts.BestankaranAccountId)، هر دو به نام "نام نام خانوادگي"؛ ويرايش نام هر دو را عوض مي کند
    /// </summary>
    public class frmEmployeeEdit : Form
    {
        /// <summary>
        /// Only a completed save in btnOk_Click changes this to NEXT_STATE.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        /// <summary>
        /// Null means add mode. btnOk_Click replaces it with the new object, so GetEmployee returns
        /// what was saved.
        /// </summary>
        private EmployeeClass Employee;
        private TextBox FirstName, LastName, Father, Post, InsuranceNumber, IssuePosition, Country, BankName, BankBranch, BankAccountNo;
        private NumberBox IDNumber;
        private System.FaDate IssueDate, EmployeeDate;
        private CheckBox IsMen;
        private Button btnOk, btnCancel;
        /// <summary>
        /// The top of the next row; each AddField adds 28. Fourteen fields end it at 12 + 14 × 28 =
        /// 404, which puts the buttons at 412 and makes the client height 452.
        /// </summary>
        private int nextTop = 12;

        public frmEmployeeEdit(EmployeeClass Employee)
        {
            this.Employee = Employee;
            InitializeComponent();
            if (Employee == null)
            {
                Text = "افزودن کارمند جديد";
                IsMen.Checked = true;
                return;
            }
            Text = "ويرايش مشخصات کارمند";
            FirstName.Text = Employee.FirstName;
            LastName.Text = Employee.LastName;
            Father.Text = Employee.Father;
            Post.Text = Employee.Post;
            // Zero or less shows as empty, which matches the save path, where an empty insurance
            // number is accepted.
            InsuranceNumber.Text = Employee.InsuranceNumber > 0 ? Employee.InsuranceNumber.ToString() : "";
            IDNumber.Value = Employee.IDNumber;
            IssuePosition.Text = Employee.IssuePosition;
            // A date of zero or less leaves the picker unset, so btnOk_Click will not save until
            // both dates are entered.
            if (Employee.IssueDate > 0) IssueDate.SetDate(Employee.IssueDate);
            IsMen.Checked = Employee.IsMen;
            Country.Text = Employee.Country;
            if (Employee.EmployeeDate > 0) EmployeeDate.SetDate(Employee.EmployeeDate);
            BankName.Text = Employee.BankName;
            BankBranch.Text = Employee.BankBranch;
            BankAccountNo.Text = Employee.BankAccountNo;
        }

        private void InitializeComponent()
        {
            FirstName = AddField(new TextBox(), "FirstName", "نام : ");
            LastName = AddField(new TextBox(), "LastName", "نام خانوادگي : ");
            Father = AddField(new TextBox(), "Father", "نام پدر : ");
            IDNumber = AddField(new NumberBox(), "IDNumber", "شماره شناسنامه : ");
            IDNumber.UseAsCurrency = false;
            IssuePosition = AddField(new TextBox(), "IssuePosition", "محل صدور : ");
            IssueDate = AddField(new System.FaDate(), "IssueDate", "تاريخ صدور : ");
            IsMen = AddField(new CheckBox(), "IsMen", "جنسيت مرد : ");
            Country = AddField(new TextBox(), "Country", "مليت : ");
            Post = AddField(new TextBox(), "Post", "سمت : ");
            EmployeeDate = AddField(new System.FaDate(), "EmployeeDate", "تاريخ استخدام : ");
            InsuranceNumber = AddField(new TextBox(), "InsuranceNumber", "شماره بيمه : ");
            BankName = AddField(new TextBox(), "BankName", "نام بانک : ");
            BankBranch = AddField(new TextBox(), "BankBranch", "شعبه : ");
            BankAccountNo = AddField(new TextBox(), "BankAccountNo", "شماره حساب : ");
            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "تائيد";
            btnOk.SetBounds(12, nextTop + 8, 78, 28);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel = new Button();
            btnCancel.Text = "انصراف";
            btnCancel.SetBounds(96, nextTop + 8, 78, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(390, nextTop + 48);
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            RightToLeft = RightToLeft.Yes;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private T AddField<T>(T ctrl, string name, string title) where T : Control
        {
            Label lbl = new Label();
            lbl.Text = title;
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl.SetBounds(250, nextTop, 128, 22);
            ctrl.Name = name;
            ctrl.Location = new System.Drawing.Point(12, nextTop);
            // FaDate keeps its own width; all other controls get 230.
            if (!(ctrl is System.FaDate))
                ctrl.Width = 230;
            Controls.Add(lbl);
            Controls.Add(ctrl);
            nextTop += 28;
            return ctrl;
        }

        public EmployeeClass GetEmployee()
        {
            return Employee;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FirstName.Text.Trim().Equals("") || LastName.Text.Trim().Equals(""))
            {
                FirstName.Focus();
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "نام و نام خانوادگي را وارد نمائيد", true);
                return;
            }
            // the insurance disk file writes both dates (frmEmployeeInsurance.CreateFiles)
            if (!IssueDate.IsValidDate() || !EmployeeDate.IsValidDate())
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "تاريخ صدور و تاريخ استخدام را وارد نمائيد", true);
                return;
            }
            long insuranceNumber;
            // An empty value passes. Any other value must parse as a long, but the trimmed text is
            // what gets stored.
            if (!InsuranceNumber.Text.Trim().Equals("") && !long.TryParse(InsuranceNumber.Text.Trim(), out insuranceNumber))
            {
                InsuranceNumber.Focus();
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnOk, "شماره بيمه بايد عدد باشد", true);
                return;
            }
            // The connection stays open across the insert or update and the account writes, and
            // db.Clear releases it at the end.
            DBAccess db = commonFunction.getDB("Employees");
            db.KeepConnection = true;
            bool isNew = Employee == null;
            if (isNew)
            {
                Employee = new EmployeeClass();
                // The Account table's value becomes the debtor account ID, and the creditor
                // account takes the next number. For example, 57 gives 58.
                Employee.ID = db.GetProperValue("ID");
                db.SetTableName("Account");
                Employee.DebtorAccountId = db.GetProperValue("ID");
                Employee.CreditorAccountId = Employee.DebtorAccountId + 1;
                // The table is switched back before adding fields, so they go into the Employees
                // insert.
                db.SetTableName("Employees");
                db.AddLong("ID", Employee.ID);
                db.AddLong("DebtorAccountId", Employee.DebtorAccountId);
                db.AddLong("CreditorAccountId", Employee.CreditorAccountId);
                db.AddBoolean("IsActive", true);
            }
            else
            {
                db.SetCondition("ID=@employeeId");
                db.AddParameter("employeeId", Employee.ID);
            }
            // These are stored on the object as well, because both account titles are built from
            // first and last name joined by one space.
            Employee.FirstName = commonFunction.RepairFarsiText(FirstName.Text.Trim());
            Employee.LastName = commonFunction.RepairFarsiText(LastName.Text.Trim());
            db.AddString("FirstName", Employee.FirstName);
            db.AddString("LastName", Employee.LastName);
            db.AddString("Father", Father.Text.Trim());
            db.AddString("Post", Post.Text.Trim());
            db.AddString("InsuranceNumber", InsuranceNumber.Text.Trim());
            db.AddLong("IDNumber", IDNumber.Value);
            db.AddString("IssuePosition", IssuePosition.Text.Trim());
            db.AddLong("IssueDate", IssueDate.GetDateLong());
            db.AddBoolean("IsMen", IsMen.Checked);
            db.AddString("Country", Country.Text.Trim());
            db.AddLong("EmployeeDate", EmployeeDate.GetDateLong());
            db.AddString("BankName", BankName.Text.Trim());
            db.AddString("BankBranch", BankBranch.Text.Trim());
            db.AddString("BankAccountNo", BankAccountNo.Text.Trim());
            if (isNew)
            {
                db.Insert();
                CF.CreateEmployeeAccount(db, Employee.DebtorAccountId, STVariables.BedehkaranAccountId, Employee.FirstName + " " + Employee.LastName);
                CF.CreateEmployeeAccount(db, Employee.CreditorAccountId, AccountingEngin.Accounts.BestankaranAccountId, Employee.FirstName + " " + Employee.LastName);
            }
            else
            {
                db.Update();
                // The employee fields are cleared before the table switch. The second update then
                // sets only title, on the rows that match either account ID.
                db.ResetFieldCount();
                db.SetTableName("Account");
                db.SetCondition("(ID=@debtorAccountId)OR(ID=@creditorAccountId)");
                db.AddParameter("debtorAccountId", Employee.DebtorAccountId);
                db.AddParameter("creditorAccountId", Employee.CreditorAccountId);
                db.AddString("title", Employee.FirstName + " " + Employee.LastName);
                db.Update();
            }
            db.Clear();
            // Raised on both the add path and the edit path, since both write to Account.
            STVariables.AccountsChanged = true;
            winState = vars.NEXT_STATE;
            Close();
        }
    }
}
