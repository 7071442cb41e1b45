/*
 * Static helpers for calendar lookups keyed to the current fiscal year, screen positions near
 * controls and grid cells, GridEX row handling, Enter-key navigation, text box number formatting
 * and SearchFormItems presets for lookup forms. The data helpers read and write per-student
 * Shahrie, rebate and payment records through a common.DBAccess object, building SQL strings that
 * mostly take the year from STVariables.FiscalYearId. Most methods that receive a db first drop
 * its condition and ordering, because the same object is passed from call to call. Methods that
 * make their own db call Clear on it when done. The Restore methods recompute stored per-student
 * amounts in bulk, and GetStudentBill and GetEmployeeBill turn stored amounts into running ledger
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace StudentTeacherManagment
{
    public partial class CF
    {
        /// <summary>
        /// Shared by every call to repairTextBoxToCurency, for all text boxes at once. It is false
        /// only while that method rewrites a box, so a nested call made while it sets Text returns
        /// straight away instead of formatting again.
        /// </summary>
        private static bool checkCurency = true;
        /// <summary>
        /// Maps month numbers 1 to 12 to Persian month names in order. Any other value, including 0
        /// and 13, falls through the switch and returns an empty string rather than throwing.
        /// </summary>
        public static string GetMonthName(int month)
        {
            switch (month)
            {
                case 1:
                    return "فروردين";
                case 2:
                    return "ارديبهشت";
                case 3:
                    return "خرداد";
                case 4:
                    return "تير";
                case 5:
                    return "مرداد";
                case 6:
                    return "شهريور";
                case 7:
                    return "مهر";
                case 8:
                    return "آبان";
                case 9:
                    return "آذر";
                case 10:
                    return "دي";
                case 11:
                    return "بهمن";
                case 12:
                    return "اسفند";
            }
            return "";
        }

        /// <summary>
        /// Builds the first day of a month as a yyyyMMdd number inside the current fiscal year. The
        /// year comes from the fiscal year's start date, and months numbered below the start month
        /// fall in the following year. With a year starting in month 7 of Y, month 7 gives Y
        /// followed by 0701, while month 2 gives Y+1 followed by 0201. A month outside 1 to 12
        /// leaves tempDate empty, so only the four year digits come back.
        /// </summary>
        public static long GetMonthStartDate(int month)
        {
            string tempDate = "";
            switch (month)
            {
                case 1: tempDate = "0101"; break;
                case 2: tempDate = "0201"; break;
                case 3: tempDate = "0301"; break;
                case 4: tempDate = "0401"; break;
                case 5: tempDate = "0501"; break;
                case 6: tempDate = "0601"; break;
                case 7: tempDate = "0701"; break;
                case 8: tempDate = "0801"; break;
                case 9: tempDate = "0901"; break;
                case 10: tempDate = "1001"; break;
                case 11: tempDate = "1101"; break;
                case 12: tempDate = "1201"; break;
            }
            // Each call queries the FiscalYear table through GetFiscalYearStartDate, so calling
            // this in a loop costs one database read per month.
            long fisalYearStartDate = GetFiscalYearStartDate(STVariables.FiscalYearId);
            // The start date must print as eight digits. Characters 0 to 3 are read as the year
            // and 4 to 5 as the month, and a shorter number makes Substring throw.
            int Year = Convert.ToInt32(fisalYearStartDate.ToString().Substring(0, 4));
            if (month < Convert.ToInt32(fisalYearStartDate.ToString().Substring(4, 2)))
            {
                Year++;
            }
            return Convert.ToInt64(Year.ToString() + tempDate);
        }

        /// <summary>
        /// Places the year the same way as GetMonthStartDate, but the day is the month's last day:
        /// 31 for months 1 to 6, 30 for 7 to 11 and 29 for 12, matching GetMonthDaysCount. The two
        /// methods give an inclusive range. For a year starting in month 7 of Y, month 3 spans Y+1
        /// 0301 to Y+1 0331.
        /// </summary>
        public static long GetMonthEndDate(int month)
        {
            string tempDate = "";
            switch (month)
            {
                case 1: tempDate = "0131"; break;
                case 2: tempDate = "0231"; break;
                case 3: tempDate = "0331"; break;
                case 4: tempDate = "0431"; break;
                case 5: tempDate = "0531"; break;
                case 6: tempDate = "0631"; break;
                case 7: tempDate = "0730"; break;
                case 8: tempDate = "0830"; break;
                case 9: tempDate = "0930"; break;
                case 10: tempDate = "1030"; break;
                case 11: tempDate = "1130"; break;
                case 12: tempDate = "1229"; break;
            }
            long fisalYearStartDate = GetFiscalYearStartDate(STVariables.FiscalYearId);
            int Year = Convert.ToInt32(fisalYearStartDate.ToString().Substring(0, 4));
            if (month < Convert.ToInt32(fisalYearStartDate.ToString().Substring(4, 2)))
            {
                Year++;
            }
            return Convert.ToInt64(Year.ToString() + tempDate);
        }

        /// <summary>
        /// Any month up to 6, including 0 and negatives, gives 31. Exactly 12 gives 29, and
        /// everything else, including 13, gives 30. The result does not vary by year.
        /// </summary>
        public static int GetMonthDaysCount(int month)
        {
            if (month <= 6)
            {
                return 31;
            }
            else if (month == 12)
            {
                return 29;
            }
            return 30;
        }

        /// <summary>
        /// Left-pads text with fillchar up to length, or cuts it to its first length characters.
        /// For example, "42" with length 5 and '0' gives "00042", while "abcdef" with length 3
        /// gives "abc". A null text throws on text.Length. Length 0 gives an empty string, and a
        /// negative length throws in Substring for non-empty text.
        /// </summary>
        public static string StringFitter(string text, int length, char fillchar)
        {
            string preStr = string.Empty;
            if (text.Length > length)
            {
                text = text.Substring(0, length);
            }
            else if (text.Length < length)
            {
                // Builds the padding one character at a time, so it is length minus text.Length
                // characters long and is placed before the text.
                for (int i = text.Length; i < length; i++)
                {
                    preStr += fillchar;
                }
            }

            return preStr + text;
        }

        /// <summary>
        /// Returns the screen point at the control's left edge, just below its bottom edge.
        /// Negative screen coordinates are raised to 1 before the height is added, so a control
        /// partly off the left or top of the screen still gives a point with positive coordinates.
        /// </summary>
        public static Point GetControlPoint(Control ctrl)
        {
            Screen screen = Screen.PrimaryScreen;
            Point point = new Point(0, 0); // it means the contorol's left-top
            // PointToScreen turns the control's client origin into screen coordinates, so the
            // result follows the form's current position on screen.
            point = ctrl.PointToScreen(point); // for converting to Screen point type
            if (point.X < 0)
            {
                point.X = 1;
            }
            if (point.Y < 0)
            {
                point.Y = 1;
            }
            point.Y = point.Y + ctrl.Height;
            return point;
        }

        /// <summary>
        /// Computes a screen point for a cell, counting columns leftwards from the grid's right
        /// edge. X starts at the grid's right side minus the row header, and the width of each
        /// displayed column up to and including col is subtracted, ending at that cell's left edge.
        /// Y starts below the column headers and adds each displayed row up to and including row,
        /// ending at that cell's bottom edge.
        /// </summary>
        public static Point GetCellPoint(DataGridView dgv, int row, int col)
        {
            Screen screen = Screen.PrimaryScreen;
            Point point;
            point = new Point(0, 0);
            point = dgv.PointToScreen(point);
            // Worked example: grid origin X 100, width 500, a visible row header of 40, and
            // columns 0 and 1 of widths 100 and 80 with col 1. Then x = 100 + 500 - 40 = 560, and
            // 560 - 100 - 80 = 380.
            int x = point.X + dgv.Width - dgv.RowHeadersWidth;
            // When the row header is hidden its width is added back, so counting starts from the
            // full right edge.
            if (!dgv.RowHeadersVisible)
            {
                x = x + dgv.RowHeadersWidth;
            }
            // Columns[i] is indexed up to col, so col must be below the column count or this
            // throws. Hidden and scrolled-out columns are skipped because Displayed is false for
            // them.
            for (int i = 0; i <= col; i++)
                if (dgv.Columns[i].Displayed)
                {
                    x -= dgv.Columns[i].Width;
                }
            point.X = x;
            if (point.X < 0)
            {
                point.X = 1;
            }
            // The header height is added and then taken back when headers are hidden, so in that
            // case y starts at the grid's top.
            int y = point.Y + dgv.ColumnHeadersHeight;
            if (!dgv.ColumnHeadersVisible)
            {
                y = y - dgv.ColumnHeadersHeight;
            }
            // Rows follow the same rule. row must be below the row count, and only rows shown on
            // screen add their height, so the result follows the current scroll position.
            for (int i = 0; i <= row; i++)
            {
                if (dgv.Rows[i].Displayed)
                {
                    y += dgv.Rows[i].Height;
                }
            }
            point.Y = y;
            if (point.Y < 0)
            {
                point.Y = 1;
            }
            return point;
        }

        /// <summary>
        /// Copies each cell Value of the GridEX row into an array in cell order; DeleteRow passes
        /// these arrays back to AddItem.
        /// </summary>
        public static object[] GetGrixEXRowValues(Janus.Windows.GridEX.GridEXRow gr)
        {
            object[] values = new object[gr.Cells.Count];
            for (int i = 0; i < gr.Cells.Count; i++)
            {
                values[i] = gr.Cells[i].Value;
            }
            return values;
        }

        /// <summary>
        /// Removes the row at ind by rebuilding the grid. Every other row's cell values are saved,
        /// the grid is cleared, and the rows are added back in their original order, so only cell
        /// values carry over. Afterwards the current row is set to the same index, or to the new
        /// last row when the last row was removed.
        /// </summary>
        public static void DeleteRow(Janus.Windows.GridEX.GridEX dgv, int ind)
        {
            List<object[]> values = new List<object[]>();
            foreach (Janus.Windows.GridEX.GridEXRow gr in dgv.GetRows())
            {
                // An ind that matches no row removes nothing, but the grid is still cleared and
                // refilled.
                if (gr.RowIndex != ind)
                {
                    values.Add(GetGrixEXRowValues(gr));
                }
            }

            dgv.ClearItems();
            foreach (object[] tempValue in values)
            {
                dgv.AddItem(tempValue);
            }

            // Example: with five rows, removing ind 4 leaves RowCount 4, which equals ind, so the
            // position moves to row 3. Removing ind 1 instead leaves the position on index 1,
            // which now holds the former row 2.
            if (dgv.RowCount > 0)
            {
                if (dgv.RowCount == ind)
                {
                    ind -= 1;
                }
                // Any exception from MoveTo is swallowed, so a failed move leaves the grid on
                // whatever row the refill left current.
                try
                {
                    dgv.MoveTo(ind);
                }
                catch { }
            }
        }

        /// <summary>
        /// Routes a form's KeyDown. F1 opens help for frm, and Shift+Enter sends Shift+Tab to step
        /// back. Enter without Shift sends Tab to step forward, unless the sender is a Button.
        /// Other keys do nothing here.
        /// </summary>
        public static void HandleKeyDown(Form frm, object sender, KeyEventArgs e)
        {
            // The key name is compared as text, so F1 matches whatever modifiers are held and is
            // checked before Shift.
            string key = e.KeyCode.ToString().ToUpper();
            if (key.Equals("F1"))
            {
                ShowHelp(frm, sender);
            }
            else if (e.Shift)
            {
                // KeyValue 13 is Enter. Other keys pressed with Shift pass through untouched.
                if (e.KeyValue == 13)
                {
                    SendKeys.Send("+{Tab}");
                }
            }
            else
            {
                if (e.KeyValue == 13)
                {
                    try
                    {
                        // The cast works as a type test. With a Button sender it succeeds and no
                        // Tab is sent, so the button keeps its Enter. Any other control type
                        // throws InvalidCastException, which the catch turns into a Tab. A null
                        // sender casts without error, so it sends nothing.
                        Button b = (Button)sender;
                    }
                    catch
                    {
                        SendKeys.Send("{Tab}");
                    }
                }


            }
        }

        /// <summary>
        /// Opens common.frmHelp without blocking, keyed by the form's Name. If creating or showing
        /// it throws, a Persian message box is shown instead and no exception escapes.
        /// </summary>
        public static void ShowHelp(Form frm, object sender)
        {
            try
            {
                common.frmHelp help = new common.frmHelp(frm.Name);
                help.Show();
            }
            catch
            {
                common.FarsiMSGBox.Show("فايل هاي راهنما نصب نشده اند");
            }
        }

        /// <summary>
        /// Moves the GridEX cursor only when index lies between 0 and RowCount - 1. Out-of-range
        /// indexes and any exception from MoveTo are silently ignored.
        /// </summary>
        public static void MoveToRow(Janus.Windows.GridEX.GridEX dgv, int index)
        {
            if (index < 0)
            {
                return;
            }
            if (index >= dgv.RowCount)
            {
                return;
            }
            try
            {
                dgv.MoveTo(index);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reformats a text box through the common.commonFunction helpers while keeping the caret
        /// the same distance from the end of the text. The caret moves by the change in length: a
        /// caret at 4 in a 4-character text that becomes 5 characters moves to 5. If the shifted
        /// position would be negative, the box keeps whatever caret position setting Text left it
        /// with.
        /// </summary>
        public static void repairTextBoxToCurency(TextBox textbox)
        {
            if (!checkCurency)
            {
                return;
            }
            // The flag is cleared before Text is set, so a call that re-enters from a text-change
            // handler returns early. It is set again only after the caret is placed.
            checkCurency = false;
            int selectionStart = textbox.SelectionStart;
            int length = textbox.Text.Length;
            string Number = common.commonFunction.removeNonNumericChar(textbox.Text);
            textbox.Text = common.commonFunction.changeToCurencyText(Number);
            selectionStart = selectionStart + textbox.Text.Length - length;
            if (selectionStart >= 0)
            {
                textbox.SelectionStart = selectionStart;
            }

            checkCurency = true;
        }

        /// <summary>
        /// Multiplies in decimal and cuts the fraction through GetLongValue(decimal). For example,
        /// 1234567 with 0.1 gives 123456.7, which comes back as 123456. Casting the double to
        /// decimal throws OverflowException for NaN or for values outside decimal's range.
        /// </summary>
        public static decimal GetLongValue(decimal val1, double val2)
        {
            decimal val = (decimal)val1 * (decimal)val2;
            return GetLongValue(val);
        }

        /// <summary>
        /// Drops the fraction by cutting the number's text at the first '.', so 1234.56 gives 1234
        /// and -7.9 gives -7: it truncates toward zero and does not round. The result is a
        /// whole-valued decimal, not a long.
        /// </summary>
        public static decimal GetLongValue(decimal val)
        {
            string val1 = val.ToString();
            if (val1.IndexOf(".") >= 0)
            {
                val1 = val1.Substring(0, val1.IndexOf("."));
            }
            if (val1.Equals(""))
            {
                val1 = "0";
            }
            return Convert.ToDecimal(val1);
        }

        /// <summary>
        /// فرم جستجوی گروه های دانش آموزان
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetStudentGroupsSearchSetting()
        {
            // Each Get...SearchSetting method fills a new common.SearchFormItems the same way.
            // table and PKField name the table and its key, and CodeField and titleField choose
            // the code and title columns; titleField2 holds a second title column or is empty. The
            // dgv and lbl fields hold Persian text, isCodeNumeric is true and SelectedId starts at
            // -1. baseCondition is a SQL fragment that limits the rows, or empty for none; here
            // every StudentGroups row is offered.
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            searchItem.baseCondition = "";
            searchItem.dgvCode = "کد گروه";
            searchItem.dgvTitle = "نام گروه";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد گروه";
            searchItem.lblTitle = "نام گروه";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "StudentGroups";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی دانش آموزان
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetActiveStudentSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // The fragment is qualified with the table name Student, so only rows whose IsActive
            // is 1 are offered. First and last names are given as two title fields.
            searchItem.baseCondition = "(Student.IsActive=1)";
            searchItem.dgvCode = "شماره دانش آموزي";
            searchItem.dgvTitle = "نام و نام خانوادگي";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "شماره دانش آموزي";
            searchItem.lblTitle = "نام و نام خانوادگي";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Student";
            searchItem.titleField = "FirstName";
            searchItem.titleField2 = "LastName";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی کارکنان
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetActiveEmployeeSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // Same setup as the student preset, limited to Employees rows whose IsActive is 1.
            searchItem.baseCondition = "(Employees.IsActive=1)";
            searchItem.dgvCode = "کد پرسنلي";
            searchItem.dgvTitle = "نام و نام خانوادگي";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد پرسنلي";
            searchItem.lblTitle = "نام و نام خانوادگي";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Employees";
            searchItem.titleField = "FirstName";
            searchItem.titleField2 = "LastName";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوي حسابهاي معين درآمد
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetDaramadAccountSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // The two conditions are joined without a space, as (IsRevenue=1)AND(ID NOT IN(...)),
            // and the parentheses keep it valid SQL. The subquery drops any account that appears
            // as some account's ParentID, so only accounts with no child accounts can be picked.
            searchItem.baseCondition = "(IsRevenue=1)"
                + "AND(ID NOT IN(SELECT ParentID FROM Account))";
            searchItem.dgvCode = "کد حساب";
            searchItem.dgvTitle = "نام حساب";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد حساب";
            searchItem.lblTitle = "نام حساب";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Account";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوي حسابهاي معين هزينه
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetCostAccountSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // Same leaf-only filter as the revenue preset, but for accounts whose IsCost is 1.
            searchItem.baseCondition = "(IsCost=1)"
                + "AND(ID NOT IN(SELECT ParentID FROM Account))";
            searchItem.dgvCode = "کد حساب";
            searchItem.dgvTitle = "نام حساب";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد حساب";
            searchItem.lblTitle = "نام حساب";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Account";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوي حسابهاي بانکي
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetBankAccountSearchSetting(bool ShowAll)
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            if (ShowAll)
            {
                // Keeps accounts whose ID appears as BankAccount.AccountId and that have no child
                // accounts.
                searchItem.baseCondition = "(ID IN (SELECT AccountId FROM BankAccount))"
                    + "AND(ID NOT IN(SELECT ParentID FROM Account))";
            }
            else
            {
                searchItem.baseCondition = "(ID IN (SELECT AccountId FROM BankAccount))"
                    + "AND(ID NOT IN(SELECT ParentID FROM Account))";
            }
            searchItem.dgvCode = "کد حساب";
            searchItem.dgvTitle = "نام حساب";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد حساب";
            searchItem.lblTitle = "نام حساب";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Account";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوي حسابهاي معين هزينه و حسابهاي صندوق و بانک
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetKosooratAccountSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // An account qualifies if its AccountType is 0 or its IsCost is 1, provided it is not
            // linked from BankAccount and has no children. The outer parentheses stop the OR from
            // binding with the later ANDs.
            searchItem.baseCondition = "((AccountType=0)OR(IsCost=1))"
                + "AND(ID NOT IN (SELECT AccountId FROM BankAccount))"
                + "AND(ID NOT IN(SELECT ParentID FROM Account))";
            searchItem.dgvCode = "کد حساب";
            searchItem.dgvTitle = "نام حساب";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد حساب";
            searchItem.lblTitle = "نام حساب";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Account";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";


            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی مقاطع تحصیلی
        /// </summary>
        public static common.SearchFormItems GetLevelsSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            searchItem.baseCondition = "";
            searchItem.dgvCode = "کد مقطع";
            searchItem.dgvTitle = "نام مقطع";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد مقطع";
            searchItem.lblTitle = "نام مقطع";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            // Level and Name are wrapped in square brackets so the SQL reads them as quoted
            // identifiers and not as keywords.
            searchItem.table = "[Level]";
            searchItem.titleField = "[Name]";
            searchItem.titleField2 = "";
            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی رشته های تحصیلی
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetStudentFieldsSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            searchItem.baseCondition = "";
            searchItem.dgvCode = "کد رشته";
            searchItem.dgvTitle = "نام رشته";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد رشته";
            searchItem.lblTitle = "نام رشته";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "StudentFields";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی شهریه های دیگر
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetOtherShahrieSearchSetting(long FiscalYearId)
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // A positive FiscalYearId turns on a filter to OtherShahrie rows linked in
            // OtherShahrieFiscalYear to the year held in STVariables.FiscalYearId. Zero or less
            // lists every OtherShahrie row.
            if (FiscalYearId > 0)
            {
                searchItem.baseCondition = "(ID IN (SELECT OtherShahrieId FROM OtherShahrieFiscalYear"
                    + " WHERE FiscalYearId=" + STVariables.FiscalYearId + "))";
            }
            else
            {
                searchItem.baseCondition = "";
            }
            searchItem.dgvCode = "کد شهريه";
            searchItem.dgvTitle = "عنوان شهريه";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد شهريه";
            searchItem.lblTitle = "عنوان شهريه";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "OtherShahrie";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }

        /// <summary>
        /// فرم جستجوي تخفيف ها
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetRebateSearchSetting(long FiscalYearId)
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // Same pattern for Rebates, linked through RebateFiscalYear: a positive argument
            // filters to the STVariables.FiscalYearId year, and zero or less lists all.
            if (FiscalYearId > 0)
            {
                searchItem.baseCondition = "(ID IN (SELECT RebateId FROM RebateFiscalYear"
                    + " WHERE FiscalYearId=" + STVariables.FiscalYearId + "))";
            }
            else
            {
                searchItem.baseCondition = "";
            }
            searchItem.dgvCode = "کد تخفيف";
            searchItem.dgvTitle = "نوع تخفيف";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد تخفيف";
            searchItem.lblTitle = "نوع تخفيف";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Rebates";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی حقوق و مزايا متفرقه
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetOtherPaymentSearchSetting()
        {
            // Lists every OtherPayment row with no base condition; the key and the code column are
            // both ID.
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            searchItem.baseCondition = "";
            searchItem.dgvCode = "کد پرداختني";
            searchItem.dgvTitle = "عنوان پرداختني";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد پرداختني";
            searchItem.lblTitle = "عنوان پرداختني";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "OtherPayment";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی کسور متفرقه
        /// </summary>
        /// <returns></returns>
        public static common.SearchFormItems GetOtherReduceSearchSetting()
        {
            // Lists every OtherReduce row with no base condition, set up like the OtherPayment
            // preset.
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            searchItem.baseCondition = "";
            searchItem.dgvCode = "کد کسر";
            searchItem.dgvTitle = "عنوان کسر";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد کسر";
            searchItem.lblTitle = "عنوان کسر";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "OtherReduce";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }

        /// <summary>
        /// فرم جستجوی حسابهای معین با سطح پایین تر که مربوط به حسابهای بستانکار هستند
        /// </summary>
        public static common.SearchFormItems GetBestankaranWithoutChildAccountSearchSetting()
        {
            common.SearchFormItems searchItem = new common.SearchFormItems();
            searchItem.CodeField = "ID";
            // The parts are joined with AND and no spaces. An account must have AccountType 1,
            // AccountBase 1, IsPermanent 1, IsCost 0 and IsRevenue 0, and must not be linked from
            // BankAccount. No leaf-only subquery is added here, so accounts with children can
            // appear.
            searchItem.baseCondition = "(AccountType=1)AND"
                + "(ID NOT IN (SELECT AccountId FROM BankAccount))AND"
                + "(AccountBase=1)AND"
                + "(IsPermanent=1)AND"
                + "(IsCost=0)AND"
                + "(IsRevenue=0)";
            searchItem.dgvCode = "کد حساب";
            searchItem.dgvTitle = "نام حساب";
            searchItem.isCodeNumeric = true;
            searchItem.lblCode = "کد حساب";
            searchItem.lblTitle = "نام حساب";
            searchItem.PKField = "ID";
            searchItem.SelectedId = -1;
            searchItem.table = "Account";
            searchItem.titleField = "Title";
            searchItem.titleField2 = "";

            return searchItem;
        }
        /// <summary>
        /// اطلاعات یک دانش آموز در سال مالی جاری
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static StudentClass GetStudent(long ID)
        {
            // Creates a helper with getDB, loads the student for STVariables.FiscalYearId, then
            // calls Clear on the helper. Returns null when no student row matches.
            common.DBAccess db = common.commonFunction.getDB();
            StudentClass stu = GetStudent(db, ID, STVariables.FiscalYearId);
            db.Clear();
            return stu;
        }
        /// <summary>
        /// اطلاعات یک دانش آموز در سال مالی مورد نظر
        /// </summary>
        /// <param name="db"></param>
        /// <param name="ID"></param>
        /// <param name="FiscalYearId"></param>
        /// <returns></returns>
        public static StudentClass GetStudent(common.DBAccess db, long ID, long FiscalYearId)
        {
            // The db object is passed in from other code, so any condition and ordering it still
            // holds are dropped before this query is set.
            db.RemoveCondition();
            db.RemoveOrderBy();
            // The RIGHT JOIN keeps the Student row even when it has no StudentFiscalYears rows; in
            // that case the year columns come back empty. A student with rows in several years
            // gives one row per year.
            string strSql = "SELECT * FROM StudentFiscalYears"
                + " RIGHT JOIN Student"
                + " ON StudentFiscalYears.StudentId = Student.ID ";
            string strCondition = "ID=" + ID;
            db.SetCondition(strCondition);
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(dtSet))
            {
                return null;
            }
            // Name, account ids and IsActive are taken from the first joined row. IsActive is true
            // only when its text is exactly "1".
            DataRow temprow = dtSet.Tables[0].Rows[0];

            StudentClass stu = new StudentClass();
            stu.CreditorAccountId = Convert.ToInt64(temprow["CreditorAccountId"].ToString());
            stu.DebtorAccountId = Convert.ToInt64(temprow["DebtorAccountId"].ToString());
            stu.FirstName = temprow["FirstName"].ToString();
            stu.LastName = temprow["LastName"].ToString();
            stu.Father = temprow["Father"].ToString();
            stu.ID = Convert.ToInt64(temprow["ID"].ToString());
            stu.IsActive = temprow["IsActive"].ToString().Equals("1");

            // Per-year fields are copied only from the row whose FiscalYearId equals the requested
            // year. When no row matches, LevelId, Degree, FieldId and the term flags keep
            // StudentClass's defaults. An empty FiscalYearId, as for a student with no year rows,
            // becomes -1 and so matches only a requested year of -1.
            foreach (DataRow temprows in dtSet.Tables[0].Rows)
            {
                long finid = -1;
                if (temprows["FiscalYearId"] != null && !temprows["FiscalYearId"].ToString().Equals(""))
                {
                    finid = Convert.ToInt64(temprows["FiscalYearId"].ToString());
                }
                if (finid == FiscalYearId)
                {
                    if (temprows["LevelId"] != null && !temprows["LevelId"].ToString().Equals(""))
                    {
                        stu.LevelId = Convert.ToInt64(temprows["LevelId"].ToString());
                    }
                    if (temprows["Degree"] != null && !temprows["Degree"].ToString().Equals(""))
                    {
                        stu.Degree = Convert.ToInt32(temprows["Degree"].ToString());
                    }
                    if (temprows["FieldId"] != null && !temprows["FieldId"].ToString().Equals(""))
                    {
                        stu.FieldId = Convert.ToInt64(temprows["FieldId"].ToString());
                    }
                    // DBNull is not null in C#, so these checks pass for any existing column. A
                    // DBNull value prints as an empty string, which makes the flag false.
                    if (temprows["IsInTerm1"] != null)
                    {
                        stu.IsInTerm1 = temprows["IsInTerm1"].ToString().Equals("1");
                    }
                    if (temprows["IsInTerm2"] != null)
                    {
                        stu.IsInTerm2 = temprows["IsInTerm2"].ToString().Equals("1");
                    }
                    if (temprows["IsInTerm3"] != null)
                    {
                        stu.IsInTerm3 = temprows["IsInTerm3"].ToString().Equals("1");
                    }

                }
            }
            return stu;
        }

        /// <summary>
        /// شهریه های شامل آموزشی آموزشگاه
        /// و بقیه شهریه های یک دانش آموز
        /// را به همراه تملیمی پرداختی از جداول مربوطه را برمی گرداند
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static StudentShahrieClass GetStudentShahrie(long ID)
        {
            // Uses its own helper for STVariables.FiscalYearId and calls Clear on it afterwards.
            // The result is never null.
            common.DBAccess db = common.commonFunction.getDB();
            StudentShahrieClass stu = GetStudentShahrie(db, ID, STVariables.FiscalYearId);
            db.Clear();
            return stu;
        }
        /// <summary>
        /// شهریه های شامل آموزشی آموزشگاه
        /// و بقیه شهریه های یک دانش آموز
        /// را به همراه تملیمی پرداختی از جداول مربوطه را برمی گرداند
        /// </summary>
        /// <param name="db"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static StudentShahrieClass GetStudentShahrie(common.DBAccess db, long ID, long FiscalYearId)
        {
            // Builds the StudentShahrieClass from three queries on the same db. The first reads
            // the student's StudentFiscalYears row for the year. The second sums payments not tied
            // to any OtherShahrie item. The third reads each StudentOtherShahrie item, with a sum
            // of what was paid against it. Missing rows or NULL columns leave fields at their
            // defaults, and Others is always a list, empty when there are no items.
            StudentShahrieClass stuShahirrie = new StudentShahrieClass();
            db.RemoveCondition();
            db.RemoveOrderBy();
            //شهریه های اسی دانش آموز
            db.SetTableName("StudentFiscalYears");
            string condition = "(StudentId=" + ID + ")"
                + "AND(FiscalYearId=" + FiscalYearId + ")";
            db.SetCondition(condition);
            // Only the first row is read; one StudentFiscalYears row is expected per student and
            // year.
            DataSet dtSet = db.GetDataSet();
            if (!common.commonFunction.isDataSetEmpty(dtSet))
            {
                DataRow tempRow = dtSet.Tables[0].Rows[0];
                if (tempRow["ShahrieForLevel"] != null && !tempRow["ShahrieForLevel"].ToString().Equals(""))
                {
                    stuShahirrie.ShahrieForLevel = Convert.ToInt64(tempRow["ShahrieForLevel"].ToString());
                }
                if (tempRow["ShahrieForFieldUnits"] != null && !tempRow["ShahrieForFieldUnits"].ToString().Equals(""))
                {
                    stuShahirrie.ShahrieForFieldUnits = Convert.ToInt64(tempRow["ShahrieForFieldUnits"].ToString());
                }
                if (tempRow["ShahrieForTerm1"] != null && !tempRow["ShahrieForTerm1"].ToString().Equals(""))
                {
                    stuShahirrie.ShahrieForTerm1 = Convert.ToInt64(tempRow["ShahrieForTerm1"].ToString());
                }
                if (tempRow["ShahrieForTerm2"] != null && !tempRow["ShahrieForTerm2"].ToString().Equals(""))
                {
                    stuShahirrie.ShahrieForTerm2 = Convert.ToInt64(tempRow["ShahrieForTerm2"].ToString());
                }
                if (tempRow["ShahrieForTerm3"] != null && !tempRow["ShahrieForTerm3"].ToString().Equals(""))
                {
                    stuShahirrie.ShahrieForTerm3 = Convert.ToInt64(tempRow["ShahrieForTerm3"].ToString());
                }
                if (tempRow["HiddenAmount"] != null && !tempRow["HiddenAmount"].ToString().Equals(""))
                {
                    stuShahirrie.HiddenAmount = Convert.ToInt64(tempRow["HiddenAmount"].ToString());
                }
            }
            //شهریه پرداخت شده برای شهریه شامل اموزشی آموزشگاه
            db.SelectSql = "SELECT SUM(Amount) As Paymented FROM StudentShahriePaymented ";

            // Payments with OtherShahrieId of zero or below count toward the main amount; positive
            // ids are summed per item further down.
            condition = "(StudentId=" + ID + ")"
                + "AND(FiscalYearId=" + FiscalYearId + ")"
                + "AND(OtherShahrieId<=0)";
            db.SetCondition(condition);
            dtSet = db.GetDataSet();
            // SUM over no matching rows still returns one row with a NULL total. The empty-string
            // check, not the empty-data-set check, is what leaves Paymented at its default.
            if (!common.commonFunction.isDataSetEmpty(dtSet))
            {
                DataRow tempRow = dtSet.Tables[0].Rows[0];
                if (tempRow["Paymented"] != null && !tempRow["Paymented"].ToString().Equals(""))
                {
                    stuShahirrie.Paymented = Convert.ToInt64(tempRow["Paymented"].ToString());
                }
            }

            //شهریه های دانش آموز
            db.SelectSql = "SELECT StudentOtherShahrie.*,"
                + " OtherShahrie.Title, OtherShahrie.AccountId "
                + " FROM StudentOtherShahrie"
                + " INNER JOIN OtherShahrie"
                + " ON OtherShahrie.ID=StudentOtherShahrie.OtherShahrieId ";
            condition = "(StudentId=" + ID + ")"
                + "AND(FiscalYearId=" + FiscalYearId + ")";
            db.SetCondition(condition);
            dtSet = db.GetDataSet();
            stuShahirrie.Others = new List<StudentOtherShahrieClass>();
            // The per-item sums go into the separate dtSetPaymented, so dtSet, which this loop
            // walks, is not replaced while db is reused inside it.
            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                StudentOtherShahrieClass temp = new StudentOtherShahrieClass();
                // Amount, OtherShahrieId and AccountId are converted without checks, so a NULL in
                // any of them reaches Convert.ToInt64 as an empty string and throws
                // FormatException.
                temp.Amount = Convert.ToInt64(tempRow["Amount"].ToString());
                temp.ID = Convert.ToInt64(tempRow["OtherShahrieId"].ToString());
                temp.AccountId = Convert.ToInt64(tempRow["AccountId"].ToString());
                temp.Title = tempRow["Title"].ToString();

                //پرداخت شده برای شهریه دیگر
                db.SelectSql = "SELECT SUM(Amount) As Paymented FROM StudentShahriePaymented ";
                condition = "(StudentId=" + ID + ")"
                    + "AND(FiscalYearId=" + FiscalYearId + ")"
                    + "AND(OtherShahrieId=" + temp.ID + ")";
                db.SetCondition(condition);
                DataSet dtSetPaymented = db.GetDataSet();
                if (!common.commonFunction.isDataSetEmpty(dtSetPaymented))
                {
                    DataRow tempRow2 = dtSetPaymented.Tables[0].Rows[0];
                    if (tempRow2["Paymented"] != null && !tempRow2["Paymented"].ToString().Equals(""))
                    {
                        temp.Paymented = Convert.ToInt64(tempRow2["Paymented"].ToString());
                    }
                }

                stuShahirrie.Others.Add(temp);
            }

            return stuShahirrie;
        }

        /// <summary>
        /// مقادیر فیلد هزینه - مبالغ پایه و دوزه تحصیلی - تعدادواحد هر یک از رشته های تحصیلی
        /// را بر حسب پایه و دوره تحصیلی و واحد های هر رشته تحصیلی بروزرسانی می کند
        /// Database قبلا در دسترس باشد GetConnectionString مقدار 
        /// </summary>
        /// <param name="stu"></param>
        public static void RepairStudentShahrie(common.DBAccess db, StudentClass stu)
        {
            // Writes the student's StudentFiscalYears row for STVariables.FiscalYearId using one
            // of three paths. A positive LevelId prices by level and Degree. Otherwise a positive
            // FieldId prices by course units and fixed per-term amounts. Otherwise all amount
            // columns are set to NULL. The row is inserted when none exists and updated otherwise,
            // and LevelId wins when both ids are set.
            db.ResetFieldCount();
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SetTableName("StudentFiscalYears");
            string condition = "";
            condition = "(StudentId=" + stu.ID + ")"
                + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
            db.SetCondition(condition);
            // The count is taken once, before any writes, and decides insert or update for
            // whichever path runs.
            bool isInsert = (db.GetCount() == 0);


            if (stu.LevelId > 0)//ثبت نام بر اساس مقطع و پایه
            {
                // محاسبه مبلغ شهریه بر اساس مقطع تحصیلی و دوره و سال 
                db.SetTableName("LevelShahrie");
                // LevelShahrie supplies one Amount per level, Degree and year. With no matching
                // row, the level amount is stored as 0, not NULL.
                condition = "(LevelId=" + stu.LevelId + ")"
                    + "AND(Degree=" + stu.Degree + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                DataSet dtSet = db.GetDataSet();

                // ResetFieldCount and the switch back to StudentFiscalYears come after the
                // LevelShahrie read, so the field list built next starts empty and targets the
                // student row.
                db.ResetFieldCount();
                db.SetTableName("StudentFiscalYears");
                if (common.commonFunction.isDataSetEmpty(dtSet))
                {
                    db.AddLong("ShahrieForLevel", 0);
                }
                else
                {
                    db.AddLong("ShahrieForLevel", Convert.ToInt64(dtSet.Tables[0].Rows[0]["Amount"].ToString()));
                }
                // The field-based columns are set to NULL, so a student moved from field pricing
                // to level pricing loses the old field amounts.
                db.AddNull("ShahrieForFieldUnits");
                db.AddNull("ShahrieForTerm1");
                db.AddNull("ShahrieForTerm2");
                db.AddNull("ShahrieForTerm3");

                // HiddenAmount is overwritten from STVariables.SpecificShahrire in both the level
                // and field paths; the third path leaves it as stored.
                db.AddLong("HiddenAmount", STVariables.SpecificShahrire);


                if (isInsert)
                {
                    // The count condition is removed before Insert, and the key columns are added
                    // after the amounts.
                    db.RemoveCondition();
                    db.AddLong("StudentId", stu.ID);
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    db.Insert();
                }
                else
                {
                    // The condition is rebuilt because the LevelShahrie query replaced the one set
                    // before the count.
                    condition = "(StudentId=" + stu.ID + ")"
                        + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                    db.SetCondition(condition);
                    db.Update();
                }
            }
            else if (stu.FieldId > 0)//ثبت نام بر اساس رشته تحصیلی
            {
                // محاسبه مبالغ شهریه رشته و واحدهای شرکت کرده دانش آموز
                string strSql = @"SELECT StudentCourses.StudentId, StudentCourses.FiscalYearId, "
                    + "Sum((CourceTypePrices.Price*StudentCourses.Term1UnitsCount)) AS Term1Amount,  "
                    + "Sum((CourceTypePrices.Price*StudentCourses.Term2UnitsCount)) AS Term2Amount,  "
                    + "Sum((CourceTypePrices.Price*StudentCourses.Term3UnitsCount)) AS Term3Amount "
                    + "FROM StudentCourses INNER JOIN CourceTypePrices ON " + "   (StudentCourses.CourseTypeId = CourceTypePrices.CourseTypeId)"
                    + "         AND (StudentCourses.FiscalYearId = CourceTypePrices.FiscalYearId) "
                    + "WHERE (StudentCourses.StudentId=" + stu.ID + ")"
                    + " AND (StudentCourses.FiscalYearId=" + STVariables.FiscalYearId + ") "
                    + "GROUP BY StudentCourses.StudentId, StudentCourses.FiscalYearId";
                // محاسبه مبالغ ثابت یک رشته تحصیلی بر اسای واحدهای یک دانش آموز
                db.RemoveCondition();
                // For each term, the query multiplies the student's unit counts by the course
                // type's price for the same year and sums them. For example, a price of 500 with 4
                // term-1 units and 2 term-2 units gives Term1Amount 2000 and Term2Amount 1000.
                // Courses with no price row drop out of the INNER JOIN.
                db.SelectSql = strSql;
                DataSet dtSetUnits = db.GetDataSet();
                // StudentFieldShahrie holds the fixed Term1Amount to Term3Amount for the field and
                // year; only its first row is used.
                db.SetTableName("StudentFieldShahrie");
                condition = "(FieldId=" + stu.FieldId + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                DataSet dtSetFiexed = db.GetDataSet();


                db.ResetFieldCount();
                db.SetTableName("StudentFiscalYears");
                db.AddNull("ShahrieForLevel");
                // With no priced courses there is no group row, and the unit total is stored as 0.
                // Otherwise the three term sums are added, skipping NULL ones; the example above
                // stores 3000. The IsInTerm flags do not weight this sum.
                if (common.commonFunction.isDataSetEmpty(dtSetUnits))
                {
                    db.AddLong("ShahrieForFieldUnits", 0);
                }
                else
                {
                    long val = 0;

                    DataRow tempRow = dtSetUnits.Tables[0].Rows[0];
                    if (tempRow["Term1Amount"] != null && !tempRow["Term1Amount"].ToString().Equals(""))
                    {
                        val += Convert.ToInt64(tempRow["Term1Amount"].ToString());
                    }
                    if (tempRow["Term2Amount"] != null && !tempRow["Term2Amount"].ToString().Equals(""))
                    {
                        val += Convert.ToInt64(tempRow["Term2Amount"].ToString());
                    }
                    if (tempRow["Term3Amount"] != null && !tempRow["Term3Amount"].ToString().Equals(""))
                    {
                        val += Convert.ToInt64(tempRow["Term3Amount"].ToString());
                    }
                    db.AddLong("ShahrieForFieldUnits", val);
                }
                // Without a StudentFieldShahrie row, all three fixed term amounts are stored as 0.
                // With one, each term whose IsInTerm flag is set is written from val after that
                // term's amount is read, and terms not attended get 0.
                if (common.commonFunction.isDataSetEmpty(dtSetFiexed))
                {
                    db.AddLong("ShahrieForTerm1", 0);
                    db.AddLong("ShahrieForTerm2", 0);
                    db.AddLong("ShahrieForTerm3", 0);
                }
                else
                {
                    long val = 0;

                    DataRow tempRow = dtSetFiexed.Tables[0].Rows[0];
                    if (stu.IsInTerm1)
                    {
                        if (tempRow["Term1Amount"] != null && !tempRow["Term1Amount"].ToString().Equals(""))
                        {
                            val = Convert.ToInt64(tempRow["Term1Amount"].ToString());
                        }
                        db.AddLong("ShahrieForTerm1", val);
                    }
                    else
                    {
                        db.AddLong("ShahrieForTerm1", 0);
                    }
                    if (stu.IsInTerm2)
                    {
                        if (tempRow["Term2Amount"] != null && !tempRow["Term2Amount"].ToString().Equals(""))
                        {
                            val = Convert.ToInt64(tempRow["Term2Amount"].ToString());
                        }
                        db.AddLong("ShahrieForTerm2", val);
                    }
                    else
                    {
                        db.AddLong("ShahrieForTerm2", 0);
                    }
                    if (stu.IsInTerm3)
                    {
                        if (tempRow["Term3Amount"] != null && !tempRow["Term3Amount"].ToString().Equals(""))
                        {
                            val = Convert.ToInt64(tempRow["Term3Amount"].ToString());
                        }
                        db.AddLong("ShahrieForTerm3", val);
                    }
                    else
                    {
                        db.AddLong("ShahrieForTerm3", 0);
                    }
                }

                db.AddLong("HiddenAmount", STVariables.SpecificShahrire);

                if (isInsert)
                {
                    db.RemoveCondition();
                    db.AddLong("StudentId", stu.ID);
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    db.Insert();
                }
                else
                {
                    condition = "(StudentId=" + stu.ID + ")"
                        + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                    db.SetCondition(condition);
                    db.Update();
                }
            }
            else//فاقد هرگونه ثبت نام دوره ای می باشد
            {
                // With neither LevelId nor FieldId set, all five amount columns become NULL and
                // HiddenAmount is not written.
                db.ResetFieldCount();
                db.SetTableName("StudentFiscalYears");
                db.AddNull("ShahrieForLevel");
                db.AddNull("ShahrieForFieldUnits");
                db.AddNull("ShahrieForTerm1");
                db.AddNull("ShahrieForTerm2");
                db.AddNull("ShahrieForTerm3");

                if (isInsert)
                {
                    db.RemoveCondition();
                    db.AddLong("StudentId", stu.ID);
                    db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                    db.Insert();
                }
                else
                {
                    condition = "(StudentId=" + stu.ID + ")"
                        + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                    db.SetCondition(condition);
                    db.Update();
                }
            }
        }

        /// <summary>
        /// روش تخفیفی های یک دانش آموز که حاوی اصل مبالغ می باشد
        /// را به صورت فهرست بر می گرداند
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static List<StudentRebateClass> GetStudentRebates(common.DBAccess db, long StudentId)
        {
            // Lists the student's rebates for STVariables.FiscalYearId, each with its stored
            // Amount and the Rebates title. It returns null, not an empty list, when there are
            // none, so GetStudentBill tests for null.
            List<StudentRebateClass> rebates = new List<StudentRebateClass>();

            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SelectSql = "SELECT StudentRebates.RebateId, StudentRebates.Amount,"
                + " Rebates.Title "
                + " FROM Rebates"
                + " INNER JOIN StudentRebates"
                + " ON Rebates.ID = StudentRebates.RebateId ";
            string strCondition = "(StudentRebates.StudentId=" + StudentId + ")"
                + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
            db.SetCondition(strCondition);
            DataSet dtSetRebate = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(dtSetRebate))
            {

                return null;
            }


            foreach (DataRow tempRow in dtSetRebate.Tables[0].Rows)
            {
                StudentRebateClass infTemp = new StudentRebateClass();
                infTemp.Amount = Convert.ToInt64(tempRow["Amount"].ToString());
                infTemp.ID = Convert.ToInt64(tempRow["RebateId"].ToString());
                infTemp.Title = tempRow["Title"].ToString();

                rebates.Add(infTemp);
            }

            return rebates;
        }

        /// <summary>
        /// مبالغ پرداختی های یک دانش آموز را برای بازه مربوطه به صورت
        /// فهرست بر می گرداند
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static List<StudentPaymentClass> GetStudentPayments(common.DBAccess db, long StudentId, long StartDate, long EndDate)
        {
            // Lists payments whose PayDate lies between StartDate and EndDate inclusive. No
            // fiscal-year column is filtered, so the date range alone decides which payments are
            // included. Returns null when there are none.
            List<StudentPaymentClass> payments = new List<StudentPaymentClass>();
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SelectSql = "SELECT StudentPayments.*"
                + " FROM StudentPayments ";
            string strCondition = "(PayDate>=" + StartDate + ")"
                + "AND(PayDate<=" + EndDate + ")"
                + "AND(StudentId=" + StudentId + ")";
            db.SetCondition(strCondition);
            DataSet dtSetPayment = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(dtSetPayment))
            {
                return null;
            }

            foreach (DataRow tempRow in dtSetPayment.Tables[0].Rows)
            {
                StudentPaymentClass infTemp = new StudentPaymentClass();
                infTemp.Amount = Convert.ToInt64(tempRow["Amount"].ToString());
                // A NULL bank account id becomes 0, and GetStudentBill gives such payments a
                // different title from those with a positive id.
                infTemp.BankAccountId = 0;
                if (tempRow["BankAccountId"] != null && !tempRow["BankAccountId"].ToString().Equals(""))
                {
                    infTemp.BankAccountId = Convert.ToInt64(tempRow["BankAccountId"].ToString());
                }
                infTemp.Comment = "";
                // Comment and FishNo fall back to an empty string; a DBNull value also becomes
                // empty through ToString.
                if (tempRow["Comment"] != null)
                {
                    infTemp.Comment = tempRow["Comment"].ToString();
                }
                infTemp.FishNo = "";
                if (tempRow["FishNo"] != null)
                {
                    infTemp.FishNo = tempRow["FishNo"].ToString();
                }
                // PayDate is converted without a check. GetStudentBill sorts payments by it.
                infTemp.PayDate = Convert.ToInt64(tempRow["PayDate"].ToString());
                payments.Add(infTemp);
            }

            return payments;
        }

        /// <summary>
        /// پایه های آموزشگاه را برمی گرداند
        /// </summary>
        /// <returns></returns>
        public static SchoolBases GetSchoolBase()
        {
            // Decides how the current year's students are registered from two counts on
            // StudentFiscalYears: rows with positive LevelId and Degree, and rows with positive
            // FieldId. Level rows plus field rows give Both, and level rows alone give
            // LevelAndDegree. Anything else gives Field, including a year with no registrations at
            // all.
            common.DBAccess db = common.commonFunction.getDB("StudentFiscalYears");
            db.KeepConnection = true;
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(LevelId>0)AND(Degree>0)");
            bool LevelandDegreeDefine = (db.GetCount() > 0);
            db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(FieldId>0)");
            bool FieldDefine = (db.GetCount() > 0);
            db.Clear();
            if (LevelandDegreeDefine)
            {
                if (FieldDefine)
                {
                    return SchoolBases.Both;
                }
                else
                {
                    return SchoolBases.LevelAndDegree;
                }
            }
            else
            {
                return SchoolBases.Field;
            }
        }

        /// <summary>
        /// بدهکاری یک دانش آموز
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static long GetStudentAllDebtor(common.DBAccess db, long StudentId)
        {
            // Adds the five stored amount fields and every OtherShahrie item amount. Payments and
            // rebates are not subtracted, and HiddenAmount is not included. Example: a level
            // amount of 5000 and one item of 800 give 5800.
            StudentShahrieClass stuShahrie = GetStudentShahrie(db, StudentId, STVariables.FiscalYearId);

            long DebtorAmount = 0;
            DebtorAmount += stuShahrie.ShahrieForFieldUnits;
            DebtorAmount += stuShahrie.ShahrieForLevel;
            DebtorAmount += stuShahrie.ShahrieForTerm1;
            DebtorAmount += stuShahrie.ShahrieForTerm2;
            DebtorAmount += stuShahrie.ShahrieForTerm3;
            if (stuShahrie.Others != null)
            {
                foreach (StudentOtherShahrieClass temp in stuShahrie.Others)
                {
                    DebtorAmount += temp.Amount;
                }
            }

            return DebtorAmount;
        }

        /// <summary>
        /// بدهکاری آموزشی یک دانش آموز
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static long GetStudentEducationDebtor(common.DBAccess db, long StudentId)
        {
            // Same as GetStudentAllDebtor without the OtherShahrie items. RestoreStudentRebates
            // uses this total as the base for percentage rebates.
            StudentShahrieClass stuShahrie = GetStudentShahrie(db, StudentId, STVariables.FiscalYearId);

            long DebtorAmount = 0;
            DebtorAmount += stuShahrie.ShahrieForFieldUnits;
            DebtorAmount += stuShahrie.ShahrieForLevel;
            DebtorAmount += stuShahrie.ShahrieForTerm1;
            DebtorAmount += stuShahrie.ShahrieForTerm2;
            DebtorAmount += stuShahrie.ShahrieForTerm3;

            return DebtorAmount;
        }

        /// <summary>
        /// تخفیف های داده شده به یک دانش آموز
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static long GetStudentRebateSum(common.DBAccess db, long StudentId)
        {
            // Sums StudentRebates.Amount for the student and the current year. Both an empty
            // result and a NULL sum, when there are no rebates, give 0.
            string strsql = "SELECT Sum(StudentRebates.Amount) AS Rebate "
                + " FROM StudentRebates "
                + " WHERE (StudentRebates.StudentId=" + StudentId + ") "
                + "AND (StudentRebates.FiscalYearId=" + STVariables.FiscalYearId + ") ";
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SelectSql = strsql;
            DataSet temp = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(temp))
            {
                return 0;
            }
            long rebate = 0;
            if (temp.Tables[0].Rows[0]["Rebate"] != null && !temp.Tables[0].Rows[0]["Rebate"].ToString().Equals(""))
            {
                rebate = Convert.ToInt64(temp.Tables[0].Rows[0]["Rebate"].ToString());
            }

            return rebate;
        }

        /// <summary>
        /// پرداخت های یک دانش آموز
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static long GetStudentPaymentSum(common.DBAccess db, long StudentId, long StartDate, long EndDate)
        {
            // Sums payments in the inclusive PayDate range, with no fiscal-year filter, like
            // GetStudentPayments. No payments gives a NULL sum and so 0.
            string strsql = "SELECT Sum(StudentPayments.Amount) AS Payment "
                + " FROM StudentPayments "
                + " WHERE (StudentPayments.StudentId=" + StudentId + ")"
                + " AND (StudentPayments.PayDate>=" + StartDate + ")"
                + " AND (StudentPayments.PayDate<=" + EndDate + ") ";
            db.RemoveCondition();
            db.RemoveOrderBy();
            db.SelectSql = strsql;
            DataSet temp = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(temp))
            {
                return 0;
            }
            long payment = 0;
            if (temp.Tables[0].Rows[0]["Payment"] != null && !temp.Tables[0].Rows[0]["Payment"].ToString().Equals(""))
            {
                payment = Convert.ToInt64(temp.Tables[0].Rows[0]["Payment"].ToString());
            }

            return payment;
        }

        /// <summary>
        /// پرداخت های یک دانش آموز؛ PaymentCount تعداد پرداختهای بازه را برمی گرداند
        /// </summary>
        public static long GetStudentPaymentSum(common.DBAccess db, long StudentId, long StartDate, long EndDate, ref long PaymentCount)
        {
            // Runs two queries: the payment list only to count its rows, then the SUM. A null list
            // counts as 0.
            List<StudentPaymentClass> payments = GetStudentPayments(db, StudentId, StartDate, EndDate);
            PaymentCount = payments == null ? 0 : payments.Count;
            return GetStudentPaymentSum(db, StudentId, StartDate, EndDate);
        }

        /// <summary>
        /// دخمع مبالغ دوره های آموزشگاه و یا مبالغ شهریه دیگر را بر می گرداند
        /// اگر شهریه دیگر باشد مبالغ فعلی را نشان می دهد
        /// </summary>
        /// <param name="db"></param>
        /// <param name="ShahrieId"></param>
        /// <returns></returns>
        public static long GetShahrieAmount(common.DBAccess db, long ShahrieId)
        {
            // With ShahrieId of zero or below, returns the current year's total over all students
            // of ShahrieForLevel, ShahrieForFieldUnits and the three term amounts. With a positive
            // id, returns the sum of StudentOtherShahrie.Amount for that item in the year. NULL
            // totals add nothing, and no rows give 0.
            db.RemoveCondition();
            db.RemoveOrderBy();
            long res = 0;
            if (ShahrieId <= 0)
            {
                // The WHERE keeps one year and the GROUP BY is on that year, so at most one row
                // comes back, and only row 0 is read.
                db.SelectSql = "SELECT FiscalYearId, "
                    + "Sum(ShahrieForLevel) AS ShahrieForLevel, "
                    + "Sum(ShahrieForFieldUnits) AS ShahrieForFieldUnits, "
                    + "Sum(ShahrieForTerm1) AS ShahrieForTerm1, "
                    + "Sum(ShahrieForTerm2) AS ShahrieForTerm2, "
                    + "Sum(ShahrieForTerm3) AS ShahrieForTerm3, "
                    + "Sum(HiddenAmount) AS HiddenAmount  "
                    + " FROM StudentFiscalYears "
                    + " WHERE FiscalYearId=" + STVariables.FiscalYearId
                    + " GROUP BY StudentFiscalYears.FiscalYearId ";
                DataSet dtSetEduationCourses = db.GetDataSet();

                if (!common.commonFunction.isDataSetEmpty(dtSetEduationCourses))
                {
                    DataRow tempRow = dtSetEduationCourses.Tables[0].Rows[0];
                    if (tempRow["ShahrieForLevel"] != null && !tempRow["ShahrieForLevel"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["ShahrieForLevel"].ToString());
                    }
                    if (tempRow["ShahrieForFieldUnits"] != null && !tempRow["ShahrieForFieldUnits"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["ShahrieForFieldUnits"].ToString());
                    }
                    if (tempRow["ShahrieForTerm1"] != null && !tempRow["ShahrieForTerm1"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["ShahrieForTerm1"].ToString());
                    }
                    if (tempRow["ShahrieForTerm2"] != null && !tempRow["ShahrieForTerm2"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["ShahrieForTerm2"].ToString());
                    }
                    if (tempRow["ShahrieForTerm3"] != null && !tempRow["ShahrieForTerm3"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["ShahrieForTerm3"].ToString());
                    }
                }
            }
            else
            {
                string strSql = "SELECT Sum(StudentOtherShahrie.Amount) AS SumOfAmount "
                    + " FROM StudentOtherShahrie "
                    + " WHERE (StudentOtherShahrie.FiscalYearId=" + STVariables.FiscalYearId + ") "
                    + " AND (StudentOtherShahrie.OtherShahrieId=" + ShahrieId + ") ";
                db.SelectSql = strSql;
                DataSet temp = db.GetDataSet();
                if (!common.commonFunction.isDataSetEmpty(temp))
                {
                    DataRow tempRow = temp.Tables[0].Rows[0];
                    if (tempRow["SumOfAmount"] != null && !tempRow["SumOfAmount"].ToString().Equals(""))
                    {
                        res += Convert.ToInt64(tempRow["SumOfAmount"].ToString());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// شهریه های رشته هایی که به دوره تحصیلی خاصی تعلق دارند را دوباره محاسبه می نماید
        /// 0 مقدار گرفته شود برای همه دوره ها CourseTypeId اگر
        /// </summary>
        /// <param name="CourseTpye"></param>
        /// <returns></returns>
        public static int RestoreShahrieForFieldUnitsByCourseType(long CourseTpyeId)
        {
            // Recomputes ShahrieForFieldUnits for field-registered students of the current year
            // and returns how many were updated. Each value is the sum over the student's courses
            // and terms of IsInTerm flag × units × price. For example, IsInTerm1 of 1 with 4 units
            // at 500, plus IsInTerm2 of 0 with 3 units, gives 2000. A positive CourseTpyeId limits
            // this to students who take that course type, but their totals still cover all of
            // their courses.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 2);
            string strSql = "SELECT StudentFiscalYears.StudentId, "
                 + " (   Sum(StudentFiscalYears.IsInTerm1 * StudentCourses.Term1UnitsCount *CourceTypePrices.Price)+"
                + "    Sum(StudentFiscalYears.IsInTerm2 * StudentCourses.Term2UnitsCount *CourceTypePrices.Price)+"
                + "   Sum(StudentFiscalYears.IsInTerm3 * StudentCourses.Term3UnitsCount *CourceTypePrices.Price)"
                + "  ) AS ShahrireForField "
                + " FROM (StudentFiscalYears INNER JOIN StudentCourses ON "
                + " (StudentFiscalYears.FiscalYearId = StudentCourses.FiscalYearId)"
                + " AND (StudentFiscalYears.StudentId = StudentCourses.StudentId))"
                + " INNER JOIN CourceTypePrices ON "
                + " (StudentCourses.FiscalYearId = CourceTypePrices.FiscalYearId)"
                + " AND (StudentCourses.CourseTypeId = CourceTypePrices.CourseTypeId) "
                + " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ")"
                + " AND (StudentFiscalYears.FieldId>0) ";
            if (CourseTpyeId > 0)
            {
                strSql = strSql + " AND(StudentFiscalYears.StudentId IN(SELECT StudentCourses.StudentId"
                    + " FROM StudentCourses WHERE "
                    + " (StudentCourses.CourseTypeId=" + CourseTpyeId + ")AND(StudentCourses.FiscalYearId=" + STVariables.FiscalYearId + ")"
                    + "   ) " + " ) ";
            }

            strSql = strSql + " GROUP BY StudentFiscalYears.StudentId";


            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();
            // When no student qualifies, the progress form is closed and the helper cleared before
            // returning 0. Students whose courses have no price row drop out of the joins and keep
            // their stored value.
            if (common.commonFunction.isDataSetEmpty(dtSet))
            {
                frmP.Close();
                db.Clear();
                return 0;
            }

            // The bar's maximum is the number of students, and Increase is called once per student
            // before its update.
            frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
            db.KeepConnection = true;
            db.SetTableName("StudentFiscalYears");

            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                frmP.Increase();
                // ResetFieldCount is called for every row so each Update carries only this
                // student's ShahrieForFieldUnits.
                db.ResetFieldCount();
                db.AddLong("ShahrieForFieldUnits", Convert.ToInt64(tempRow["ShahrireForField"].ToString()));
                string condition = "(StudentId=" + tempRow["StudentId"].ToString() + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                db.Update();
            }

            db.Clear();
            frmP.Close();

            return dtSet.Tables[0].Rows.Count;
        }

        /// <summary>
        /// شهریه های مقاطع تحصیلی دانش آموزان را بازخوانی می نماید
        /// مقدار 0 برای پایه یا مقطع یعنی همه
        /// </summary>
        /// <param name="LevelId"></param>
        /// <param name="Degree"></param>
        /// <returns></returns>
        public static int RestoreShahrieForLevel(long LevelId, long Degree)
        {
            // Copies LevelShahrie.Amount into ShahrieForLevel for students matched on level,
            // Degree and year, and returns how many were written. A single level and degree are
            // targeted only when both arguments are positive. If either is 0, every student with a
            // positive LevelId and Degree is refreshed; LevelId 3 with Degree 0 refreshes all
            // levels. Students with no LevelShahrie row for their pair are left unchanged.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 2);
            string strSql = "SELECT StudentFiscalYears.StudentId, LevelShahrie.Amount"
             + " FROM StudentFiscalYears"
             + " INNER JOIN LevelShahrie ON "
             + " (StudentFiscalYears.FiscalYearId = LevelShahrie.FiscalYearId)"
             + " AND (StudentFiscalYears.Degree = LevelShahrie.Degree)"
             + " AND (StudentFiscalYears.LevelId = LevelShahrie.LevelId) "
             + " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ") ";
            if (LevelId > 0 && Degree > 0)
            {
                strSql += " AND (StudentFiscalYears.LevelId = " + LevelId + ") ";
                strSql += " AND (StudentFiscalYears.Degree = " + Degree + ") ";
            }
            else
            {
                strSql += " AND (StudentFiscalYears.LevelId>0) ";
                strSql += " AND (StudentFiscalYears.Degree>0) ";
            }

            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(dtSet))
            {
                frmP.Close();
                db.Clear();
                return 0;
            }

            frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
            db.KeepConnection = true;
            db.SetTableName("StudentFiscalYears");

            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                frmP.Increase();
                db.ResetFieldCount();
                db.AddLong("ShahrieForLevel", Convert.ToInt64(tempRow["Amount"].ToString()));
                string condition = "(StudentId=" + tempRow["StudentId"].ToString() + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                db.Update();
            }

            db.Clear();
            frmP.Close();

            return dtSet.Tables[0].Rows.Count;
        }

        /// <summary>
        /// شهریه دیگر برای یک شهریه خاص را بازخوانی می کند
        /// </summary>
        /// <param name="OtherShahrieId">0 :همه شهریه ها
        /// </param>
        /// <returns></returns>
        public static int RestoreShahrieForOtherShahrie(long OtherShahrieId)
        {
            // Copies each OtherShahrie item's Amount for the current year, taken from
            // OtherShahrieFiscalYear, onto every StudentOtherShahrie row of that item and year. It
            // returns the number of item definitions processed. A positive id limits this to one
            // item, and 0 covers every item defined for the year.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 2);
            string strSql = "SELECT * FROM OtherShahrieFiscalYear "
                + " WHERE (OtherShahrieFiscalYear.FiscalYearId=" + STVariables.FiscalYearId + ") ";
            if (OtherShahrieId > 0)
            {
                strSql += " AND(OtherShahrieId=" + OtherShahrieId + ")";
            }

            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();
            // When no definition is found, the students' rows for this OtherShahrieId and year are
            // deleted instead. With an argument of 0, the delete condition matches OtherShahrieId
            // 0.
            if (common.commonFunction.isDataSetEmpty(dtSet))
            {
                db.SetTableName("StudentOtherShahrie");
                string condition = "(OtherShahrieId=" + OtherShahrieId + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                db.Delete();

                frmP.Close();
                db.Clear();
                return 0;
            }

            frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
            db.KeepConnection = true;
            db.SetTableName("StudentOtherShahrie");
            string strCondition;
            int result = 0;
            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                frmP.Increase();
                db.ResetFieldCount();
                strCondition = "(OtherShahrieId=" + tempRow["OtherShahrieId"].ToString() + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(strCondition);
                result += db.GetCount();

                // The condition covers every student of the item, so one Update per definition
                // changes all matching StudentOtherShahrie rows.
                db.AddLong("Amount", Convert.ToInt64(tempRow["Amount"].ToString()));
                db.Update();
            }

            db.Clear();
            frmP.Close();

            return dtSet.Tables[0].Rows.Count;
        }

        /// <summary>
        /// تخفیف های دانش آموزان 
        /// بازسازی می نماید  می تواند تخفیف های دانش آموزان را RebateId آرگومان 
        /// </summary>
        /// <param name="RebateId">0 : همه موارد</param>
        /// <returns></returns>
        public static int RestoreStudentRebates(long RebateId)
        {
            // Recomputes StudentRebates for the current year from RebateFiscalYear and returns the
            // number of student rebate rows updated. A percentage above 0 takes priority: Amount
            // becomes the truncated share of the student's education charge, and RebateAmount is
            // set to NULL. For example, 10 percent of 1234567 is 123456.7, stored as 123456.
            // Otherwise the fixed RebateAmount, or 0 when it is NULL, goes into both Amount and
            // RebateAmount, and RebatePercent is set to NULL.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 2);
            string strSql = "SELECT StudentRebates.StudentId, RebateFiscalYear.RebatePercent, "
                + " RebateFiscalYear.RebateAmount, "
                + " StudentRebates.RebateId "
                + " FROM RebateFiscalYear "
                + " INNER JOIN StudentRebates ON "
                + " (RebateFiscalYear.FiscalYearId = StudentRebates.FiscalYearId) "
                + " AND (RebateFiscalYear.RebateId = StudentRebates.RebateId) "
                + " WHERE (StudentRebates.FiscalYearId=" + STVariables.FiscalYearId + ") ";
            if (RebateId > 0)//خاصی بود بازسازی
            {
                strSql += " AND (StudentRebates.RebateId = " + RebateId + ") ";
            }
            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();

            if (common.commonFunction.isDataSetEmpty(dtSet))//تخفیف برای دانش آموز فاقد تخفیف
            {
                frmP.Close();
                db.Clear();
                return 0;
            }
            frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
            db.KeepConnection = true;
            db.SetTableName("StudentRebates");
            double tempPercent;
            long tempAmount;
            tempAmount = 0;
            // A second helper serves the charge lookups. GetStudentShahrie resets the condition
            // and table of the db it receives, which would disturb the fields being built on db
            // for the pending Update.
            common.DBAccess dbTemp = common.commonFunction.getDB();
            dbTemp.KeepConnection = true;
            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                frmP.Increase();
                db.ResetFieldCount();

                tempPercent = 0;
                tempAmount = 0;
                if (tempRow["RebatePercent"] != null && !tempRow["RebatePercent"].ToString().Equals(""))
                {
                    tempPercent = Convert.ToDouble(tempRow["RebatePercent"].ToString());
                }
                if (tempRow["RebateAmount"] != null && !tempRow["RebateAmount"].ToString().Equals(""))
                {
                    tempAmount = Convert.ToInt64(tempRow["RebateAmount"].ToString());
                }

                if (tempPercent > 0)
                {
                    db.AddDouble("RebatePercent", tempPercent);

                    long stuDebt = GetStudentEducationDebtor(dbTemp, Convert.ToInt64(tempRow["StudentId"].ToString()));

                    // Multiplying tempPercent by 0.01 turns the percentage into a factor.
                    // GetLongValue then multiplies in decimal and drops the fraction.
                    db.AddLong("Amount", (long)GetLongValue(stuDebt, tempPercent * 0.01));
                    db.AddNull("RebateAmount");
                }
                else
                {
                    db.AddNull("RebatePercent");
                    db.AddLong("Amount", tempAmount);
                    db.AddLong("RebateAmount", tempAmount);
                }
                // The condition keys on student, rebate and year, so each update goes to the
                // StudentRebates row the query row came from.
                string condition = "(StudentId=" + tempRow["StudentId"].ToString() + ")"
                    + "AND(RebateId=" + tempRow["RebateId"].ToString() + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                db.Update();
            }
            dbTemp.Clear();
            db.Clear();
            frmP.Close();


            return dtSet.Tables[0].Rows.Count;
        }

        /// <summary>
        /// واحد های درسی دانش آموزان رشته تحصیلی خاص را بازخوانی می کنند
        /// اگر فیلد آن صفر فرستاده شود ئمه رشته ها 
        /// </summary>
        /// <param name="FieldId"></param>
        /// <returns></returns>
        public static int RestoreStudentUnits(long FieldId)
        {
            // Rebuilds the current year's StudentCourses rows from each field's
            // StudentFieldCourses template. It returns the number of StudentFiscalYears rows in
            // scope. The old course rows are deleted first so the insert that follows does not
            // duplicate them. A FieldId of 0 covers every student with a positive FieldId.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 3);
            string sqlCondition = "FieldId > 0";
            if (FieldId > 0)
            {
                sqlCondition = "FieldId=" + FieldId;
            }

            string strSql = "DELETE FROM StudentCourses"
                + " WHERE (StudentCourses.StudentId In (SELECT studentid FROM StudentFiscalYears WHERE" +
                "                   (FiscalYearId=" + STVariables.FiscalYearId + ") AND (" + sqlCondition + ")" +
                "                  )" +
                "   ) AND (StudentCourses.FiscalYearId=" + STVariables.FiscalYearId + ") ";

            common.DBAccess db = common.commonFunction.getDB();

            frmP.Increase();
            db.ExecuteSQL(strSql);

            // Each template course becomes a student course, with its unit counts multiplied by
            // the student's IsInTerm flags, so terms not attended get 0 units. For example, 3
            // template units in term 2 with IsInTerm2 of 0 store 0.
            strSql = "INSERT INTO StudentCourses ( StudentId, CourseTypeId, FiscalYearId, Term1UnitsCount, Term2UnitsCount, Term3UnitsCount ) "
                + " SELECT StudentFiscalYears.StudentId, StudentFieldCourses.CourseTypeId, StudentFiscalYears.FiscalYearId, " +
                " ([StudentFiscalYears].[IsInTerm1]*[StudentFieldCourses].[Term1UnitsCount]) AS Term1UnitsCount, " +
                " ([StudentFiscalYears].[IsInTerm2]*[StudentFieldCourses].[Term2UnitsCount]) AS Term2UnitsCount, " +
                " ([StudentFiscalYears].[IsInTerm3]*[StudentFieldCourses].[Term3UnitsCount]) AS Term3UnitsCount " +
                " FROM StudentFieldCourses INNER JOIN StudentFiscalYears ON " +
                " (StudentFieldCourses.FiscalYearId = StudentFiscalYears.FiscalYearId) AND " +
                " (StudentFieldCourses.FieldId = StudentFiscalYears.FieldId) " +
                " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ")";

            // Appended without a leading space; the closing parenthesis before it keeps the SQL
            // valid.
            if (FieldId > 0)
            {
                strSql += "AND(StudentFiscalYears.FieldId=" + FieldId + ")";
            }

            frmP.Increase();
            db.ExecuteSQL(strSql);

            db.SetTableName("StudentFiscalYears");
            if (FieldId > 0)
            {
                db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(FieldId=" + FieldId + ")");
            }
            else
            {
                db.SetCondition("(FiscalYearId=" + STVariables.FiscalYearId + ")AND(FieldId>0)");
            }

            frmP.Increase();
            // The count includes students whose field has no template courses, so it reports
            // students in scope, not rows inserted.
            int result = db.GetCount();
            db.Clear();
            frmP.Close();

            return result;
        }

        /// <summary>
        /// واحد های درسی یک دانش آموز را بازردازنی
        /// </summary>
        /// <param name="FieldId"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static int RestoreStudentUnits(long FieldId, long StudentId)
        {
            // Runs the same delete-then-insert for one student. The student's StudentCourses rows
            // for the year are deleted only if the student is registered with this FieldId, then
            // rebuilt from that field's template. It returns 1 whether or not any rows changed.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموز...", 3);
            string sqlCondition = "FieldId=" + FieldId;

            string strSql = "DELETE FROM StudentCourses"
                + " WHERE (StudentCourses.StudentId In (SELECT studentid FROM StudentFiscalYears WHERE" +
                "                   (FiscalYearId=" + STVariables.FiscalYearId + ") AND (" + sqlCondition + ")" +
                "                  )" +
                "   ) AND (StudentCourses.FiscalYearId=" + STVariables.FiscalYearId + ")" +
                " AND (StudentCourses.StudentId=" + StudentId + ")";

            common.DBAccess db = common.commonFunction.getDB();

            frmP.Increase();
            db.ExecuteSQL(strSql);

            strSql = "INSERT INTO StudentCourses ( StudentId, CourseTypeId, FiscalYearId, Term1UnitsCount, Term2UnitsCount, Term3UnitsCount ) "
                + " SELECT StudentFiscalYears.StudentId, StudentFieldCourses.CourseTypeId, StudentFiscalYears.FiscalYearId, " +
                " ([StudentFiscalYears].[IsInTerm1]*[StudentFieldCourses].[Term1UnitsCount]) AS Term1UnitsCount, " +
                " ([StudentFiscalYears].[IsInTerm2]*[StudentFieldCourses].[Term2UnitsCount]) AS Term2UnitsCount, " +
                " ([StudentFiscalYears].[IsInTerm3]*[StudentFieldCourses].[Term3UnitsCount]) AS Term3UnitsCount " +
                " FROM StudentFieldCourses INNER JOIN StudentFiscalYears ON " +
                " (StudentFieldCourses.FiscalYearId = StudentFiscalYears.FiscalYearId) AND " +
                " (StudentFieldCourses.FieldId = StudentFiscalYears.FieldId) " +
                " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ")" +
                " AND(StudentFiscalYears.FieldId=" + FieldId + ")" +
                " AND(StudentFiscalYears.StudentId=" + StudentId + ")";

            frmP.Increase();
            db.ExecuteSQL(strSql);

            frmP.Increase();
            int result = 1;
            db.Clear();
            frmP.Close();

            return result;
        }

        /// <summary>
        /// مبالغ دانش آموزان را بازخوانی می نماید
        /// مقدار 0 به معنای همه رشته هاست
        /// </summary>
        /// <param name="FieldId"></param>
        /// <returns></returns>
        public static int RestoreShahrieForField(long FieldId)
        {
            // Recomputes both field-based amounts for students of one field, or of all fields when
            // FieldId is 0, in two passes. The first pass sets ShahrieForFieldUnits as flag ×
            // units × price summed over courses and terms, as in
            // RestoreShahrieForFieldUnitsByCourseType. The second sets ShahrieForTerm1 to 3 as
            // flag × the field's fixed term amount. The return value is the row count of the
            // second pass.
            common.frmProgress frmP = common.frmProgress.ShowProgress("در حال باز سازي اطلاعات دانش آموزان...", 2);
            //محاسبه مجموع واحد های هر دانش آموز بر حسب مبالغ واحدهای رشته های تحصیلی دانش آموز
            string strSql = "SELECT StudentFiscalYears.StudentId, "
                  + " (   Sum(StudentFiscalYears.IsInTerm1 * StudentCourses.Term1UnitsCount *CourceTypePrices.Price)+"
                + "    Sum(StudentFiscalYears.IsInTerm2 * StudentCourses.Term2UnitsCount *CourceTypePrices.Price)+"
                + "   Sum(StudentFiscalYears.IsInTerm3 * StudentCourses.Term3UnitsCount *CourceTypePrices.Price)"
                + "  ) AS ShahrireForField "
                + " FROM (StudentFiscalYears INNER JOIN StudentCourses ON "
                + " (StudentFiscalYears.FiscalYearId = StudentCourses.FiscalYearId)"
                + " AND (StudentFiscalYears.StudentId = StudentCourses.StudentId))"
                + " INNER JOIN CourceTypePrices ON "
                + " (StudentCourses.FiscalYearId = CourceTypePrices.FiscalYearId)"
                + " AND (StudentCourses.CourseTypeId = CourceTypePrices.CourseTypeId) "
                + " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ")"
                + " AND (StudentFiscalYears.FieldId" + (FieldId > 0 ? "=" + FieldId : ">0") + ") ";
            strSql = strSql + " GROUP BY StudentFiscalYears.StudentId";

            //بازخوانی واحد های دانش آموزان بر حسب مبالغ واحدهای رشته تحصیلی
            common.DBAccess db = common.commonFunction.getDB();
            db.SelectSql = strSql;
            DataSet dtSet = db.GetDataSet();

            // If no student has priced courses, the method returns 0 before the fixed amounts are
            // touched.
            if (common.commonFunction.isDataSetEmpty(dtSet))
            {
                frmP.Close();
                db.Clear();
                return 0;
            }

            frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
            db.KeepConnection = true;

            db.SetTableName("StudentFiscalYears");

            foreach (DataRow tempRow in dtSet.Tables[0].Rows)
            {
                frmP.Increase();
                db.ResetFieldCount();
                db.AddLong("ShahrieForFieldUnits", Convert.ToInt64(tempRow["ShahrireForField"].ToString()));
                string condition = "(StudentId=" + tempRow["StudentId"].ToString() + ")"
                    + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                db.SetCondition(condition);
                db.Update();
            }

            // The bar is reset to 0 so the second pass can reuse it with its own maximum.
            frmP.progressBar1.Value = 0;

            {
                //بازخوانی مبالغ ثابت دانش آموزان بر حسب مبالغ ثابت رشته تحصیلی
                db.RemoveCondition();

                // With IsInTerm flags of 0 or 1, a student not in term 3 gets 0; a flag of 0 times
                // 4000 stores 0. Students whose field has no StudentFieldShahrie row are not
                // matched and keep their stored term amounts.
                strSql = "SELECT StudentFiscalYears.StudentId, "
                    + " (StudentFiscalYears.IsInTerm1 * StudentFieldShahrie.Term1Amount) AS ShahrieForTerm1,"
                    + " (StudentFiscalYears.IsInTerm2 * StudentFieldShahrie.Term2Amount) AS ShahrieForTerm2,"
                    + " (StudentFiscalYears.IsInTerm3 * StudentFieldShahrie.Term3Amount) AS ShahrieForTerm3"
                    + " FROM StudentFieldShahrie"
                    + " INNER JOIN StudentFiscalYears ON "
                    + " (StudentFieldShahrie.FieldId = StudentFiscalYears.FieldId)"
                    + " AND (StudentFieldShahrie.FiscalYearId = StudentFiscalYears.FiscalYearId) "
                    + " WHERE (StudentFiscalYears.FiscalYearId=" + STVariables.FiscalYearId + ")"
                    + " AND (StudentFiscalYears.FieldId" + (FieldId > 0 ? "=" + FieldId : ">0") + ") ";

                db.SelectSql = strSql;
                dtSet = db.GetDataSet();

                // The return value is then 0, while the unit totals from the first pass stay
                // written.
                if (common.commonFunction.isDataSetEmpty(dtSet))
                {
                    frmP.Close();
                    db.Clear();

                    return 0;
                }


                frmP.progressBar1.Maximum = dtSet.Tables[0].Rows.Count;
                db.KeepConnection = true;
                db.SetTableName("StudentFiscalYears");

                foreach (DataRow tempRow in dtSet.Tables[0].Rows)
                {
                    frmP.Increase();
                    db.ResetFieldCount();
                    // A NULL term amount prints as an empty string, which Convert.ToInt64 rejects
                    // with FormatException.
                    db.AddLong("ShahrieForTerm1", Convert.ToInt64(tempRow["ShahrieForTerm1"].ToString()));
                    db.AddLong("ShahrieForTerm2", Convert.ToInt64(tempRow["ShahrieForTerm2"].ToString()));
                    db.AddLong("ShahrieForTerm3", Convert.ToInt64(tempRow["ShahrieForTerm3"].ToString()));

                    string condition = "(StudentId=" + tempRow["StudentId"].ToString() + ")"
                        + "AND(FiscalYearId=" + STVariables.FiscalYearId + ")";
                    db.SetCondition(condition);
                    db.Update();
                }
            }


            db.Clear();
            frmP.Close();

            return dtSet.Tables[0].Rows.Count;
        }


        /// <summary>
        /// اطلاعات صورت حساب دانش آموز
        /// </summary>
        /// <param name="db"></param>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public static DataTable GetStudentBill(common.DBAccess db, long StudentId)
        {
            // Builds the student's ledger for the current fiscal year as a DataTable. It adds a
            // debit row for each positive stored amount and each non-zero OtherShahrie item, then
            // a credit row for each non-zero rebate. The year's payments follow as credit rows
            // sorted by PayDate, then a total row. Each row carries the running balance as an
            // unsigned Remain with a State label, and StudentId is filled on every row at the end.
            db.RemoveCondition();
            db.RemoveOrderBy();
            //Create Temp Table
            DataTable mainTable = new DataTable("Data");
            mainTable.Columns.Add("StudentId", typeof(long));
            mainTable.Columns.Add("DocNo", typeof(long));
            mainTable.Columns.Add("IssueDate", typeof(long));
            mainTable.Columns.Add("DocTitle");
            mainTable.Columns.Add("Debtor", typeof(long));
            mainTable.Columns.Add("Creditor", typeof(long));
            mainTable.Columns.Add("Remain", typeof(long));
            mainTable.Columns.Add("State");

            DataRow mainRow;
            int docnum = 0;
            long debtor = 0;
            long creditor = 0;
            long remain = 0;
            // The copy is taken while mainTable is still empty, so Payments gets the same columns
            // and no rows. It holds the payments while they are sorted, before they join
            // mainTable.
            DataTable Payments = mainTable.Copy();

            //خواندن مبالغ شهریه هر دانش آموز
            StudentShahrieClass stuShahrie = GetStudentShahrie(db, StudentId, STVariables.FiscalYearId);
            // Charges come first, so creditor is still 0 and remain is the growing charge total. A
            // level amount of 5000 then a term-1 amount of 1200 give Remain 5000 and then 6200,
            // both labelled debtor. Charge rows get no IssueDate.
            if (stuShahrie.ShahrieForLevel > 0)
            {
                mainRow = mainTable.NewRow();
                docnum++;
                mainRow["DocNo"] = docnum;
                mainRow["DocTitle"] = "شهريه آموزشي ويژه مقطع و پايه تحصيلي";
                mainRow["Debtor"] = stuShahrie.ShahrieForLevel;
                mainRow["Creditor"] = 0;
                debtor += stuShahrie.ShahrieForLevel;
                // remain is recomputed from the totals on every row, so taking its absolute value
                // below does not carry over to later rows.
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainTable.Rows.Add(mainRow);
            }
            if (stuShahrie.ShahrieForTerm1 > 0)
            {
                mainRow = mainTable.NewRow();
                docnum++;
                mainRow["DocNo"] = docnum;
                mainRow["DocTitle"] = "شهريه ثابت در رشته تحصيلي";
                mainRow["Debtor"] = stuShahrie.ShahrieForTerm1;
                mainRow["Creditor"] = 0;
                debtor += stuShahrie.ShahrieForTerm1;
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainTable.Rows.Add(mainRow);
            }
            if (stuShahrie.ShahrieForTerm2 > 0)
            {
                mainRow = mainTable.NewRow();
                docnum++;
                mainRow["DocNo"] = docnum;
                mainRow["DocTitle"] = "شهريه ثابت نوبت دوم در رشته تحصيلي";
                mainRow["Debtor"] = stuShahrie.ShahrieForTerm2;
                mainRow["Creditor"] = 0;
                debtor += stuShahrie.ShahrieForTerm2;
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainTable.Rows.Add(mainRow);
            }
            if (stuShahrie.ShahrieForTerm3 > 0)
            {
                mainRow = mainTable.NewRow();
                docnum++;
                mainRow["DocNo"] = docnum;
                mainRow["DocTitle"] = "شهريه ثابت نوبت تابستان در رشته تحصيلي";
                mainRow["Debtor"] = stuShahrie.ShahrieForTerm3;
                mainRow["Creditor"] = 0;
                debtor += stuShahrie.ShahrieForTerm3;
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainTable.Rows.Add(mainRow);
            }
            if (stuShahrie.ShahrieForFieldUnits > 0)
            {
                mainRow = mainTable.NewRow();
                docnum++;
                mainRow["DocNo"] = docnum;
                mainRow["DocTitle"] = "شهريه بابت واحد هاي درسي در کل سال";
                mainRow["Debtor"] = stuShahrie.ShahrieForFieldUnits;
                mainRow["Creditor"] = 0;
                debtor += stuShahrie.ShahrieForFieldUnits;
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainTable.Rows.Add(mainRow);
            }
            if (stuShahrie.Others != null)
            {
                foreach (StudentOtherShahrieClass temp in stuShahrie.Others)
                {
                    // Items with a zero amount are skipped. No credit has been added yet, so
                    // remain is positive here, and the State set in this branch is replaced by the
                    // loop further down.
                    if (temp.Amount != 0)
                    {
                        mainRow = mainTable.NewRow();
                        docnum++;
                        mainRow["DocNo"] = docnum;
                        mainRow["DocTitle"] = temp.Title;
                        mainRow["Debtor"] = temp.Amount;
                        mainRow["Creditor"] = 0;
                        debtor += temp.Amount;
                        remain = debtor - creditor;
                        mainRow["Remain"] = remain;

                        if (remain < 0)
                        {
                            mainRow["State"] = "بدهکار";
                        }
                        else
                        {
                            if (remain > 0)
                            {
                                mainRow["State"] = "بستانکار";
                            }
                            else
                            {
                                mainRow["State"] = "تسويه";
                            }
                        }

                        mainTable.Rows.Add(mainRow);
                    }
                }
            }

            //خواندن تخفیف های دانش آموز
            List<StudentRebateClass> stuRebates = GetStudentRebates(db, StudentId);
            // Rebates are credits applied after all charges: charges of 6200 and a rebate of 1000
            // leave Remain 5200, still debtor. GetStudentRebates returns null when there are none,
            // hence this check.
            if (stuRebates != null)
            {
                foreach (StudentRebateClass temp in stuRebates)
                {
                    if (temp.Amount != 0)
                    {
                        mainRow = mainTable.NewRow();
                        docnum++;
                        mainRow["DocNo"] = docnum;
                        mainRow["DocTitle"] = temp.Title;
                        mainRow["Debtor"] = 0;
                        mainRow["Creditor"] = temp.Amount;
                        creditor += temp.Amount;
                        remain = debtor - creditor;

                        if (remain > 0)
                        {
                            mainRow["State"] = "بدهکار";
                        }
                        else
                        {
                            if (remain < 0)
                            {
                                remain = remain * -1;
                                mainRow["State"] = "بستانکار";
                            }
                            else
                            {
                                mainRow["State"] = "تسويه";
                            }
                        }

                        mainRow["Remain"] = remain;
                        mainTable.Rows.Add(mainRow);
                    }
                }
            }

            //خواندن موارد پرداخت دانش آموز
            List<StudentPaymentClass> stuPayment = GetStudentPayments(db, StudentId, GetFiscalYearStartDate(STVariables.FiscalYearId), GetFiscalYearEndDate(STVariables.FiscalYearId));
            // The range runs from the fiscal year's StartDate to its EndDate inclusive. DocNo is
            // assigned in query order before sorting, so after the sort the payments' DocNo values
            // need not ascend.
            if (stuPayment != null)
            {
                foreach (StudentPaymentClass temp in stuPayment)
                {
                    if (temp.Amount != 0)
                    {
                        mainRow = Payments.NewRow();
                        docnum++;
                        mainRow["DocNo"] = docnum;
                        mainRow["IssueDate"] = temp.PayDate;
                        if (temp.BankAccountId > 0)
                        {
                            mainRow["DocTitle"] = "پرداخت بدهي - واريز به حساب-" + temp.Comment;
                        }
                        else
                        {
                            mainRow["DocTitle"] = "پرداخت بدهي - نقدي-" + temp.Comment;
                        }
                        mainRow["Debtor"] = 0;
                        mainRow["Creditor"] = temp.Amount;
                        creditor += temp.Amount;
                        remain = debtor - creditor;

                        if (remain > 0)
                        {
                            mainRow["State"] = "بدهکار";
                        }
                        else
                        {
                            if (remain < 0)
                            {
                                remain = remain * -1;
                                mainRow["State"] = "بستانکار";
                            }
                            else
                            {
                                mainRow["State"] = "تسويه";
                            }
                        }

                        mainRow["Remain"] = remain;
                        Payments.Rows.Add(mainRow);
                    }
                }

                // Selection sort by IssueDate: each pass moves the earliest remaining payment into
                // mainTable, and the strict comparison keeps equal dates in query order. The
                // ItemArray values are copied because a DataRow that belongs to one table cannot
                // be added to another.
                while (Payments.Rows.Count > 0)
                {
                    int minIndex = 0;
                    for (int i = 1; i < Payments.Rows.Count; i++)
                    {
                        if (Convert.ToInt64(Payments.Rows[i]["IssueDate"].ToString()) <
                            Convert.ToInt64(Payments.Rows[minIndex]["IssueDate"].ToString()))
                        {
                            minIndex = i;
                        }
                    }
                    mainTable.Rows.Add(Payments.Rows[minIndex].ItemArray);
                    Payments.Rows.RemoveAt(minIndex);
                }
            }

            //محاسبه
            long paytemp = 0;
            long credittemp = 0;
            long remaintemp = 0;
            // This loop sets each row's State again from a running balance in final row order, so
            // the labels follow the sorted payments. Remain is not written here and keeps the
            // values computed earlier. For example, charges of 1000 followed by a payment of 1500
            // give a running balance of -500, which is labelled creditor; the balance stays signed
            // for the rows after it.
            for (int i = 0; i < mainTable.Rows.Count; i++)
            {
                // Every row built above sets both Debtor and Creditor, so these conversions never
                // meet DBNull.
                paytemp = Convert.ToInt64(mainTable.Rows[i]["Debtor"].ToString());
                credittemp = Convert.ToInt64(mainTable.Rows[i]["Creditor"].ToString());
                remaintemp += paytemp - credittemp;

                if (remaintemp > 0)
                {
                    mainTable.Rows[i]["State"] = "بدهکار";
                }
                else
                {
                    if (remaintemp < 0)
                    {
                        mainTable.Rows[i]["State"] = "بستانکار";
                    }
                    else
                    {
                        mainTable.Rows[i]["State"] = "تسويه";
                    }
                }
            }

            //سطر آخر  باز پرداخت و جمع کل شهریه و
            if (debtor > 0 && creditor > 0)
            {
                // The total row is added only when there is at least one charge and at least one
                // credit. It has DocNo 0 and IssueDate 0, and its Remain is the final balance
                // without its sign. A debtor total of 6200 against a creditor total of 7000 gives
                // 800, labelled creditor.
                mainRow = mainTable.NewRow();
                mainRow["DocNo"] = 0;
                mainRow["DocTitle"] = "جمع کل : ";
                mainRow["Debtor"] = debtor;
                mainRow["Creditor"] = creditor;
                remain = debtor - creditor;

                if (remain > 0)
                {
                    mainRow["State"] = "بدهکار";
                }
                else
                {
                    if (remain < 0)
                    {
                        remain = remain * -1;
                        mainRow["State"] = "بستانکار";
                    }
                    else
                    {
                        mainRow["State"] = "تسويه";
                    }
                }

                mainRow["Remain"] = remain;
                mainRow["IssueDate"] = 0;
                mainTable.Rows.Add(mainRow);
            }






            //بازخوانی شماره دانش آموزان
            foreach (DataRow tempRow in mainTable.Rows)
            {
                // StudentId is filled last, on charge, rebate, payment and total rows alike.
                tempRow["StudentId"] = StudentId;
            }

            return mainTable;
        }

        /// <summary>
        /// ماه بعد از آخرین ماه حقوق ثبت شده را بر می گرداند
        /// </summary>
        /// <returns></returns>
        public static int GetLatestMonth()
        {
            // Returns the month after the MonthNo read from EmployeeSalary for the current year,
            // after ordering by MonthNo descending. No rows give 1, and a last month of 12 gives
            // 13, which wraps to 1.
            common.DBAccess db = common.commonFunction.getDB("EmployeeSalary");
            db.SetCondition("FiscalYearId=" + STVariables.FiscalYearId);
            db.SetOrderBy("MonthNo DESC");
            DataSet dtSet = db.GetDataSet();
            int month = 1;
            if (!common.commonFunction.isDataSetEmpty(dtSet))
            {
                month = db.GetInt("MonthNo") + 1;
            }
            if (month == 13)
            {
                month = 1;
            }
            db.Clear();
            return month;
        }

        /// <summary>
        /// Reads StartDate from the FiscalYear row with this ID. Callers treat it as an eight-digit
        /// yyyyMMdd number and cut it with Substring.
        /// </summary>
        public static long GetFiscalYearStartDate(long fiscalYearId)
        {
            common.DBAccess db = common.commonFunction.getDB("FiscalYear");
            string condition = "(ID=" + fiscalYearId + ")";
            db.SetCondition(condition);
            long res = db.GetLong("StartDate");
            db.Clear();
            return res;
        }

        /// <summary>
        /// Reads EndDate the same way. GetStudentBill uses StartDate and EndDate together as an
        /// inclusive payment range.
        /// </summary>
        public static long GetFiscalYearEndDate(long fiscalYearId)
        {
            common.DBAccess db = common.commonFunction.getDB("FiscalYear");
            string condition = "(ID=" + fiscalYearId + ")";
            db.SetCondition(condition);
            long res = db.GetLong("EndDate");
            db.Clear();
            return res;
        }

        /// <summary>
        /// سال مالی قبل را بر می گرداند
        /// </summary>
        /// <param name="fiscalYearId"></param>
        /// <returns></returns>
        public static int GetPreFiscalYearId(int fiscalYearId)
        {
            // The previous year is the one whose StartDate to EndDate range contains this year's
            // start date after it is shifted by DateTimeManager.subtractInteger with 10. If no
            // fiscal year covers that value, -1 is returned.
            long fiscalYearStartDate = GetFiscalYearStartDate(fiscalYearId);
            fiscalYearStartDate = System.DateTimeManager.subtractInteger(fiscalYearStartDate, 10);
            common.DBAccess db = common.commonFunction.getDB("fiscalYear");
            db.SetCondition("(StartDate<=" + fiscalYearStartDate + ")AND(EndDate>=" + fiscalYearStartDate + ")");
            if (db.GetCount() == 0)
            {
                db.Clear();
                return -1;
            }
            int result = db.GetInt("ID");
            db.Clear();
            return result;
        }

        /// <summary>
        /// Steps MonthNo back one month and sets FiscalYearId to the year that month belongs to.
        /// The incoming FiscalYearId is ignored and replaced with the current year. It switches to
        /// GetPreFiscalYearId, which can give -1, only when MonthNo equals the current year's start
        /// month. With a start month of 7, MonthNo 7 gives month 6 of the previous year, while
        /// MonthNo 1 gives month 12 of the current year.
        /// </summary>
        public static void CalcPreMonth(ref int MonthNo, ref long FiscalYearId)
        {
            FiscalYearId = STVariables.FiscalYearId;
            long StartFYDate = GetFiscalYearStartDate(STVariables.FiscalYearId);
            int StartFYMonth = Convert.ToInt32(StartFYDate.ToString().Substring(4, 2));
            if (MonthNo == StartFYMonth)
            {
                FiscalYearId = GetPreFiscalYearId((int)STVariables.FiscalYearId);
            }
            MonthNo = MonthNo - 1;
            if (MonthNo == 0)
            {
                MonthNo = 12;
            }
        }

        #region Portal upload (frmSendStudentsBillToWeb, frmSendEmployeesBillToWeb)
        /// <summary>
        /// صورت حساب کارمند در سال مالي جاري، با همان ستونهاي صورت حساب دانش آموز (GetStudentBill) تا
        /// صورت حسابها بر حسب ترتيب ستونها در هم ادغام شوند: براي هر ماه، حقوق و مزايا بستانکار و
        /// کسورات (ساير کسورات، بيمه، ماليات، قسط وام) و پرداختها بدهکار؛ ماند و وضعيت پس از هر سطر
        /// </summary>
        public static DataTable GetEmployeeBill(common.DBAccess db, long EmployeeId)
        {
            // Builds the employee's ledger for the current year with the same columns as
            // GetStudentBill, except that EmployeeId takes StudentId's place. Months run 1 to 12
            // in number order. For each month, mali.Amount is a credit, while mali.Reduce,
            // Insurance, Maliat, GhestAmount, Payment and the salary-paid sum are debits. Items
            // whose debit and credit are both 0 are skipped, and each row's DocNo is its position,
            // starting at 1.
            DataTable mainTable = new DataTable("Data");
            mainTable.Columns.Add("EmployeeId", typeof(long));
            mainTable.Columns.Add("DocNo", typeof(long));
            mainTable.Columns.Add("IssueDate", typeof(long));
            mainTable.Columns.Add("DocTitle");
            mainTable.Columns.Add("Debtor", typeof(long));
            mainTable.Columns.Add("Creditor", typeof(long));
            mainTable.Columns.Add("Remain", typeof(long));
            mainTable.Columns.Add("State");

            long debtor = 0;
            long creditor = 0;
            for (int month = 1; month <= 12; month++)
            {
                EmployeeMonthMaliClass mali = GetEmployeeMonthMali(db, month, EmployeeId);
                // The trailing arguments fill @p0, @p1 and @p2 in order: EmployeeId, the fiscal
                // year and the month.
                long salaryPaymented = SumOf(db, "SELECT SUM(EmployeeSalaryEmployees.Amount) AS Amount FROM EmployeeSalaryPaymented INNER JOIN EmployeeSalaryEmployees"
                    + " ON EmployeeSalaryPaymented.ID=EmployeeSalaryEmployees.EmployeeSalaryPaymentedId"
                    + " WHERE (EmployeeSalaryEmployees.EmployeeId=@p0)AND(EmployeeSalaryPaymented.FiscalYearId=@p1"
                    + ")AND(EmployeeSalaryPaymented.MonthNo=@p2)", EmployeeId, STVariables.FiscalYearId, month);
                // title, debtor, creditor
                object[][] items = new object[][] {
                    new object[] { "حقوق و مزاياي ماه ", 0L, mali.Amount },
                    new object[] { "ساير کسورات ماه ", mali.Reduce, 0L },
                    new object[] { "حق بيمه سهم کارمند ماه ", mali.Insurance, 0L },
                    new object[] { "ماليات ماه ", mali.Maliat, 0L },
                    new object[] { "قسط وام ماه ", mali.GhestAmount, 0L },
                    new object[] { "پرداخت علي الحساب ماه ", mali.Payment, 0L },
                    new object[] { "پرداخت حقوق ماه ", salaryPaymented, 0L } };
                // The 0L literals keep the zero cells boxed as long. Unboxing with (long) needs
                // exactly a boxed long and throws InvalidCastException for a boxed int.
                foreach (object[] item in items)
                {
                    if ((long)item[1] == 0 && (long)item[2] == 0)
                        continue;
                    debtor += (long)item[1];
                    creditor += (long)item[2];
                    // The balance passed on is the signed debtor minus creditor, accumulated
                    // across all months, and AddBillRow turns it into an unsigned Remain and a
                    // State. A salary credit of 9000 then an Insurance debit of 700 give -9000 and
                    // then -8300, both labelled creditor. These rows get no IssueDate.
                    AddBillRow(mainTable, mainTable.Rows.Count + 1, (string)item[0] + GetMonthName(month), (long)item[1], (long)item[2], debtor - creditor);
                }
            }
            //سطر آخر: جمع کل
            if (debtor > 0 && creditor > 0)
                AddBillRow(mainTable, 0, "جمع کل : ", debtor, creditor, debtor - creditor);
            // EmployeeId is filled last, on every row including the total row.
            foreach (DataRow tempRow in mainTable.Rows)
                tempRow["EmployeeId"] = EmployeeId;
            return mainTable;
        }

        /// <summary>
        /// يک سطر صورت حساب با ماند (بي علامت) و وضعيت بدهکار، بستانکار يا تسويه
        /// </summary>
        private static void AddBillRow(DataTable bill, long docNo, string title, long debtor, long creditor, long remain)
        {
            // A remain of 300 is labelled debtor, while -300 is labelled creditor and stored as
            // Remain 300. IssueDate and the id column are left empty for the caller.
            DataRow row = bill.NewRow();
            row["DocNo"] = docNo;
            row["DocTitle"] = title;
            row["Debtor"] = debtor;
            row["Creditor"] = creditor;
            row["State"] = remain > 0 ? "بدهکار" : (remain < 0 ? "بستانکار" : "تسويه");
            row["Remain"] = Math.Abs(remain);
            bill.Rows.Add(row);
        }

        /// <summary>
        /// محتواي DataSet به صورت فايل XML (بايتهاي UTF-8)، با يا بدون ساختار جداول (WriteSchema)
        /// </summary>
        public static byte[] ConvertDataSetToXmlFile(DataSet ds, bool WriteSchema)
        {
            // XmlWriteMode.WriteSchema embeds the table structure so a reader can rebuild the
            // column types, while IgnoreSchema writes only the data. ToArray returns everything
            // written, whatever the stream's current position.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ds.WriteXml(ms, WriteSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
            return ms.ToArray();
        }
        #endregion
    }
}
