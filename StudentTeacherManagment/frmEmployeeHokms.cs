/*
 * Shows one employee's hokms in a grid ordered by execution date, edits one of them in the hokm
 * box, and manages the payment items stored against it. The HokmId field carries the state between
 * the parts: EditHokm sets it, LoadItems reads it, btnSave_Click inserts or updates by it, and the
 * item handlers use it as the EmployeeHokmId key. Each save or delete reloads the grid and then
 * calls EditHokm, so the edit box always shows a hokm that exists, or a blank new one. The items
 * box is usable only once the current hokm has been stored.
 */
using System;
using System.Data;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;

namespace StudentTeacherManagment
{
    /// <summary>
    /// احکام کارگزيني يک کارمند (EmployeeHokms) و اقلام پرداختي هر حکم (EmployeeHokmOtherPayments).
    /// حکمي که تاريخ اجراي آن آخر از همه است LastHokm کارمند است و ليست هاي بيمه و ماليات مبالغ
    /// را از آن مي خوانند
    /// </summary>
    public class frmEmployeeHokms : Form
    {
        /// <summary>
        /// Filters LoadHokms and is written only when a new hokm row is inserted.
        /// </summary>
        private long EmployeeId;
        /// <summary>
        /// -1, or any value of zero or less, means an unsaved new hokm.
        /// </summary>
        private long HokmId = -1;
        private GridEX dgvHokms, dgvItems;
        private ComboBox cmbHokmType;
        private System.FaDate AfterDate;
        private NumberBox HoursPerWeek, PricePerHour, InsuranceAmount, InsuranceSchoolAmount, MaliatAmount, ItemAmount;
        private SearchBox OtherPaymentId;
        private Button btnNew, btnSave, btnAddItem, button8;
        private GroupBox grpHokm, grpItems;
        /// <summary>
        /// HokmType is stored one-based against this array: combo index i is saved as i + 1, so
        /// "تغيير" at index 2 is stored as 3. The same array gives the grid's HokmTypeTitle.
        /// </summary>
        private static readonly string[] HokmTypeTitles = { "استخدام", "پايان کار", "تغيير" };

        public frmEmployeeHokms(long EmployeeId)
        {
            this.EmployeeId = EmployeeId;
            InitializeComponent();
            EmployeeClass emp = CF.GetEmployee(EmployeeId);
            Text = "احکام " + emp.FirstName + " " + emp.LastName;
            // InitializeComponent has to run first because it creates the controls used here.
            // EditHokm(-1) then opens the form on a blank new hokm.
            OtherPaymentId.FillFromDb(commonFunction.getDB(), CF.GetOtherPaymentSearchSetting());
            LoadHokms();
            EditHokm(-1);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeHokms));
            dgvHokms = CF.NewGrid(resources, "dgvHokms", 10, 10, 760, 200);
            dgvHokms.AllowEdit = InheritableBoolean.False;
            dgvHokms.LinkClicked += new ColumnActionEventHandler(dgvHokms_LinkClicked);
            grpHokm = new GroupBox();
            grpHokm.Text = "حکم";
            grpHokm.SetBounds(390, 216, 380, 250);
            cmbHokmType = new ComboBox();
            cmbHokmType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHokmType.Items.AddRange(HokmTypeTitles);
            AddField(grpHokm, cmbHokmType, "cmbHokmType", "نوع حکم : ", 0);
            AfterDate = AddField(grpHokm, new System.FaDate(), "AfterDate", "تاريخ اجرا : ", 1);
            HoursPerWeek = AddField(grpHokm, new NumberBox(), "HoursPerWeek", "ساعات در هفته : ", 2);
            PricePerHour = AddField(grpHokm, new NumberBox(), "PricePerHour", "مبلغ هر ساعت : ", 3);
            InsuranceAmount = AddField(grpHokm, new NumberBox(), "InsuranceAmount", "بيمه سهم کارمند : ", 4);
            InsuranceSchoolAmount = AddField(grpHokm, new NumberBox(), "InsuranceSchoolAmount", "بيمه سهم مدرسه : ", 5);
            MaliatAmount = AddField(grpHokm, new NumberBox(), "MaliatAmount", "ماليات : ", 6);
            btnSave = CF.NewButton(grpHokm, "btnSave", "ثبت حکم", 10, 214, btnSave_Click);
            btnNew = CF.NewButton(grpHokm, "btnNew", "حکم جديد", 96, 214, delegate { EditHokm(-1); });
            grpItems = new GroupBox();
            grpItems.Text = "اقلام پرداختي حکم";
            grpItems.SetBounds(10, 216, 370, 250);
            OtherPaymentId = new SearchBox();
            OtherPaymentId.Name = "OtherPaymentId";
            OtherPaymentId.SetBounds(150, 20, 210, 24);
            ItemAmount = new NumberBox();
            ItemAmount.Name = "ItemAmount";
            ItemAmount.SetBounds(50, 20, 94, 22);
            btnAddItem = CF.NewButton(grpItems, "btnAddItem", "+", 10, 18, btnAddItem_Click);
            btnAddItem.Width = 34;
            dgvItems = CF.NewGrid(resources, "dgvItems", 10, 50, 350, 190);
            dgvItems.AllowEdit = InheritableBoolean.False;
            dgvItems.LinkClicked += new ColumnActionEventHandler(dgvItems_LinkClicked);
            grpItems.Controls.AddRange(new Control[] { OtherPaymentId, ItemAmount, dgvItems });
            button8 = CF.NewButton(this, "button8", "بستن", 692, 474, delegate { Close(); });
            Controls.AddRange(new Control[] { dgvHokms, grpHokm, grpItems });
            CancelButton = button8;
            ClientSize = new System.Drawing.Size(780, 512);
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            RightToLeft = RightToLeft.Yes;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Puts a right-aligned label at x 240 and the control at x 10 on the same row, each row 27
        /// pixels below the last. For example, row 3 sits at y 101. FaDate keeps its own width, and
        /// every other control is set to 140.
        /// </summary>
        private static T AddField<T>(Control parent, T ctrl, string name, string title, int row) where T : Control
        {
            Label lbl = new Label();
            lbl.Text = title;
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl.SetBounds(240, 20 + row * 27, 130, 22);
            ctrl.Name = name;
            ctrl.Location = new System.Drawing.Point(10, 20 + row * 27);
            if (!(ctrl is System.FaDate))
                ctrl.Width = 140;
            parent.Controls.Add(lbl);
            parent.Controls.Add(ctrl);
            return ctrl;
        }

