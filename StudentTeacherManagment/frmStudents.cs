/*
 * Shows the active students of the current fiscal year (STVariables.FiscalYearId) in the grid dgv2
 * and lets the user add, import, reactivate, edit, delete, print and export them. Every path that
 * changes data writes through DBAccess objects from commonFunction.getDB and then calls LoadData,
 * which re-queries the database and rebinds the grid. A new student always gets a Student row, a
 * debtor Account row with the same ID as the Student row's DebtorAccountId, and a
 * StudentFiscalYears row that records either a level and degree or a field and terms for the
 * current year. Actions on a selected student read its ID from the grid's current row through
 * getItemId. Changes to student names or accounts raise the shared STVariables.AccountsChanged
 * flag, and several paths also call STVariables.docWorker.LoadAccounts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Common;
using System.Drawing.Printing;
using Janus.Windows.GridEX;
using System.Drawing;
using Janus.Windows.GridEX.Export;
using System.IO;
using System.Diagnostics;
using common;


namespace StudentTeacherManagment
{
    public partial class frmStudents : DockContent
    {
        /// <summary>
        /// Fills both search boxes before LoadData runs, so the grid and the level and field
        /// pickers are ready before the Load event fires. button1_Click later reads the ID of the
        /// item selected in these boxes.
        /// </summary>
        public frmStudents()
        {
            InitializeComponent();
            // Levels and Fields are loaded only once, when the form is built. Items added to those
            // tables while the form is open do not appear until it is opened again.
            Levels.FillFromDb(commonFunction.getDB(), CF.GetLevelsSearchSetting());
            Fields.FillFromDb(commonFunction.getDB(), CF.GetStudentFieldsSearchSetting());

            // The three print and export buttons in the list group box show only an icon, so these
            // tooltips are their only text.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(btnPrint,"چاپ");
            tt.SetToolTip(btnPrintSetting, "تنظيمات چاپ");
            tt.SetToolTip(btnExcelExport, "انتقال به اکسل");
            LoadData();
        }
        /// <summary>
        /// Rebuilds the grid from the database. It first marks students enrolled in the current
        /// fiscal year as active, then selects every active student together with that year's
        /// level, degree and field, and finally shows or hides the enrollment columns to match the
        /// school base.
        /// </summary>
        void LoadData()
        {
            // Detaches the grid from its previous table before the query below runs and a new
            // table is bound.
            dgv2.SetDataBinding(null, "Data");
            DBAccess db = commonFunction.getDB("Student");
            // Any student with a StudentFiscalYears row for the current year is forced active, so
            // a student enrolled this year always appears in the list even if an earlier year-only
            // delete had deactivated them. Students without such a row keep their stored IsActive
            // value.
            db.ExecuteSQL("UPDATE Student SET IsActive=1 WHERE ID IN (SELECT StudentId FROM StudentFiscalYears WHERE FiscalYearId="+STVariables.FiscalYearId+")");
            // Each subquery reads the StudentFiscalYears row of the same student for the current
            // year. A student with no row for this year gets null in LevelTitle, Degree and
            // FieldTitle, and a level-mode row has a null FieldTitle and the other way round.
            string selectSql = "SELECT Student.*, " +
                               " (SELECT [Level].[Name] FROM [Level] WHERE ID IN (SELECT LevelId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS LevelTitle,  " +
                               " (SELECT Degree FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") ) AS Degree, " +
                               " (SELECT Title FROM StudentFields WHERE ID IN (SELECT FieldId FROM StudentFiscalYears WHERE (StudentId=Student.Id)AND(FiscalYearId=" + STVariables.FiscalYearId + ") )) AS FieldTitle " + 
                               " FROM Student ";
            // Only active students are listed. Inactive ones can be reached only through the menu
            // item that picks students from earlier periods.
            string Condition = "(IsActive=1)";
            db.SetCondition(Condition);
            db.SelectSql = selectSql;
            DataSet ds = db.GetDataSet();
            dgv2.SetDataBinding(ds.Tables[0], "Data");

            // All three enrollment columns are shown first and then narrowed. For example,
            // SchoolBases.Field leaves only FieldTitle and SchoolBases.LevelAndDegree leaves
            // LevelTitle and Degree; any other school base, such as Both, keeps all three visible.
            dgv2.RootTable.Columns["LevelTitle"].Visible = true;
            dgv2.RootTable.Columns["Degree"].Visible = true;
            dgv2.RootTable.Columns["FieldTitle"].Visible = true;
            SchoolBases schoolBase = CF.GetSchoolBase();
            if(schoolBase == SchoolBases.Field)
            {
                dgv2.RootTable.Columns["LevelTitle"].Visible = false;
                dgv2.RootTable.Columns["Degree"].Visible = false;
            }
            else if(schoolBase == SchoolBases.LevelAndDegree)
            {
                dgv2.RootTable.Columns["FieldTitle"].Visible = false;
            }
        }
        /// <summary>
        /// Turns off currency formatting on the ID box once the form loads, which overrides the
        /// UseAsCurrency = true set in the designer.
        /// </summary>
        private void frmDocs_Load(object sender, EventArgs e)
        {
            ID.UseAsCurrency = false;
        }
        /// <summary>
        /// Reads the ID cell text of the grid's current row and converts it to a number. The call
        /// fails when there is no current row or when the text is empty or not numeric. Every
        /// action on the selected student depends on this value.
        /// </summary>
        long getItemId()
        {
            long id = Convert.ToInt64(dgv2.CurrentRow.Cells["ID"].Text);
            return id;
        }
        /// <summary>
        /// Opens the units dialog modally for the selected student, built from the student object
        /// that CF.GetStudent returns for that ID.
        /// </summary>
        void btnSetUnitsClick()
        {
            frmStudentCourseTypeUnits f = new frmStudentCourseTypeUnits(CF.GetStudent(getItemId()));
            f.ShowDialog();
        }
        /// <summary>
        /// Opens the tuition edit dialog modally for the selected student's ID.
        /// </summary>
        void btnSetShahrieClick()
        {
            frmStudentShahrieEdit f = new frmStudentShahrieEdit(getItemId());
            f.ShowDialog();
        }
        /// <summary>
        /// Inserts the student's debtor account as a child of STVariables.BedehkaranAccountId,
        /// titled "FirstName LastName". The caller passes in the account ID, which must match the
        /// DebtorAccountId already stored on the Student row. The db object is shared with the
        /// caller and is left pointed at the Account table.
        /// </summary>
        void CreateStudentAccounts(DBAccess db , double ID, string FirstName, string LastName, long DebtorAccountId)
        {
            // The caller's DBAccess has just been used on the Student table, so its field list,
            // condition and order-by are cleared first to keep them out of the queries on Account.
            db.SetTableName("Account");
            db.ResetFieldCount();
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetCondition("ID="+STVariables.BedehkaranAccountId);
            // Reads the parent account's code. It is used only when the parent has no child code
            // yet.
            long parentCode = db.GetLong("code");
            db.SetCondition("parentId=" + STVariables.BedehkaranAccountId);
            // Asks for a code among the parent's children. A result of 1 is treated as "no child
            // yet", and the code is built by appending 00001 to the parent's code: a parent code
            // of 1203 gives 120300001. Any other result is used unchanged.
            long AccCode = db.GetProperValue("Code");
            if (AccCode == 1)
            {
                AccCode = Convert.ToInt64(parentCode.ToString() + "00001");
            }
            // Drops the children condition so that it does not affect the insert that follows.
            db.RemoveCondition();
            db.AddLong("ID", DebtorAccountId);
            db.AddLong("parentId", STVariables.BedehkaranAccountId);
            db.AddLong("orgId", STVariables.CurrentOrgId);
            db.AddLong("Code", AccCode);
            db.AddDecimal("maxDebtor", 0);
            db.AddDecimal("maxCreditor", 0);
            // The title has the same "FirstName LastName" format that dgv2_CellEdited and
            // SaveDataSet write when they rename the account.
            db.AddString("title", FirstName + " " + LastName);
            db.AddBoolean("isActive", true);
            db.AddBoolean("IsInBalance", false);
            db.AddBoolean("isBankAccount", false);
            db.AddInteger("AccountBase", 0);
            db.AddInteger("AccountType", 0);
            db.AddBoolean("IsCost", false);
            db.AddBoolean("IsRevenue", false);
            db.AddBoolean("IsRecieve", false);
            db.AddBoolean("IsPermanent", true);
            db.AddBoolean("IsSubsidy", false);
            db.AddLong("Properties", 0);
            db.AddBoolean("HasMaliat", false);
            db.AddBoolean("CreateMiddleForMojtama", false);
            db.Insert();
            // Raises the shared flag that the account list has changed after the insert.
            STVariables.AccountsChanged = true;
        }
        /// <summary>
        /// Removes a student in one of two ways. With OnlyCurrentYear, the current year's rows in
        /// StudentCourses, StudentFiscalYears, StudentOtherShahrie and StudentRebates are deleted,
        /// payments are kept and the Student row is only marked inactive. Otherwise all of the
        /// student's rows in those tables and in StudentPayments are deleted, followed by the
        /// Student row and its debtor and creditor accounts. Every condition uses getItemId(), so
        /// the grid's current row must be the student being removed.
        /// </summary>
        void DeleteStudent(long ID, bool OnlyCurrentYear)
        {
            // One DBAccess is reused for every table by switching the table name and resetting the
            // condition before each delete.
            DBAccess db = commonFunction.getDB("DocRows");
            db.SetTableName("StudentCourses");
            if (OnlyCurrentYear)
                db.SetCondition("(StudentId=" + getItemId() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
            else
                db.SetCondition("StudentId=" + getItemId());
            db.Delete();
            db.SetTableName("StudentFiscalYears");
            if (OnlyCurrentYear)
                db.SetCondition("(StudentId=" + getItemId() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
            else
                db.SetCondition("StudentId=" + getItemId());
            db.Delete();
               
            db.SetTableName("StudentOtherShahrie");
            if (OnlyCurrentYear)
                db.SetCondition("(StudentId=" + getItemId() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
            else
                db.SetCondition("StudentId=" + getItemId());
            db.Delete();
            
            // Payments are deleted only in the full delete; a current-year-only removal keeps
            // every payment row of the student.
            db.SetTableName("StudentPayments");
            if (!OnlyCurrentYear)
            {
                db.SetCondition("StudentId=" + getItemId());
                db.Delete();
            }
            
            db.SetTableName("StudentRebates");
            if (OnlyCurrentYear)
                db.SetCondition("(StudentId=" + getItemId() + ")AND(FiscalYearId=" + STVariables.FiscalYearId + ")");
            else
                db.SetCondition("StudentId=" + getItemId());
            db.Delete();
            
            // The Student row is handled last, after its dependent rows are gone.
            db.SetTableName("Student");
            db.SetCondition("ID=" + getItemId());
            if (OnlyCurrentYear)
            {
                db.ResetFieldCount();
                db.AddBoolean("IsActive", false);
                db.Update();
            }
            else
            {
                // Both account IDs are read before the Student row is deleted, because they cannot
                // be read from it afterwards.
                long DebtorAccountId = db.GetLong("DebtorAccountId");
                long CreditorAccountId = db.GetLong("CreditorAccountId");
                
                db.Delete();
                db.SetTableName("Account");
                // Students added by this form store -1 as CreditorAccountId, so for them this
                // condition in practice removes only the debtor account.
                db.SetCondition("(ID=" + DebtorAccountId + ")OR(ID=" + CreditorAccountId + ")");
                db.Delete();
            }
            db.Clear();
            STVariables.AccountsChanged = true;
        }
        /// <summary>
        /// Decides how far a delete may go by counting DocRows rows that use either of the
        /// student's accounts. With no such rows, the student is deleted completely after
        /// confirmation. With rows in current-year documents, the delete is refused. With rows only
        /// in other years, the user can remove the student from the current year only.
        /// </summary>
        void deleteButtonClick()
        {
            DBAccess db = commonFunction.getDB("DocRows");
            // Both account IDs come from the text of the current grid row, not from the database.
            string Condition = "(AccountID=" + dgv2.CurrentRow.Cells["CreditorAccountId"].Text + ")OR(AccountID=" + dgv2.CurrentRow.Cells["DebtorAccountId"].Text + ")";
            db.SetCondition(Condition);
            int cnt = db.GetCount();

            if (cnt > 0)
            {
                // Narrows the count to rows whose document belongs to the current fiscal year. For
                // example, three document rows that all belong to earlier years give a count of 0
                // here, which leads to the year-only option below.
                Condition = "(" + Condition + ")AND(docId IN(SELECT docId FROM docs WHERE FiscalYearId="+STVariables.FiscalYearId+"))";
                db.SetCondition(Condition);
                cnt = db.GetCount();
                db.Clear();

                if (cnt > 0)
                {
                    FarsiMSGBox.Show("بعلت استفاده از اين دانش آموز در جدول اسناد نمي توانيد آنرا حذف کنيد");
                    return;
                }
                string msg = "براي اين دانش آموز در دوره هاي ديگر سند حسابداري ثبت شده است";
                msg += "\nآيا مي خواهيد دانش آموز را فقط از دوره جاري حذف نمائيد؟";
                if (FarsiMSGBox.Show(msg, "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes) return;
                // After a year-only removal the student is inactive and has no current-year
                // enrollment, so LoadData drops them from the list.
                DeleteStudent(getItemId(), true);
                LoadData();
                return;
            }

            if (FarsiMSGBox.Show("آيا از حذف دانش آموز مطمئن هستيد؟", "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes) return;
            DeleteStudent(getItemId(), false);
            // Keeps the deleted row's position minus one as the index for MoveTo, stepping back by
            // one when it equals the last index of the shrunken grid, so the selection can land
            // near the removed row after reloading.
            int itemIndex = dgv2.CurrentRow.AbsolutePosition - 1;
            dgv2.CurrentRow.Delete();
            if (itemIndex == dgv2.RowCount - 1)
                itemIndex--;
            LoadData();
            // A failing MoveTo, for example when the index no longer exists after the reload, is
            // ignored and the deletion still stands.
            try
            {
                if (dgv2.RowCount > 0)
                    dgv2.MoveTo(itemIndex);
            }
            catch { }
        }
        
        /// <summary>
        /// Closes the form; the designer also makes this button the CancelButton, so Escape reaches
        /// it.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes each row's AbsolutePosition into its RowIndex cell as the row is formatted, so
        /// the number reflects where the row sits in the grid and not any stored value.
        /// </summary>
        private void dgv2_FormattingRow(object sender, RowLoadEventArgs e)
        {
            e.Row.Cells["RowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        /// <summary>
        /// Handles the link columns of the grid by column key; keys not listed here do nothing.
        /// Every case acts on the current row's student through getItemId.
        /// </summary>
        private void dgv2_LinkClicked(object sender, ColumnActionEventArgs e)
        {
            frmStudentBill f;
            frmStudentEducationEdit fE;
            int itemIndex;
            frmStudentRebateEdit fR;
            switch (e.Column.Key)
            {
                case "btnDelete":
                    deleteButtonClick();
                    break;
                    
                case "btnSetUnits":
                    btnSetUnitsClick();
                    break;

                case "btnViewBill":
                    f = new frmStudentBill();
                    // Preselects the current student in the bill form before showing it modally.
                    f.Student.SelectedValue = getItemId();
                    f.ShowDialog();
                    break;

                case "btnEdit":
                    fE = new frmStudentEducationEdit(getItemId());
                    fE.ShowDialog();
                    // Reloads only when the edit dialog reports NEXT_STATE, then moves back to the
                    // same row position so the edited student stays selected.
                    if (fE.winState == vars.NEXT_STATE)
                    {
                        itemIndex = dgv2.CurrentRow.AbsolutePosition - 1;
                        LoadData();
                        dgv2.MoveTo(itemIndex);
                    }
                    break;

                case "btnSetShahrie":
                    btnSetShahrieClick();
                    break;

                case "btnSetRebate":
                    fR = new frmStudentRebateEdit(getItemId());
                    fR.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Shows the import menu at the point computed for btnExcel, so the import choices open
        /// next to the button that was clicked.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Point p = CF.GetControlPoint(btnExcel);
            contextMenuStrip1.Show(p);
        }
        /// <summary>
        /// Opens the sample file form without blocking, so it can stay open while the user goes on
        /// working in this form.
        /// </summary>
        private void showSampleExcelFile_Click(object sender, EventArgs e)
        {
            frmShowSampleExcelFile f = new frmShowSampleExcelFile(ExcelFileSamples.Students);
            f.Text = "نمونه فايل اکسل براي دريافت ليست دانش آموزان";
            f.Show();

        }
        
        /// <summary>
        /// Saves an inline grid edit. Any edited cell causes all six contact fields of the current
        /// row to be written back to the Student row, and both the debtor and the creditor account
        /// are retitled "FirstName LastName". AccountsChanged is raised only for edits to the name
        /// columns, but the account titles are rewritten on every edit.
        /// </summary>
        private void dgv2_CellEdited(object sender, ColumnActionEventArgs e)
        {
            if(e.Column.Key.Equals("FirstName") ||
                e.Column.Key.Equals("LastName"))
                STVariables.AccountsChanged = true;

            //ذخیره نام و نام خانوادگی در بانک اطلاعاتی
            DBAccess db = commonFunction.getDB("Student");
            // The update is matched by the current row's ID, and each field is read from the cell
            // Value; a DBNull value becomes an empty string through ToString.
            db.SetCondition("ID=" + getItemId());
            db.AddString("FirstName", dgv2.CurrentRow.Cells["FirstName"].Value.ToString());
            db.AddString("LastName", dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.AddString("Father", dgv2.CurrentRow.Cells["Father"].Value.ToString());
            db.AddString("Phone", dgv2.CurrentRow.Cells["Phone"].Value.ToString());
            db.AddString("Mobile", dgv2.CurrentRow.Cells["Mobile"].Value.ToString());
            db.AddString("Address", dgv2.CurrentRow.Cells["Address"].Value.ToString());
            db.Update();

            // Clears the six Student fields before switching to Account, so that only the title is
            // sent in the account update.
            db.ResetFieldCount();
            db.SetTableName("Account");
            db.SetCondition("ID="+dgv2.CurrentRow.Cells["DebtorAccountId"].Text);
            db.AddString("title", dgv2.CurrentRow.Cells["FirstName"].Value.ToString() + " " + dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.Update();
            db.Clear();

            STVariables.docWorker.LoadAccounts();
            db.ResetFieldCount();
            db.SetTableName("Account");
            // Targets the creditor account stored on the row. For students added by this form that
            // ID is -1.
            db.SetCondition("ID=" + dgv2.CurrentRow.Cells["CreditorAccountId"].Text);
            db.AddString("title", dgv2.CurrentRow.Cells["FirstName"].Value.ToString() + " " + dgv2.CurrentRow.Cells["LastName"].Value.ToString());
            db.Update();
            db.Clear();
            // Inside a single BeginEdit/EndEdit, copies each contact cell's Value into its Text
            // and back again, so the row's displayed text and underlying value agree when the edit
            // is committed.
            dgv2.CurrentRow.BeginEdit();
            dgv2.CurrentRow.Cells["FirstName"].Text = dgv2.CurrentRow.Cells["FirstName"].Value.ToString();
            dgv2.CurrentRow.Cells["FirstName"].Value = dgv2.CurrentRow.Cells["FirstName"].Text;
            dgv2.CurrentRow.Cells["LastName"].Text = dgv2.CurrentRow.Cells["LastName"].Value.ToString();
            dgv2.CurrentRow.Cells["LastName"].Value = dgv2.CurrentRow.Cells["LastName"].Text;
            dgv2.CurrentRow.Cells["Father"].Text = dgv2.CurrentRow.Cells["Father"].Value.ToString();
            dgv2.CurrentRow.Cells["Father"].Value = dgv2.CurrentRow.Cells["Father"].Text;
            dgv2.CurrentRow.Cells["Phone"].Text = dgv2.CurrentRow.Cells["Phone"].Value.ToString();
            dgv2.CurrentRow.Cells["Phone"].Value = dgv2.CurrentRow.Cells["Phone"].Text;
            dgv2.CurrentRow.Cells["Mobile"].Text = dgv2.CurrentRow.Cells["Mobile"].Value.ToString();
            dgv2.CurrentRow.Cells["Mobile"].Value = dgv2.CurrentRow.Cells["Mobile"].Text;
            dgv2.CurrentRow.Cells["Address"].Text = dgv2.CurrentRow.Cells["Address"].Value.ToString();
            dgv2.CurrentRow.Cells["Address"].Value = dgv2.CurrentRow.Cells["Address"].Text;
            dgv2.CurrentRow.EndEdit();
        }

        /// <summary>
        /// Runs the non-empty FirstName, LastName, Father and Address filter texts through
        /// RepairFarsiText before the filter applies, the same normalisation button1_Click applies
        /// to names before its duplicate check. Empty filter cells are left untouched.
        /// </summary>
        private void dgv2_ApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!dgv2.FilterRow.Cells["FirstName"].Text.Equals(""))
                dgv2.FilterRow.Cells["FirstName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["FirstName"].Text);
            if (!dgv2.FilterRow.Cells["LastName"].Text.Equals(""))
                dgv2.FilterRow.Cells["LastName"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["LastName"].Text);
            if (!dgv2.FilterRow.Cells["Father"].Text.Equals(""))
                dgv2.FilterRow.Cells["Father"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Father"].Text);
            if (!dgv2.FilterRow.Cells["Address"].Text.Equals(""))
                dgv2.FilterRow.Cells["Address"].Value = commonFunction.RepairFarsiText(dgv2.FilterRow.Cells["Address"].Text);
        }

        /// <summary>
        /// Adds one student from the input boxes. Validation runs in a fixed order, and the first
        /// failure shows a short message at button1 and returns before anything is written. A name
        /// match with another student asks for confirmation. The method then inserts the Student
        /// row, creates the debtor account, inserts or updates this year's StudentFiscalYears row,
        /// reloads, selects the new row and clears the text inputs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // A zero or negative student number is rejected first; the designer starts the box at
            // 0.
            if (ID.Value <= 0)
            {
                ID.Focus();
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "شماره دانش آموزي را وارد کنيد", true);
                return;
            }
            DBAccess db = commonFunction.getDB("Student");
            // ID.Value is a double and is placed into the condition through ToString; 123 becomes
            // "123". The same db object is reused below for the name check.
            db.SetCondition("ID="+ID.Value.ToString());
            if (db.GetCount() > 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "شماره دانش آموزي قبلا استفاده شده است", true);
                db.Clear();
                return;
            }

            if (FirstName.Text.Trim().Equals(""))
            {
                FirstName.Focus();
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "نام دانش آموز را وارد کنيد", true);
                return;
            }
            if (LastName.Text.Trim().Equals(""))
            {
                LastName.Focus();
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "نام خانوادگي دانش آموز را وارد کنيد", true);
                return;
            }
            if (Father.Text.Trim().Equals(""))
            {
                Father.Focus();
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "نام پدر را وارد کنيد", true);
                return;
            }
            // One of the two radio buttons must be checked. They decide whether the enrollment row
            // stores a level and degree or a field and terms.
            if (!rdoField.Checked && !rdoLevel.Checked)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "نحوه آموزش را مشخص نمائيد", true);
                return;
            }
            // Level mode checks the degree against a range tied to the chosen level ID and then
            // against the general range 1 to 12. Level 3 or 31 allows 1 to 5, 15 allows 1 to 3, 16
            // allows 4 to 6 and 19 allows 7 to 9. For example, level 16 with degree 5 passes both
            // checks, while level 15 with degree 4 is rejected. Any other level ID only faces the
            // range 1 to 12.
            if (rdoLevel.Checked)
            {
                if (Levels.SelectedItem.ID <= 0)
                {
                    Levels.Focus();
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "مقطع تحصيلي را مشخص کنيد", true);
                    return;
                }
                if(Levels.SelectedItem.ID == 3 || Levels.SelectedItem.ID == 31)
                {
                    if(Degree.Value <= 0 || Degree.Value > 5)
                    {
                        Degree.Focus();
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "پايه تحصيلي دوره ابتدایی را  تصحیح کنید", true);
                        return;
                    }
                }
                if(Levels.SelectedItem.ID == 15)
                {
                    if(Degree.Value < 1 || Degree.Value > 3)
                    {
                        Degree.Focus();
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "پايه تحصيلي ابتدایی دور اول  تصحیح کنید", true);
                        return;
                    }
                }
                if (Levels.SelectedItem.ID == 16)
                {
                    if (Degree.Value < 4 || Degree.Value > 6)
                    {
                        Degree.Focus();
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "پايه تحصيلي ابتدایی دور دوم  تصحیح کنید", true);
                        return;
                    }
                }
                if (Levels.SelectedItem.ID == 19)
                {
                    if (Degree.Value < 7 || Degree.Value > 9)
                    {
                        Degree.Focus();
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "پايه تحصيلي متوسطه دوراول را  تصحیح کنید", true);
                        return;
                    }
                }
                if(Degree.Value <= 0 || Degree.Value > 12)
                {
                    Degree.Focus();
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "پايه تحصيلي را  تصحیح کنید", true);
                    return;
                }
            }
            // Field mode needs a selected field and at least one of the three term check boxes.
            if (rdoField.Checked)
            {
                if (Fields.SelectedItem.ID <= 0)
                {
                    Fields.Focus();
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "رشته تحصيلي را مشخص کنيد", true);
                    return;
                }
                if (IsInTerm1.Checked == false && IsInTerm2.Checked == false && IsInTerm3.Checked == false)
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, button1, "حداقل يکي از نوبت هاي تحصيلي را انتخاب نمائيد", true);
                    return;
                }
            }
            // Compares the trimmed first and last names after RepairFarsiText, with single quotes
            // doubled for the SQL literal. The father's name and ID shown in the prompt are read
            // from the matching record.
            db.SetCondition("(FirstName='" + commonFunction.RepairFarsiText(FirstName.Text.Trim()).Replace("'", "''") + "')AND(LastName='" + commonFunction.RepairFarsiText(LastName.Text.Trim()).Replace("'", "''") + "')");
            if (db.GetCount() > 0)
            {
                string Msg = "دانش آموزي با همين نام و نام خانوادگي و با مشخصات زير وجود دارد : ";
                Msg += "\nنام پدر : " + db.GetString("Father");
                Msg += "\nشماره دانش آموزي : " + db.GetString("ID");
                Msg += "\n\nآيا از ثبت اين دانش آموز مطمئن هستيد؟";
                if (FarsiMSGBox.Show(Msg, "", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.NO) != DialogResult.Yes) 
                { 
                    db.Clear(); 
                    return; 
                }
            }
            // From here on all writes go through dbAccount. The Student row is inserted before its
            // account, using the ID obtained from the Account table just below.
            db.Clear();
            DBAccess dbAccount = commonFunction.getDB("Account");
            // This value becomes both the Student row's DebtorAccountId and the ID of the account
            // that CreateStudentAccounts inserts, which keeps the two linked.
            long DebtorAccountId = dbAccount.GetProperValue("ID");
            dbAccount.RemoveCondition();
            dbAccount.SetTableName("Student");
            dbAccount.AddDouble("ID", ID.Value);
            dbAccount.AddString("FirstName", FirstName.Text.Trim());
            dbAccount.AddString("LastName", LastName.Text.Trim());
            dbAccount.AddString("Father", Father.Text.Trim());
            dbAccount.AddString("Phone", Phone.Text.Trim());
            dbAccount.AddString("Mobile", Mobile.Text.Trim());
            dbAccount.AddString("Address", Address.Text.Trim());
            dbAccount.AddLong("DebtorAccountId", DebtorAccountId);
            // No creditor account is created for a new student, so -1 is stored in its place.
            dbAccount.AddLong("CreditorAccountId", -1);
            dbAccount.AddBoolean("IsActive", true);
            dbAccount.Insert();
            // Passes the same dbAccount. CreateStudentAccounts resets its fields and condition and
            // leaves it on the Account table, so the next steps reset it again.
            CreateStudentAccounts(dbAccount, ID.Value, FirstName.Text.Trim(), LastName.Text.Trim(), DebtorAccountId);
            STVariables.docWorker.LoadAccounts();
            
            dbAccount.ResetFieldCount();
            dbAccount.SetTableName("StudentFiscalYears");
            // Checks whether this student already has an enrollment row for the current year,
            // which decides between insert and update below.
            dbAccount.SetCondition("(StudentId=" + ID.Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId.ToString() + ")");
            bool IsAddNew = dbAccount.GetCount() == 0;
            dbAccount.RemoveCondition();
            // Level mode writes LevelId and Degree and nulls the field and term columns; field
            // mode does the reverse. This way the row carries data for only one mode.
            if (rdoLevel.Checked)
            {
                dbAccount.AddLong("LevelId", Levels.SelectedItem.ID);
                dbAccount.AddLong("Degree", Degree.Value);
                dbAccount.AddNull("FieldId");
                dbAccount.AddNull("IsInTerm1");
                dbAccount.AddNull("IsInTerm2");
                dbAccount.AddNull("IsInTerm3");
            }
            else
            {
                dbAccount.AddLong("FieldId", Fields.SelectedItem.ID);
                dbAccount.AddBoolean("IsInTerm1", IsInTerm1.Checked);
                dbAccount.AddBoolean("IsInTerm2", IsInTerm2.Checked);
                dbAccount.AddBoolean("IsInTerm3", IsInTerm3.Checked);
                dbAccount.AddNull("LevelId");
                dbAccount.AddNull("Degree");

            }
            // StudentId and FiscalYearId are added only for an insert; an update finds the row
            // through the same pair in its condition.
            if (IsAddNew)
            {
                dbAccount.AddDouble("StudentId", ID.Value);
                dbAccount.AddLong("FiscalYearId", STVariables.FiscalYearId);
                dbAccount.Insert();
            }
            else
            {
                dbAccount.SetCondition("(StudentId=" + ID.Value.ToString() + ")AND(FiscalYearId=" + STVariables.FiscalYearId.ToString() + ")");
                dbAccount.Update();
            }
            STVariables.AccountsChanged = true;
            dbAccount.Clear();
            LoadData();

            // Finds the new student by comparing ID text. The double 1234 formats as "1234", which
            // matches the cell value, and the grid then moves to that row's position minus one.
            foreach (GridEXRow row in dgv2.GetRows())
            {
                if (row.Cells["ID"].Value.ToString().Equals(ID.Value.ToString()))
                {
                    dgv2.MoveTo(row.AbsolutePosition - 1);
                    break;
                }
            }
            // Clears only the ID and the text boxes. The level, field, degree and term choices
            // stay as they are for the next entry.
            ID.Value = 0;
            FirstName.Text = "";
            LastName.Text = "";
            Father.Text = "";
            Phone.Text = "";
            Mobile.Text = "";
            Address.Text = "";
        }

        /// <summary>
        /// Validates an imported table in place and returns false after showing the first problem
        /// found. The first row is removed as a header and fully blank rows are removed. The layout
        /// must be 4 columns (ID, first name, last name, father) or 6 columns (those plus level ID
        /// and degree). SaveDataSet relies on these removals having been done.
        /// </summary>
        bool CheckDataSet(DataSet ds)
        {
            if (commonFunction.isDataSetEmpty(ds))
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "فايل انتخاب شده خالي است", true);
                return false;
            }
            // A single row is only the header, so the file is treated as empty.
            if (ds.Tables[0].Rows.Count == 1)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "فايل انتخاب شده خالي است", true);
                return false;
            }
            if (ds.Tables[0].Columns.Count != 4 && ds.Tables[0].Columns.Count != 6)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "ساختار فايل (تعداد ستونها) نامعتبر است", true);
                return false;
            }
            // Record numbers in the messages count the rows left after blank rows are removed,
            // starting at 1. With a header, row A, a blank row and row B, row B is reported as
            // record 2.
            int rowIndex = 1;
            // Drops the header row. The blank-row loop then runs backwards so that RemoveAt(i)
            // never shifts a row it has not yet checked.
            ds.Tables[0].Rows.RemoveAt(0);
            for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                bool[] isEmpty = new bool[ds.Tables[0].Columns.Count];
                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                    isEmpty[j] = false;
                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                {
                    // A missing cell comes back as DBNull, whose ToString is empty, so it counts
                    // as empty as well. A row is removed only when every one of its cells is
                    // empty.
                    if (dr[j] == null)
                        isEmpty[j] = true;
                    else if (dr[j].ToString().Equals(""))
                        isEmpty[j] = true;
                }
                bool Empty = true;
                for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                {
                    if (isEmpty[j] == false)
                        Empty = false;
                }
                if (Empty)
                    ds.Tables[0].Rows.RemoveAt(i);
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "فايل انتخاب شده خالي است", true);
                return false;
            }
            // This local list hides the form's Levels search box within this method. For 6-column
            // files it holds every level ID in the Level table, for the membership check below.
            List<long> Levels = new List<long>();
            if (ds.Tables[0].Columns.Count == 6)
            {
                DBAccess db = commonFunction.getDB("[Level]");
                DataSet ds1 = db.GetDataSet();
                if(!commonFunction.isDataSetEmpty(ds1))
                    Levels.AddRange(db.GetLongArray("ID"));
                db.Clear();
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                try
                {
                    // A non-numeric ID such as "12a" throws and reaches the catch, while "0" fails
                    // the comparison; both show the same message.
                    if (Convert.ToInt64(dr[0].ToString()) <= 0)
                    {
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " شماره دانش آموزي بايد عددي بزرگتر از 0 باشد", true);
                        return false;
                    }
                }
                catch
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " شماره دانش آموزي بايد عددي بزرگتر از 0 باشد", true);
                    return false;
                }
                if (dr[1] == null)
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام شخص وارد نشده است", true);
                    return false;
                }
                if (dr[1].ToString().Equals(""))
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام شخص وارد نشده است", true);
                    return false;
                }
                if (dr[2] == null)
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام خانوادگي وارد نشده است", true);
                    return false;
                }
                if (dr[2].ToString().Equals(""))
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام خانوادگي وارد نشده است", true);
                    return false;
                }
                if (dr[3] == null)
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام پدر وارد نشده است", true);
                    return false;
                }
                if (dr[3].ToString().Equals(""))
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " نام پدر وارد نشده است", true);
                    return false;
                }
                // Six-column files also need a positive level ID that exists in the Level table
                // and a degree from 1 to 6. A degree of 7, for example, is rejected as invalid.
                if (ds.Tables[0].Columns.Count == 6)
                {
                    long LevelId;
                    try
                    {
                        LevelId = Convert.ToInt64(dr[4].ToString());
                        if (LevelId <= 0)
                        {
                            frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " کد مقطع تحصيلي بايد عددي بزرگتر از 0 باشد", true);
                            return false;
                        }
                        if (Levels.IndexOf(LevelId) == -1)
                        {
                            frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " کد مقطع تحصيلي معتبر نمي باشد", true);
                            return false;
                        }

                    }
                    catch
                    {
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " کد مقطع تحصيلي بايد عددي بزرگتر از 0 باشد", true);
                        return false;
                    }
                    long Degree;
                    try
                    {
                        Degree = Convert.ToInt64(dr[5].ToString());
                        if (Degree <= 0)
                        {
                            frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " پايه تحصيلي بايد عددي بزرگتر از 0 باشد", true);
                            return false;
                        }
                        if (Degree > 6)
                        {
                            frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " پايه تحصيلي معتبر نمي باشد", true);
                            return false;
                        }

                    }
                    catch
                    {
                        frmShowShortMessage.ShowMessage(ShortMessageFormSize.DEFAULT, btnExcel, "در رکورد شماره " + rowIndex.ToString() + " پايه تحصيلي بايد عددي بزرگتر از 0 باشد", true);
                        return false;
                    }
                }
                rowIndex++;
            }
            return true;
        }
        /// <summary>
        /// Writes a checked table in two passes. The first pass inserts new students with a fresh
        /// debtor account each, and for known IDs updates their names and retitles their debtor
        /// account. The second pass adds a StudentFiscalYears row for the current year where one is
        /// missing and, for 6-column files, updates level and degree where one exists.
        /// </summary>
        void SaveDataSet(DataSet ds)
        {
            // Both lists are read from the same Student data set, so the same index gives a
            // student's ID and that student's debtor account.
            List<long> Excel_StudentsId = new List<long>();
            List<long> Excel_AccountId = new List<long>();
            DBAccess db = commonFunction.getDB("Student");
            DataSet ds1 = db.GetDataSet();
            if (!commonFunction.isDataSetEmpty(ds1))
            {
                Excel_StudentsId.AddRange(db.GetLongArray("ID"));
                Excel_AccountId.AddRange(db.GetLongArray("DebtorAccountId"));
            }
            db.SetTableName("Account");
            // Starting ID for new debtor accounts, incremented once per inserted student; three
            // new students starting at 500 get 500, 501 and 502.
            long AccountCode = db.GetProperValue("ID");
            db.RemoveCondition();
            // Set before the loops, which issue one or more commands for each imported row.
            db.KeepConnection = true;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each iteration resets the condition, fields and table, because
                // CreateStudentAccounts and the update branch leave db on the Account table.
                db.RemoveCondition();
                db.ResetFieldCount();
                db.SetTableName("Student");
                db.AddLong("ID", Convert.ToInt64(dr[0].ToString()));
                db.AddString("FirstName", dr[1].ToString());
                db.AddString("LastName", dr[2].ToString());
                db.AddString("Father", dr[3].ToString());
                // Membership is checked against the IDs loaded before the loop, not against rows
                // inserted during it.
                int Index = Excel_StudentsId.IndexOf(Convert.ToInt64(dr[0].ToString()));
                if (Index == -1)
                {
                    db.AddBoolean("IsActive", true);
                    db.AddLong("DebtorAccountId", AccountCode);
                    db.AddLong("CreditorAccountId", -1);
                    db.Insert();
                    // Creates the account under the same ID stored as DebtorAccountId just above.
                    CreateStudentAccounts(db, Convert.ToInt64(dr[0].ToString()), dr[1].ToString(), dr[2].ToString(), AccountCode);
                    AccountCode ++;
                }
                else
                {
                    db.SetCondition("ID="+Convert.ToInt64(dr[0].ToString()));
                    db.Update();
                    db.ResetFieldCount();
                    db.SetTableName("Account");
                    // Retitles the existing debtor account with the imported first and last names
                    // in the same "FirstName LastName" format.
                    db.SetCondition("ID=" + Excel_AccountId[Index]);
                    db.AddString("title", dr[1].ToString() + " " + dr[2].ToString());
                    db.Update();
                    db.Clear();
                }
            }
            db.SetTableName("StudentFiscalYears");
            db.SetCondition("FiscalYearId=" + STVariables.FiscalYearId);
            ds1 = db.GetDataSet();
            // The ID list is reused to hold the students already enrolled in the current year.
            Excel_StudentsId.Clear();
            if (!commonFunction.isDataSetEmpty(ds1))
            {
                Excel_StudentsId.AddRange(db.GetLongArray("StudentId"));   
            }
            foreach(DataRow dr in ds.Tables[0].Rows)
            {
                db.RemoveCondition();
                db.ResetFieldCount();
                
                int Index = Excel_StudentsId.IndexOf(Convert.ToInt64(dr[0].ToString()));
                if (Index == -1)
                {
                    db.AddLong("StudentId", Convert.ToInt64(dr[0].ToString()));
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    // Four-column files insert an enrollment row with only the student and the
                    // year; level and degree are set only when the file carries them.
                    if (ds.Tables[0].Columns.Count == 6)
                    {
                        db.AddLong("LevelId", Convert.ToInt64(dr[4].ToString()));
                        db.AddLong("Degree", Convert.ToInt64(dr[5].ToString()));
                    }
                    db.Insert();
                }
                else
                {
                    // Four-column files leave existing enrollment rows unchanged.
                    if (ds.Tables[0].Columns.Count == 6)
                    {
                        db.AddLong("LevelId", Convert.ToInt64(dr[4].ToString()));
                        db.AddLong("Degree", Convert.ToInt64(dr[5].ToString()));
                        db.SetCondition("(StudentId=" + Convert.ToInt64(dr[0].ToString()) + ")AND(FiscalYearId="+STVariables.FiscalYearId+")");
                        db.Update();
                    }
                }
            }
            db.Clear();
            STVariables.docWorker.LoadAccounts();
        }
        /// <summary>
        /// Imports students from an .xls file. The file is read into a DataSet, and any exception
        /// while reading shows a single invalid-file message. CheckDataSet then validates the data
        /// set and strips its header and blank rows before SaveDataSet writes it and the grid is
        /// reloaded.
        /// </summary>
        private void selectExcelFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "*.Xls|*.Xls";

            if (f.ShowDialog() == DialogResult.OK)
            {
                DataSet d = null;
                try
                {
                    ExcelExportClass ecp = new ExcelExportClass();
                    d = ecp.getDataSet(f.FileName);
                }
                catch
                {
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "فايل انتخاب شده نامعتبر است", true);
                    return;
                }
                if (!CheckDataSet(d)) return;
                SaveDataSet(d);
                LoadData();
            }
        }

        /// <summary>
        /// KeyPreview is on for this form, so keys reach this handler before the focused control;
        /// each one is passed on to CF.HandleKeyDown together with the form.
        /// </summary>
        private void frmPersons_KeyDown(object sender, KeyEventArgs e)
        {
            CF.HandleKeyDown(this, sender, e);
        }
        /// <summary>
        /// Imports a comma-separated file through DosToWin into a 4-column table (ID, FirstName,
        /// LastName, Father) and then runs the same check, save and reload as the Excel import. The
        /// first record is treated as a header by CheckDataSet and removed.
        /// </summary>
        private void SelectRpgFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "All Files|*.*";

            if (f.ShowDialog() == DialogResult.OK)
            {
                DataSet ds = null;
                frmProgress fP = null;
                try
                {
                    DosToWin dtw = new DosToWin();
                    // The record count is read first so that the progress form can be sized before
                    // the records are read.
                    int cnt = dtw.getRecordsCount(f.FileName);
                    fP = frmProgress.ShowProgress("بررسي فايل ليست دانش آموان...", cnt);
                    dtw.openFileForRead(f.FileName, ",");
                    string[] ss;
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ID");
                    dt.Columns.Add("FirstName");
                    dt.Columns.Add("LastName");
                    dt.Columns.Add("Father");
                    while (dtw.hasNextRecord())
                    {
                        fP.Increase();
                        ss = dtw.getNextRecord();
                        // Each record's string array fills a row in column order. A record with
                        // more than four fields makes Rows.Add throw and ends in the invalid-file
                        // message, while a record with fewer fields leaves the remaining cells
                        // empty and fails validation later.
                        dt.Rows.Add(ss);
                    }
                    ds = new DataSet();
                    ds.Tables.Add(dt);
                    fP.Close();
                }
                catch
                {
                    // The progress form is also closed on failure, so that it does not stay open
                    // over this form.
                    if (fP != null) fP.Close();
                    frmShowShortMessage.ShowMessage(ShortMessageFormSize.SMALL, btnExcel, "فايل انتخاب شده نامعتبر است", true);
                    return;
                }
                if (!CheckDataSet(ds)) return;
                SaveDataSet(ds);
                LoadData();
            }
        }
        /// <summary>
        /// Brings back inactive students from earlier periods. After a selection dialog and an
        /// options dialog, each chosen student is marked active. Unless both "none" options are
        /// checked, the method then looks up each student's enrollment in the previous fiscal year
        /// and inserts a current-year StudentFiscalYears row according to the chosen options.
        /// Nothing is inserted when no previous year is found.
        /// </summary>
        private void mnuSelectFromInActiveStudents_Click(object sender, EventArgs e)
        {
            string Condition = "(Student.IsActive=0)";
            frmSelectStudents f = new frmSelectStudents(Condition);
            f.ShowDialog();
            if (f.winState == vars.NEXT_STATE)
            {
                frmAddOtherYearStudentOption f1 = new frmAddOtherYearStudentOption();
                f1.ShowDialog();
                if (f1.winState == vars.NEXT_STATE)
                {
                    DBAccess db = commonFunction.getDB("Student");
                    db.KeepConnection = true;
                    // Reactivation alone does not enroll a student; without a current-year row the
                    // student would still show empty level and field columns.
                    foreach (StudentClass sc in f.GetSelectedStudents())
                    {
                        db.ResetFieldCount();
                        db.AddBoolean("IsActive", true);
                        db.SetCondition("ID=" + sc.ID);
                        db.Update();
                    }
                    // The enrollment step is skipped only when both the level option and the field
                    // option are set to none.
                    if (!f1.rdoLevelNone.Checked || !f1.rdoFieldNone.Checked)
                    {
                        SchoolBases schoolBase = CF.GetSchoolBase();
                        long LastYearId = CF.GetPreFiscalYearId((int)STVariables.FiscalYearId);
                        if (LastYearId > 0)
                        {
                            foreach (StudentClass sc in f.GetSelectedStudents())
                            {
                                // The student record read for the previous year decides the
                                // branch: a positive LevelId goes to the level rules, otherwise a
                                // positive FieldId goes to the field rules, and otherwise the
                                // school base decides.
                                StudentClass sc1 = CF.GetStudent(db, sc.ID, LastYearId);
                                db.ResetFieldCount();
                                db.RemoveCondition();
                                db.SetTableName("StudentFiscalYears");
                                // Level rules: NotChange copies the level and degree, Change keeps
                                // the level and raises the degree by one (degree 4 becomes 5), and
                                // New takes the level and degree from the options dialog.
                                if (sc1.LevelId > 0)
                                {
                                    if (!f1.rdoLevelNone.Checked)
                                    {
                                        db.AddLong("StudentId", sc1.ID);
                                        db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                        if (f1.rdoLevelNotChange.Checked)
                                        {
                                            db.AddLong("LevelId", sc1.LevelId);
                                            db.AddLong("Degree", sc1.Degree);
                                        }
                                        else if (f1.rdoLevelChange.Checked)
                                        {
                                            db.AddLong("LevelId", sc1.LevelId);
                                            db.AddLong("Degree", sc1.Degree+1);
                                        }
                                        else if (f1.rdoLevelNew.Checked)
                                        {
                                            db.AddLong("LevelId", f1.Levels.SelectedItem.ID);
                                            db.AddLong("Degree", f1.Degree.Value);
                                        }
                                        db.Insert();
                                    }
                                }
                                else if (sc1.FieldId > 0)
                                {
                                    if (!f1.rdoFieldNone.Checked)
                                    {
                                        db.AddLong("StudentId", sc1.ID);
                                        db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                        if (f1.rdoFieldNotChange.Checked)
                                        {
                                            db.AddLong("FieldId", sc1.FieldId);
                                            db.AddBoolean("IsInTerm1", sc1.IsInTerm1);
                                            db.AddBoolean("IsInTerm2", sc1.IsInTerm2);
                                            db.AddBoolean("IsInTerm3", sc1.IsInTerm3);
                                        }
                                        else if (f1.rdoFieldOnlyTerm.Checked)
                                        {
                                            db.AddLong("FieldId", sc1.FieldId);
                                            db.AddBoolean("IsInTerm1", f1.IsInTerm1.Checked);
                                            db.AddBoolean("IsInTerm2", f1.IsInTerm2.Checked);
                                            db.AddBoolean("IsInTerm3", f1.IsInTerm3.Checked);
                                        }
                                        else if (f1.rdoFieldNew.Checked)
                                        {
                                            db.AddLong("FieldId", f1.Fields.SelectedItem.ID);
                                            db.AddBoolean("IsInTerm1", f1.IsInTerm1_2.Checked);
                                            db.AddBoolean("IsInTerm2", f1.IsInTerm2_2.Checked);
                                            db.AddBoolean("IsInTerm3", f1.IsInTerm3_2.Checked);
                                        }
                                        db.Insert();
                                    }
                                }
                                else 
                                {
                                    // A student with no previous enrollment is placed by the
                                    // school base. Both uses whichever New option is checked, with
                                    // the level option tested first. Field always inserts the
                                    // field chosen in the dialog, whatever field option is
                                    // checked. LevelAndDegree inserts only with the level New
                                    // option. Any other school base inserts nothing.
                                    if (schoolBase == SchoolBases.Both)
                                    {
                                            if (f1.rdoLevelNew.Checked)
                                            {
                                                db.AddLong("StudentId", sc1.ID);
                                                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                                db.AddLong("LevelId", f1.Levels.SelectedItem.ID);
                                                db.AddLong("Degree", f1.Degree.Value);
                                                db.Insert();
                                            }
                                            else if (f1.rdoFieldNew.Checked)
                                            {
                                                db.AddLong("StudentId", sc1.ID);
                                                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                                db.AddLong("FieldId", f1.Fields.SelectedItem.ID);
                                                db.AddBoolean("IsInTerm1", f1.IsInTerm1_2.Checked);
                                                db.AddBoolean("IsInTerm2", f1.IsInTerm2_2.Checked);
                                                db.AddBoolean("IsInTerm3", f1.IsInTerm3_2.Checked);
                                                db.Insert();
                                            }
                                    }
                                    else if (schoolBase == SchoolBases.Field)
                                    {
                                        db.AddLong("StudentId", sc1.ID);
                                        db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                        db.AddLong("FieldId", f1.Fields.SelectedItem.ID);
                                        db.AddBoolean("IsInTerm1", f1.IsInTerm1_2.Checked);
                                        db.AddBoolean("IsInTerm2", f1.IsInTerm2_2.Checked);
                                        db.AddBoolean("IsInTerm3", f1.IsInTerm3_2.Checked);
                                        db.Insert();
                                    }
                                    else if (schoolBase == SchoolBases.LevelAndDegree)
                                    {
                                        if (f1.rdoLevelNew.Checked)
                                        {
                                            db.AddLong("StudentId", sc1.ID);
                                            db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                                            db.AddLong("LevelId", f1.Levels.SelectedItem.ID);
                                            db.AddLong("Degree", f1.Degree.Value);
                                            db.Insert();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reloads even when no enrollment rows were inserted, so that the reactivated
                    // students appear in the list.
                    db.Clear();
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Makes sure a print option file exists for this form and grid before printing or opening
        /// the print settings. Only when the file is missing does it write defaults: a page title,
        /// empty footers and report title, and one list entry per eligible column. An existing file
        /// is never overwritten.
        /// </summary>
        private void CheckPrintSetting() //برای کنترل اینکه حتما یک باری توی گزینه های چاپ رفته باشه
        {
            PrintedOption po = null;
            string fileName = PrintManagment.GetPrintOptionFileName(this, null, dgv2);
            if (!System.IO.File.Exists(fileName))
            {
                po = new PrintedOption();
                po.pageFooter = "";
                po.pageTitle = "ليست دانش آموزان";
                po.reportFooter = "";
                po.reprotTitle = "";

                List<PrintedListOption> plo1 = new List<PrintedListOption>();
                PrintedListOption plo;
                foreach (GridEXColumn gec in dgv2.RootTable.Columns)
                {
                    // Only visible columns that are not image columns and are not marked to be
                    // ignored in printing become list entries; each entry keeps the column's
                    // width, caption, key and index.
                    if (gec.ColumnType != ColumnType.ImageFail && gec.PrintMode != ColumnPrintMode.IgnorMe && gec.Visible)
                    {
                        plo = new PrintedListOption();

                        plo.width = gec.Width;
                        plo.title = gec.Caption;
                        plo.colName = gec.Key;
                        plo.colIndex = gec.Index;
                        plo1.Add(plo);
                    }
                }
                po.listOptions = plo1.ToArray();
                PrintManagment.SavePrintedOptions(fileName, po);
            }
        }
        /// <summary>
        /// Writes the defaults first so that the settings dialog always opens on an existing option
        /// file.
        /// </summary>
        private void btnPrintSetting_Click(object sender, EventArgs e)
        {
            CheckPrintSetting();
            frmGetPrintOption f = new frmGetPrintOption(this, dgv2);
            f.ShowDialog();
        }

        /// <summary>
        /// Prints the grid using the saved print options. Because CheckPrintSetting runs first, the
        /// options file normally exists; po stays null only when it does not, and the last argument
        /// tells the printer that case. The print is then logged as an event.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            CheckPrintSetting();
            PrintedOption po = null ;

            if(System.IO.File.Exists(PrintManagment.GetPrintOptionFileName(this, null, dgv2)))
                po = PrintManagment.GetPrintedOptions(PrintManagment.GetPrintOptionFileName(this, null, dgv2));
            PrintDataGridEX p = new PrintDataGridEX();
            p.print(dgv2, this, po, po == null);
            EventsLogManager.SaveEvent(new EventsLogClass("ليست دانش آموزان ", "چاپ ليست دانش آموزان", 0, 0, EventLogOperation.InsertData));
        }

        /// <summary>
        /// Exports the grid's current rows to an .xls file chosen by the user, with the form's Name
        /// as the suggested file name, and then asks Explorer to open the written file.
        /// </summary>
        private void btnExcelExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog f = new SaveFileDialog();
            f.Filter = "*.xls|*.xls";
            f.FileName = this.Name;
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any failure while creating or exporting the file shows the same single error
                    // message.
                    GridEXExporter ex = new GridEXExporter();
                    ex.GridEX = dgv2;
                    // FileMode.Create replaces an existing file of the same name.
                    System.IO.FileStream fs = new System.IO.FileStream(f.FileName, FileMode.Create);
                    ex.Export(fs);
                    fs.Close();
                }
                catch
                {
                    FarsiMSGBox.Show("خطا در ايجاد فايل اکسل");
                    return;
                }
                // the file is written; showing it needs Windows Explorer, which may be missing
                try
                {
                    Process.Start("explorer.exe", f.FileName);
                }
                catch { }
            }
        }

        /// <summary>
        /// Enables the level controls only while rdoLevel is checked and the field and term
        /// controls only while rdoField is checked. Only Enabled changes here; visibility is left
        /// to the designer settings.
        /// </summary>
        void SetControlsEnabled()
        {
            lblDegree.Enabled = rdoLevel.Checked;
            Levels.Enabled = rdoLevel.Checked;
            Degree.Enabled = rdoLevel.Checked;

            lblTerms.Enabled = rdoField.Checked;
            Fields.Enabled = rdoField.Checked;
            IsInTerm1.Enabled = rdoField.Checked;
            IsInTerm2.Enabled = rdoField.Checked;
            IsInTerm3.Enabled = rdoField.Checked;
        }
        /// <summary>
        /// Both radio buttons call the same method, and checking one unchecks the other, so after
        /// either event the enabled state matches the current selection.
        /// </summary>
        private void rdoLevel_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }

        private void rdoField_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabled();
        }
    }
}
