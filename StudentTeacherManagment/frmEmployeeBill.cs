/*
 * Shows a read-only, totalled monthly statement for the employee chosen in the search box, over
 * the current fiscal year. Choosing an employee runs LoadData, which combines
 * CF.GetEmployeeMonthMali with a summed query of salary payments for each month and binds the rows
 * to the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;

namespace StudentTeacherManagment
{
    /// <summary>
    /// صورتحساب کارمند در سال مالي جاري: براي هر ماه حقوق و مزايا، کسور، بيمه، ماليات، اقساط،
    /// پرداخت هاي موردي، حقوق پرداخت شده و مانده؛ کارمند را Employee تعيين مي کند
    /// </summary>
    public class frmEmployeeBill : Form
    {
        public SearchBox Employee;
        private GridEX dgv2;
        private Button button8;

        public frmEmployeeBill()
        {
            InitializeComponent();
            Employee.FillFromDb(commonFunction.getDB(), CF.GetActiveEmployeeSearchSetting());
        }

        private void InitializeComponent()
        {
            // the size first: anchored controls keep their distances to the edges of this size
            ClientSize = new System.Drawing.Size(700, 424);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeBill));
            Label lbl = new Label();
            lbl.Text = "کارمند : ";
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl.SetBounds(610, 12, 80, 24);
            lbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Employee = new SearchBox();
            Employee.Name = "Employee";
            Employee.SetBounds(350, 12, 250, 24);
            Employee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Employee.ItemSelected += delegate { LoadData(); };
            dgv2 = CF.NewGrid(resources, "dgv2", 10, 46, 680, 330);
            dgv2.AllowEdit = InheritableBoolean.False;
            dgv2.TotalRow = InheritableBoolean.True;
            dgv2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            button8 = CF.NewButton(this, "button8", "بستن", 610, 386, delegate { Close(); });
            button8.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { lbl, Employee, dgv2 });
            CancelButton = button8;
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            RightToLeft = RightToLeft.Yes;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "صورتحساب پرسنل";
        }

        private void LoadData()
        {
            // Unbinding first leaves the grid empty when no employee is chosen.
            dgv2.SetDataBinding(null, "Data");
            if (Employee.SelectedItem.ID <= 0)
                return;
            DataTable dt = new DataTable("Data");
            foreach (string col in new string[] { "Amount", "Reduce", "Insurance", "Maliat", "GhestAmount", "Payment", "Paymented", "Remain" })
                dt.Columns.Add(col, typeof(long));
            dt.Columns.Add("MonthName", typeof(string));
            DBAccess db = commonFunction.getDB();
            db.KeepConnection = true;
            for (int month = 1; month <= 12; month++)
            {
                EmployeeMonthMaliClass mali = CF.GetEmployeeMonthMali(db, month, Employee.SelectedItem.ID);
                db.SelectSql = "SELECT SUM(EmployeeSalaryEmployees.Amount) AS S FROM EmployeeSalaryPaymented INNER JOIN EmployeeSalaryEmployees ON EmployeeSalaryPaymented.ID = EmployeeSalaryEmployees.EmployeeSalaryPaymentedId";
                db.SetCondition("(EmployeeSalaryEmployees.EmployeeId=@employeeId)AND(FiscalYearId=@fiscalYearId)AND(MonthNo=@monthNo)");
                db.ResetFieldCount();
                db.AddParameter("employeeId", Employee.SelectedItem.ID);
                db.AddParameter("fiscalYearId", STVariables.FiscalYearId);
                db.AddParameter("monthNo", month);
                string paymented = db.GetDataSet().Tables[0].Rows[0]["S"].ToString();
                db.RemoveCondition();
                // A SUM over no rows comes back as DBNull, whose text is empty, so it counts as 0.
                // Otherwise any decimal part is cut off, so "1500.00" becomes 1500.
                long salaryPaymented = paymented.Equals("") ? 0 : Convert.ToInt64(paymented.Split('.')[0]);
                // Months in which every figure is zero get no row.
                if (mali.Amount + mali.Reduce + mali.Insurance + mali.Maliat + mali.GhestAmount + mali.Payment + salaryPaymented == 0)
                    continue;
                // Remain is the gross amount minus every other column. For example, 1000 - 100 -
                // 70 - 30 - 0 - 200 - 600 gives 0.
                dt.Rows.Add(mali.Amount, mali.Reduce, mali.Insurance, mali.Maliat, mali.GhestAmount, mali.Payment, salaryPaymented,
                    mali.Amount - mali.Reduce - mali.Insurance - mali.Maliat - mali.GhestAmount - mali.Payment - salaryPaymented, CF.GetMonthName(month));
            }
            db.Clear();
            dgv2.SetDataBinding(dt, "Data");
        }
    }
}