        private void LoadHokms()
        {
            dgvHokms.SetDataBinding(null, "Data");
            DBAccess db = commonFunction.getDB("EmployeeHokms");
            db.SetCondition("EmployeeId=@employeeId");
            db.AddParameter("employeeId", EmployeeId);
            // Hokms on the same date are listed in ID order.
            db.SetOrderBy("AfterDate, ID");
            DataTable dt = db.GetDataSet().Tables[0];
            db.Clear();
            // A display-only column for the grid. A HokmType outside 1..3 gets an empty title. For
            // example, HokmType 2 reads HokmTypeTitles[1], which is "پايان کار".
            dt.Columns.Add("HokmTypeTitle", typeof(string));
            foreach (DataRow r in dt.Rows)
            {
                int type = Convert.ToInt32(r["HokmType"].ToString());
                r["HokmTypeTitle"] = type >= 1 && type <= HokmTypeTitles.Length ? HokmTypeTitles[type - 1] : "";
            }
            dgvHokms.SetDataBinding(dt, "Data");
        }

        /// <summary>
        /// حکم HokmId را در کادر ويرايش مي آورد؛ -1 کادر را براي حکم جديد خالي مي کند
        /// </summary>
        private void EditHokm(long HokmId)
        {
            // Set before LoadItems runs, because LoadItems reads the field rather than the
            // parameter.
            this.HokmId = HokmId;
            EmployeeHokmClass hokm = new EmployeeHokmClass();
            // Defaults for a new hokm: an employment hokm dated today.
            hokm.HokmType = HokmTypes.Employment;
            hokm.AfterDate = DateTimeManager.GetNowDateLong();
            if (HokmId > 0)
            {
                DBAccess db = commonFunction.getDB("EmployeeHokms");
                // The same db is passed on to CF.GetHokm together with the fetched row.
                db.KeepConnection = true;
                db.SetCondition("ID=@hokmId");
                db.AddParameter("hokmId", HokmId);
                hokm = CF.GetHokm(db, db.GetDataSet().Tables[0].Rows[0]);
                db.Clear();
            }
            // The reverse of the + 1 in btnSave_Click: the one-based HokmType becomes a combo
            // index.
            cmbHokmType.SelectedIndex = (int)hokm.HokmType - 1;
            AfterDate.SetDate(hokm.AfterDate);
            HoursPerWeek.Value = hokm.HoursPerWeek;
            PricePerHour.Value = hokm.PricePerHour;
            InsuranceAmount.Value = hokm.InsuranceAmount;
            InsuranceSchoolAmount.Value = hokm.InsuranceSchoolAmount;
            MaliatAmount.Value = hokm.MaliatAmount;
            // Items are keyed by EmployeeHokmId, so the box is enabled only for a stored hokm.
            grpItems.Enabled = HokmId > 0;
            LoadItems();
        }

        private void LoadItems()
        {
            dgvItems.SetDataBinding(null, "Data");
            // The grid's ID column is read back by dgvItems_LinkClicked as the OtherPaymentId to
            // delete.
            DBAccess db = commonFunction.getDB();
            DataTable dt = new DataTable("Data");
            dt.Columns.Add("ID", typeof(long));
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("Amount", typeof(long));
            foreach (HokmItemClass item in CF.GetHokmPayments(db, HokmId))
                dt.Rows.Add(item.ID, item.Title, item.Amount);
            db.Clear();
            dgvItems.SetDataBinding(dt, "Data");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Both a type and a valid date are required. The number boxes are saved as they stand.
            if (cmbHokmType.SelectedIndex < 0 || !AfterDate.IsValidDate())
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnSave, "نوع و تاريخ اجراي حکم را مشخص نمائيد", true);
                return;
            }
            DBAccess db = commonFunction.getDB("EmployeeHokms");
            // An unsaved hokm gets a new ID and its EmployeeId. A stored hokm is updated by ID,
            // and its EmployeeId is not rewritten.
            if (HokmId <= 0)
            {
                // Assigned to the field before the insert so that EditHokm(HokmId) at the end
                // opens the new row and enables its items box.
                HokmId = db.GetProperValue("ID");
                db.AddLong("ID", HokmId);
                db.AddLong("EmployeeId", EmployeeId);
            }
            else
            {
                db.SetCondition("ID=@hokmId");
                db.AddParameter("hokmId", HokmId);
            }
            db.AddInteger("HokmType", cmbHokmType.SelectedIndex + 1);
            db.AddLong("AfterDate", AfterDate.GetDateLong());
            db.AddLong("HoursPerWeek", HoursPerWeek.Value);
            db.AddLong("PricePerHour", PricePerHour.Value);
            db.AddLong("InsuranceAmount", InsuranceAmount.Value);
            db.AddLong("InsuranceSchoolAmount", InsuranceSchoolAmount.Value);
            db.AddLong("MaliatAmount", MaliatAmount.Value);
            // Only the update path sets a condition, so an empty condition means insert.
            if (db.Condition.Equals(""))
                db.Insert();
            else
                db.Update();
            db.Clear();
            LoadHokms();
            // Re-reads the saved row so the box shows what was stored.
            EditHokm(HokmId);
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            // A chosen payment title and an amount above zero are both required.
            if (OtherPaymentId.SelectedItem.ID <= 0 || ItemAmount.Value <= 0)
            {
                Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.Small, btnAddItem, "عنوان و مبلغ پرداختي را مشخص نمائيد", true);
                return;
            }
            DBAccess db = commonFunction.getDB("EmployeeHokmOtherPayments");
            // Any row for the same hokm and payment title is removed first. Adding the same title
            // twice therefore replaces the amount: adding 500 and then 700 leaves a single row of
            // 700.
            db.SetCondition("(EmployeeHokmId=@hokm)AND(OtherPaymentId=@item)");
            db.AddParameter("hokm", HokmId);
            db.AddParameter("item", OtherPaymentId.SelectedItem.ID);
            db.Delete();
            // Cleared so the insert that follows does not carry the delete condition.
            db.RemoveCondition();
            db.AddLong("EmployeeHokmId", HokmId);
            db.AddLong("OtherPaymentId", OtherPaymentId.SelectedItem.ID);
            db.AddLong("Amount", ItemAmount.Value);
            db.Insert();
            db.Clear();
            ItemAmount.Value = 0;
            LoadItems();
        }

        private void dgvItems_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            // Deletes straight away, with no confirmation prompt.
            if (e.Column.Key != "btnDelete")
                return;
            DBAccess db = commonFunction.getDB("EmployeeHokmOtherPayments");
            db.SetCondition("(EmployeeHokmId=@hokm)AND(OtherPaymentId=@item)");
            db.AddParameter("hokm", HokmId);
            db.AddParameter("item", Convert.ToInt64(dgvItems.CurrentRow.Cells["ID"].Value));
            db.Delete();
            db.Clear();
            LoadItems();
        }

        private void dgvHokms_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            // The row ID is read before the clicked column is checked.
            long id = Convert.ToInt64(dgvHokms.CurrentRow.Cells["ID"].Value.ToString());
            if (e.Column.Key == "btnEdit")
                EditHokm(id);
            else if (e.Column.Key == "btnDelete")
            {
                if (FarsiMSGBox.Show("آيا از حذف حکم مطمئن هستيد؟", "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes)
                    return;
                // The hokm's items are deleted before the hokm row itself. The hokmId parameter is
                // reused after the table is switched to EmployeeHokms.
                DBAccess db = commonFunction.getDB("EmployeeHokmOtherPayments");
                db.SetCondition("EmployeeHokmId=@hokmId");
                db.AddParameter("hokmId", id);
                db.Delete();
                db.SetTableName("EmployeeHokms");
                db.SetCondition("ID=@hokmId");
                db.Delete();
                db.Clear();
                LoadHokms();
                // Drops the deleted ID as the current hokm.
                EditHokm(-1);
            }
        }
    }
}
