/*
 * Turns a catalog of tables and fields into a SQL SELECT, runs it, and shows the result in a Janus
 * GridEX grid, which can then be exported, printed, or saved as a report file. The user's choices
 * live in three grids (tables, fields, conditions), plus AllRelations for joins and a set of
 * private flags for DISTINCT, TOP and locking. GetSql reads all of these through GetGridRowField,
 * GetGridRowCondition, GetWhereCluse and GetOrderByCluse. A run goes IsDataEntryValid, GetSql,
 * CreateGridColumns, query, bind, RepairDataSet, then regrouping from GroupColumns. Exports need
 * CurrentDataSet, which only a successful run sets. SaveReaport and OpenReport write and read the
 * same six named DataTables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RKLib.ExportData;
using System.Data;
using Janus.Windows.GridEX;
using System.IO;
using Janus.Data;
using System.Diagnostics;
using System.Data.Common;
using System.Globalization;

namespace ReaportGenerator
{
    public partial class frmDesignReaport : Form
    {

        /// <summary>
        /// Catalog of every known table and its fields, loaded by FillTables. FindTable and
        /// FindField search it, and OpenReport uses it to reject report files that name tables or
        /// fields it lacks.
        /// </summary>
        public TableClass[] AllTables=null;
        public frmDesignReaport()
        {
            // Tooltips are attached here because the toolbar buttons (except list and run) show
            // only an image. FillTables runs last, so the catalog is loaded before any helper form
            // can ask for it.
            InitializeComponent();
            ToolTip tip = new ToolTip();
            tip.SetToolTip(btnOpen, "انتخاب گزارش");
            tip.SetToolTip(btnPrint, "چاپ");
            tip.SetToolTip(btnRun, "اجراي گزارش");
            tip.SetToolTip(btnSave, "ذخيره گزارش");
            tip.SetToolTip(btnSaveAs, "ذخيره گزارش با نام جديد");
            tip.SetToolTip(btnExportExcel, "ذخيره اطلاعات بصورت اکسل");
            tip.SetToolTip(btnExportText, "ذخيره اطلاعات بصورت متني");
            tip.SetToolTip(btnNew, "ايجاد گزارش جديد");
            tip.SetToolTip(btnSetting, "تنظيمات");
            FillTables();
        }
        /// <summary>
        /// Join definitions between selected tables. They are replaced as a whole by
        /// btnSetRealation_Click, pruned by TableUnChecked, and turned into the FROM clause by
        /// GetSql.
        /// </summary>
        List<RelationClass> AllRelations = new List<RelationClass>();
        /// <summary>
        /// Grid column keys to group by. They are reapplied after each run, because
        /// CreateGridColumns installs a fresh RootTable that carries no groups.
        /// </summary>
        List<string> GroupColumns = new List<string>();

        
        /// <summary>
        /// Resets the design to empty and forgets the current file name, so a later save asks for a
        /// new path. It then reloads the catalog from ReaportManager.
        /// </summary>
        private void FillTables()
        {
            dgvFields.Rows.Clear();
            dgvCondition.Rows.Clear();
            AllRelations.Clear();
            CurrentFileName = "";
            dgvTables.Rows.Clear();
            ReaportManager r = new ReaportManager();
            AllTables=r.GetTables();
        }


        /// <summary>
        /// Report settings edited in frmReaportSetting and stored in the "Setting" table of a
        /// report file. When ShowRepeatedRecords is false, GetSql adds DISTINCT. ShowCountRecords
        /// and ShowPercentRecords choose TOP n or TOP n PERCENT, and count wins if both are set.
        /// IsUnChangeAbleReaport disables the design grids after a report is opened.
        /// </summary>
        bool ShowRepeatedRecords = true;
        bool ShowAllRecords = true;
        long CountRecords = 100;
        long PercentRecords = 100;
        bool ShowCountRecords = false;
        bool ShowPercentRecords = false;
        bool IsUnChangeAbleReaport = false;
        /// <summary>
        /// Linear search by exact, case-sensitive name. Returns null when the catalog is not loaded
        /// or has no such table.
        /// </summary>
        public TableClass FindTable(string table)
        {
            if (AllTables == null)
                return null;
            foreach (TableClass t in AllTables)
            {
                if (t.Name.Equals(table))
                    return t;
            }
            return null;
        }
        /// <summary>
        /// The table must not be null, since its Fields are read directly. Returns null when the
        /// table has no field list or no field with that exact name.
        /// </summary>
        public FieldClass FindField(TableClass t,string field)
        {
            if (t.Fields == null)
                return null;
            foreach (FieldClass f in t.Fields)
            {
                if (f.Name.Equals(field))
                    return f;
            }
            return null;
        }
        /// <summary>
        /// Removes everything that depends on a table: its selected fields, its conditions, and
        /// every relation where it is either side. Each loop runs from the last index down, so
        /// RemoveAt never shifts a row that is still to be checked.
        /// </summary>
        public void TableUnChecked(TableClass t)
        {
            for (int i = dgvFields.Rows.Count - 1; i >= 0; i--)
            {
                // Matching uses the hidden internal table name, not the displayed Farsi name.
                if (dgvFields.Rows[i].Cells[fTableName.Name].Value.ToString().Equals(t.Name))
                {
                    dgvFields.Rows.RemoveAt(i);
                }
            }
            for (int i = dgvCondition.Rows.Count - 1; i >= 0; i--)
            {
                // Condition rows can lack a table name, so they are tested for null first and
                // skipped.
                if (dgvCondition.Rows[i].Cells[cTableName.Name].Value != null && dgvCondition.Rows[i].Cells[cTableName.Name].Value.ToString().Equals(t.Name))
                {
                    dgvCondition.Rows.RemoveAt(i);
                }
            }

            for (int i = AllRelations.Count - 1; i >= 0; i--)
            {
                if (AllRelations[i].table1.Equals(t.Name) || AllRelations[i].table2.Equals(t.Name))
                    AllRelations.RemoveAt(i);
            }
        }
        /// <summary>
        /// Only lists the table. Its fields are added separately through AddField or TableChecked.
        /// </summary>
        public void AddTable(TableClass t)
        {
            dgvTables.Rows.Add();
            DataGridViewRow dr = dgvTables.Rows[dgvTables.Rows.Count - 1];
            dr.Cells[FarsiTableName.Name].Value = t.FarsiName;
            dr.Cells[TableName.Name].Value = t.Name;
        }
        /// <summary>
        /// Appends one field row. The hidden cells hold the internal table and field names, which
        /// GetGridRowField and SaveReaport read. IsLogical is stored as "1" or "0" text, the form
        /// GetGridRowField compares against.
        /// </summary>
        public void AddField(TableClass t,FieldClass f)
        {
            dgvFields.Rows.Add();
            DataGridViewRow dr = dgvFields.Rows[dgvFields.Rows.Count - 1];
            dr.Cells[fTableName.Name].Value = t.Name;
            dr.Cells[fFarsiTableName.Name].Value = t.FarsiName;
            dr.Cells[FieldName.Name].Value = f.Name;
            dr.Cells[FarsiFieldColumn.Name].Value = f.FarsiName;
            dr.Cells[IsLogical.Name].Value = f.IsLogical?"1":"0";
            dr.Cells[btnUp.Name].ToolTipText = "افزايش اولويت در ليست نمايش";
            dr.Cells[btnDown.Name].ToolTipText = "کاهش اولويت در ليست نمايش";
        }
        /// <summary>
        /// Appends a row for every field of the table, filled the same way as AddField. Existing
        /// rows are not checked, so calling it twice for one table lists its fields twice.
        /// </summary>
        public void TableChecked(TableClass t)
        {
            foreach (FieldClass f in t.Fields)
            {
                dgvFields.Rows.Add();
                DataGridViewRow dr = dgvFields.Rows[dgvFields.Rows.Count - 1];
                dr.Cells[fTableName.Name].Value = t.Name;
                dr.Cells[fFarsiTableName.Name].Value = t.FarsiName;
                dr.Cells[FieldName.Name].Value = f.Name;
                dr.Cells[FarsiFieldColumn.Name].Value = f.FarsiName;
                dr.Cells[IsLogical.Name].Value = f.IsLogical ? "1" : "0";
                dr.Cells[btnUp.Name].ToolTipText = "افزايش اولويت در ليست نمايش";
                dr.Cells[btnDown.Name].ToolTipText = "کاهش اولويت در ليست نمايش";
            }
        }

        /// <summary>
        /// Header clicks come with RowIndex -1 and are ignored. Only the delete button column acts.
        /// </summary>
        private void dgvTables_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow dr = dgvTables.Rows[e.RowIndex];
            if (e.ColumnIndex == btnDeleteTable.Index)
            {
                // TableUnChecked runs before the row is removed, so dependent fields, conditions
                // and relations go first, and nothing is left that points at a table no longer
                // listed.
                TableClass t = FindTable(dr.Cells[TableName.Name].Value.ToString());
                TableUnChecked(t);
                dgvTables.Rows.Remove(dr);
            }


        }

        /// <summary>
        /// Handles the delete, up and down cells of a field row. Field order matters because GetSql
        /// emits columns in row order and CreateGridColumns builds grid columns in the same order.
        /// </summary>
        private void dgvFields_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow dr = dgvFields.Rows[e.RowIndex];
            if (e.ColumnIndex == btnDeleteField.Index)
            {
                dgvFields.Rows.Remove(dr);
                return;
            }
            ////UP
            if (e.ColumnIndex == btnUp.Index)
            {
                // The first row cannot move up. The down branch stops at the last row the same
                // way.
                if (dr.Index == 0)//For First Record
                    return;
                // Moving a row means swapping every cell value, hidden ones included, with its
                // neighbour; the row objects stay where they are. Example: clicking up on row 2
                // exchanges all values of rows 2 and 1.
                foreach (DataGridViewColumn dc in dgvFields.Columns)
                {
                    object temp = dgvFields.Rows[dr.Index].Cells[dc.Name].Value;
                    dgvFields.Rows[dr.Index].Cells[dc.Name].Value = dgvFields.Rows[dr.Index - 1].Cells[dc.Name].Value;
                    dgvFields.Rows[dr.Index - 1].Cells[dc.Name].Value = temp;
                }
            }
            else if (e.ColumnIndex == btnDown.Index)
            {
                if (dr.Index == dgvFields.Rows.Count - 1)//For Last Record
                    return;
                foreach (DataGridViewColumn dc in dgvFields.Columns)
                {
                    object temp = dgvFields.Rows[dr.Index].Cells[dc.Name].Value;
                    dgvFields.Rows[dr.Index].Cells[dc.Name].Value = dgvFields.Rows[dr.Index + 1].Cells[dc.Name].Value;
                    dgvFields.Rows[dr.Index + 1].Cells[dc.Name].Value = temp;
                }
            }

        }

        /// <summary>
        /// True when the table appears on either side of any relation. GetSql uses this to decide
        /// which tables the join chain covers and which must be listed separately.
        /// </summary>
        private bool FindTableInRealation(string table)
        {
            foreach (RelationClass r in AllRelations)
            {
                if (r.table1.Equals(table))
                    return true;
                if (r.table2.Equals(table))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the current cell and focus to a given cell so the user sees which row failed
        /// validation. An index past the end is ignored, and any error while setting the cell is
        /// swallowed, so a failed focus never blocks the message that follows.
        /// </summary>
        private void gotoCell(DataGridView dgv, int rowInd, string cellName)
        {

            if (rowInd > dgv.Rows.Count - 1)
                return;
            try
            {
                dgv.CurrentCell = dgv.Rows[rowInd].Cells[cellName];
                dgv.Focus();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Requires at least one table and one field. Then every field with an aggregate other than
        /// COUNT must be numeric in the catalog, because only COUNT makes sense on text. The first
        /// bad row is focused, a message is shown, and false is returned.
        /// </summary>
        private bool IsDataEntryValid()
        {
            if (dgvTables.Rows.Count == 0)
            {
                common.FarsiMSGBox.Show("هيچ جدول ورودي انتخاب نشده است");
                return false;
            }

            if (dgvFields.Rows.Count == 0)
            {
                common.FarsiMSGBox.Show("هيچ فيلدي انتخاب نشده است");
                return false;
            }

            bool blnHasFunction = false;
            List<GridFieldClass> SelectedFields = new List<GridFieldClass>();
            foreach (DataGridViewRow dr in dgvFields.Rows)
            {
                // The flag is reset per row, so it tells only whether this row has an aggregate.
                blnHasFunction = false;
                GridFieldClass f1 = GetGridRowField(dr, ref blnHasFunction);
                if (f1 != null)
                {
                    if (blnHasFunction && !f1.Function.ToUpper().Equals("COUNT"))
                    {
                        FieldClass f2 = FindField(FindTable(f1.Table), f1.Field);
                        if (!f2.IsNumeric)
                        {
                            gotoCell(dgvFields, dr.Index, FarsiFieldColumn.Name);
                            dr.Selected = true;
                            common.FarsiMSGBox.Show("محاسبه فقط بر روي فيلد هاي عددي قابل انجام است");
                            return false;
                        }
                    }
                    
                }
            }
            return true;
        }
        /// <summary>
        /// Converts one field row into a GridFieldClass. SelectedName is the bracketed
        /// [table].[field] used in GROUP BY and ORDER BY. sqlName is the SELECT expression.
        /// gridName is the alias, which is also the grid column key. gridTitle is the caption.
        /// HasFunction is only ever set to true here and never cleared, so a caller sharing one
        /// flag across rows learns whether any row has an aggregate.
        /// </summary>
        private GridFieldClass GetGridRowField(DataGridViewRow dr,ref bool HasFunction)
        {
            string Function = "";
            if(dr.Cells[FunctionType.Name].Value!=null && !dr.Cells[FunctionType.Name].Value.ToString().Equals(""))
            {
                Function = dr.Cells[FunctionType.Name].Value.ToString();
            }
            // The Farsi label is kept so the aggregate column caption can show it next to the
            // field title.
            string FunctionInFarsi = Function;
            // Maps the Farsi calculation choices to SUM, AVG, COUNT, MIN or MAX. The
            // no-calculation choice, and any value not listed, leaves the function empty or
            // unchanged.
            switch(Function)
            {
                case "جمع":
                    Function = "SUM";
                    break;
                case "ميانگين":
                    Function = "AVG";
                    break;
                case "تعداد":
                    Function = "COUNT";
                    break;
                case "کمترين":
                    Function = "MIN";
                    break;
                case "بيشترين":
                    Function = "MAX";
                    break;
                case "بدون محاسبه":
                    Function = "";
                    break;

            }
            GridFieldClass f11 = new GridFieldClass();
            f11.order = 0;
            f11.Function = Function;
            f11.Table = dr.Cells[fTableName.Name].Value.ToString();
            f11.Field = dr.Cells[FieldName.Name].Value.ToString();
            // Any sort type other than empty or the none item turns sorting on with order 1. The
            // descending choice adds DESC; ascending leaves orderType empty, which is ascending by
            // default.
            if(dr.Cells[SortType.Name].Value!=null && !dr.Cells[SortType.Name].Value.ToString().Equals("") && !dr.Cells[SortType.Name].Value.ToString().Equals("هيچکدام"))
            {
                f11.order = 1;
                f11.orderType = "";
                if (dr.Cells[SortType.Name].Value.ToString().Equals("نزولي"))
                    f11.orderType = "DESC";
            }
            // The sort number overrides the order. The no-order item resets it to 0, which turns
            // sorting off. Digits 1 to 9 become the sort position. So a row with a sort type but
            // no sort number sorts at position 1.
            if (dr.Cells[SortNo.Name].Value != null)
            {
                if (dr.Cells[SortNo.Name].Value.ToString().Equals("بدون ترتيب"))
                {
                    f11.order = 0;
                }
                else if (!dr.Cells[SortNo.Name].Value.ToString().Equals(""))
                {
                    f11.order = Convert.ToInt32(dr.Cells[SortNo.Name].Value.ToString());
                }
                
            }
            // Example: table Orders and field Amount give SelectedName [Orders].[Amount] and
            // sqlName [Orders].[Amount] AS OrdersAmount. The alias is the two names joined with no
            // separator.
            f11.SelectedName = "[" + dr.Cells[fTableName.Name].Value.ToString() + "].[" + dr.Cells[FieldName.Name].Value.ToString() + "]";
            f11.sqlName = "[" + dr.Cells[fTableName.Name].Value.ToString() + "].[" + dr.Cells[FieldName.Name].Value.ToString() + "] AS " + dr.Cells[fTableName.Name].Value.ToString() + dr.Cells[FieldName.Name].Value.ToString();


            f11.gridTitle = dr.Cells[FarsiFieldColumn.Name].Value.ToString();
            // This must match the alias in sqlName, because the GridEX column created with this
            // key binds to the DataTable column of that name.
            f11.gridName = dr.Cells[fTableName.Name].Value.ToString() + dr.Cells[FieldName.Name].Value.ToString();
            // Yes/no fields are rewritten to return Farsi yes or no text instead of 0/1. Access
            // gets IIF; other engines get a CASE with the alias=expression form, which maps any
            // other value to '-'.
            if (dr.Cells[IsLogical.Name].Value.ToString().Equals("1"))
            {
                if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.Access)
                {
                    f11.sqlName = "(IIF(" + f11.SelectedName + "=1,'بله','خير')) AS " + f11.gridName;
                }
                else if (common.ConnectionSetting.CurrentDatabaseType != common.DatabaseType.Access)
                {
                    f11.sqlName = f11.gridName + "=case " + f11.SelectedName + "  when 0 then N'خير'  when 1 then N'بله' 	else '-' End";
                }
                
            }

            f11.IsFunction = false;
            // An aggregate replaces the expression, alias and caption. Example: SUM on
            // Orders.Amount gives SUM([Orders].[Amount]) AS SUMOFOrdersAmount. The order is forced
            // to 0 so aggregated columns never appear in ORDER BY.
            if (!Function.Equals(""))
            {
                f11.order = 0;
                HasFunction = true;
                f11.IsFunction = true;
                f11.sqlName = Function + "([" + dr.Cells[fTableName.Name].Value.ToString() + "].[" + dr.Cells[FieldName.Name].Value.ToString() + "]) AS " +
                    Function + "OF" + dr.Cells[fTableName.Name].Value.ToString() + dr.Cells[FieldName.Name].Value.ToString();

                f11.gridTitle = FunctionInFarsi + " " + dr.Cells[FarsiFieldColumn.Name].Value.ToString();
                f11.gridName = Function + "OF" + dr.Cells[fTableName.Name].Value.ToString() + dr.Cells[FieldName.Name].Value.ToString();

                
            }
            return f11;

        }

        /// <summary>
        /// Builds one parenthesised predicate from a condition row, or an empty string for an
        /// unknown operation so GetWhereCluse skips it. The field must exist in the catalog, since
        /// fc.IsNumeric is read in every branch.
        /// </summary>
        private string GetGridRowCondition(DataGridViewRow dr)
        {
            // A row with no operation chosen is treated as plain equality.
            string Operation = "=";
            FieldClass fc = FindField(FindTable(dr.Cells[cTableName.Name].Value.ToString()),dr.Cells[cFieldName.Name].Value.ToString());
            if (dr.Cells[this.Operation.Name].Value!=null && !dr.Cells[this.Operation.Name].Value.ToString().Equals(""))
            {
                Operation = dr.Cells[this.Operation.Name].Value.ToString();
            }
            string ConditionValue = (string)dr.Cells[this.ConditionValue.Name].Value;
            if(ConditionValue==null)
            {
                ConditionValue = "";
            }
            // The value is normalised by RepairFarsiText and then single quotes are doubled. Every
            // branch below places it inside N'...' literals, so the doubling keeps a quote from
            // closing the literal.
            ConditionValue = common.commonFunction.RepairFarsiText(ConditionValue);
            ConditionValue = ConditionValue.Replace("'", "''");
            string field = "[" + dr.Cells[cTableName.Name].Value.ToString() + "].[" + dr.Cells[cFieldName.Name].Value.ToString() + "]";
            // Computed once here. Only the numeric comparison branches use it.
            string numericValue = NumericLiteral(ConditionValue);
            // Per operation, the word null in any letter case becomes IS NULL for equals,
            // contains, starts-with and ends-with, and NOT(... IS NULL) for not-equals and the
            // ordered comparisons. For a numeric field an empty value counts as 0. Example: field
            // [T].[Qty] with greater-than and an empty value yields ([T].[Qty]>0).
            switch (Operation)
            {
                case "=":
                    if(ConditionValue.ToLower().Equals("null"))
                        return "(" + field+" IS NULL)";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + "=0)";
                        else 
                            return "(" + field + "=" + numericValue + ")";
                    }
                    else
                        return "(" + field + "=N'" + ConditionValue + "')";
                // Same output as the default "=" case, for the Farsi equals choice.
                case "مساوی با":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(" + field+" IS NULL)";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + "=0)";
                        else 
                            return "(" + field + "=" + numericValue + ")";
                    }
                    else
                        return "(" + field + "=N'" + ConditionValue + "')";
                case "مخالف با":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(NOT(" + field + " IS NULL))";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + "<>0)";
                        else 
                            return "(" + field + "<>" + numericValue + ")";
                    }
                    else
                        return "(" + field + "<>N'" + ConditionValue + "')";
                case "بزرگتر از":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(NOT(" + field + " IS NULL))";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + ">0)";
                        else
                            return "(" + field + ">" + numericValue + ")";
                    }
                    else
                        return "(" + field + ">N'" + ConditionValue + "')";
                case "بزرگتر مساوي با":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(NOT(" + field + " IS NULL))";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + ">=0)";
                        else
                            return "(" + field + ">=" + numericValue + ")";
                    }
                    else
                        return "(" + field + ">=N'" + ConditionValue + "')";
                case "کوچکتر از":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(NOT(" + field + " IS NULL))";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + "<0)";
                        else
                            return "(" + field + "<" + numericValue + ")";
                    }
                    else
                        return "(" + field + "<N'" + ConditionValue + "')";
                case "کوچکتر مساوي با":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(NOT(" + field + " IS NULL))";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(" + field + "<=0)";
                        else
                            return "(" + field + "<=" + numericValue + ")";
                    }
                    else
                        return "(" + field + "<=N'" + ConditionValue + "')";
                // For numeric fields, the LIKE branches compare against STR(field), so a number
                // can be matched as text. Example: contains 12 on [T].[Qty] yields (STR([T].[Qty])
                // LIKE N'%12%').
                case "شامل":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(" + field+" IS NULL)";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(STR(" + field + ") LIKE N'%0%')";
                        else 
                            return "(STR(" + field + ") LIKE N'%" + ConditionValue + "%')";
                    }
                    else
                        return "(" + field + " LIKE N'%" + ConditionValue + "%')";
                // The pattern keeps the value at the start, as value%. The ends-with case below
                // uses %value.
                case "شروع شود با":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(" + field+" IS NULL)";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(STR(" + field + ") LIKE N'0%')";
                        else 
                            return "(STR(" + field + ") LIKE N'" + ConditionValue + "%')";
                    }
                    else
                        return "(" + field + " LIKE N'" + ConditionValue + "%')";
                case "ختم شود به":
                    if (ConditionValue.ToLower().Equals("null"))
                        return "(" + field+" IS NULL)";
                    else if (fc.IsNumeric)
                    {
                        if (ConditionValue.Equals(""))
                            return "(STR(" + field + ") LIKE N'%0')";
                        else 
                            return "(STR(" + field + ") LIKE N'%" + ConditionValue + "')";
                    }
                    else
                        return "(" + field + " LIKE N'%" + ConditionValue + "')";
                default:
                    return "";
                
            }

        }

        /// <summary>
        /// Parses with the invariant culture so the decimal point is always a dot whatever the
        /// machine locale. Example: "1e3" gives 1000, and "12.5" stays 12.5. Text that does not
        /// parse falls back to an N'...' string literal.
        /// </summary>
        private static string NumericLiteral(string value)
        {
            decimal number;
            if (decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "N'" + value + "'";
        }

        /// <summary>
        /// Joins the row predicates from left to right, wrapping everything built so far in
        /// parentheses before each new one. Each later row's MixType picks OR for the Farsi "or"
        /// item and AND otherwise. The first row's MixType is never read. Example: rows A, B (or),
        /// C (and) give ((A) OR B) AND C.
        /// </summary>
        private string GetWhereCluse()
        {
            string cluse = "";
            foreach (DataGridViewRow dr in dgvCondition.Rows)
            {
                string str = GetGridRowCondition(dr);
                if (!str.Equals(""))
                {
                    if (cluse.Equals(""))
                        cluse = str;
                    else
                    {
                        string strMixType = "AND";
                        if (dr.Cells[MixType.Name].Value != null && !dr.Cells[MixType.Name].Value.ToString().Equals("") && dr.Cells[MixType.Name].Value.ToString().Equals("يا"))
                            strMixType = "OR";

                        if (strMixType.Equals("OR"))
                            cluse = "(" + cluse + ") OR " + str;
                        else
                            cluse = "(" + cluse + ") AND " + str;
                    }
                }

            }
            // With no usable condition the clause is empty, so GetSql adds nothing.
            if (cluse.Equals(""))
                return "";
            else
                return " WHERE " + cluse;
        }

        /// <summary>
        /// Sorts the list in place by ascending order with a selection sort. The sort is not
        /// stable, so fields with equal order may swap. It then lists only fields with a non-zero
        /// order in ORDER BY. Example: orders 2, 0, 1 sort to 0, 1, 2, which yields ORDER BY on the
        /// order-1 field and then the order-2 field. Because the sort works in place, the caller's
        /// list is reordered too.
        /// </summary>
        private string GetOrderByCluse(List<GridFieldClass> SelectedFields)
        {
            string cluse = "";
            for (int i = 0; i < SelectedFields.Count - 1; i++)
            {
                int min = i;
                for (int j = i + 1; j < SelectedFields.Count; j++)
                {
                    if (SelectedFields[min].order > SelectedFields[j].order)
                    {
                        min = j;
                    }
                }
                if (min != i)
                {
                    GridFieldClass temp = SelectedFields[i];
                    SelectedFields[i] = SelectedFields[min];
                    SelectedFields[min] = temp;
                }
            }

            foreach (GridFieldClass dr in SelectedFields)
            {
                if (dr.order != 0)
                {
                    if (cluse.Equals(""))
                    {
                        cluse = " ORDER BY " + dr.SelectedName + " "+dr.orderType;
                    }
                    else
                    {

                        cluse = cluse + ", " + dr.SelectedName + " " + dr.orderType;
                    }
                }
            }

            return cluse;

        }
        /// <summary>
        /// Builds the full statement in this order: SELECT with optional DISTINCT and TOP, then
        /// columns, FROM, WHERE, optional GROUP BY, then ORDER BY. Shared state it reads: the three
        /// grids, AllRelations, chkRowIndex and the settings flags. TOP is added only when a count
        /// or percent limit is on.
        /// </summary>
        public string GetSql()
        {
            string sql = " SELECT ";
            if (!ShowRepeatedRecords)
                sql += " DISTINCT ";

            if(ShowCountRecords)
                sql +=" TOP " + CountRecords.ToString() + " ";
            else if(ShowPercentRecords)
                sql +=" TOP " + PercentRecords.ToString() + " PERCENT ";

            int fieldCnt = 0;
            bool blnHasFunction = false;
            // A constant 0 column is selected as a placeholder for row numbers. RepairDataSet and
            // dgvData_FormattingRow fill in the real numbers. It counts as a field, so the first
            // real column gets a leading comma.
            if (chkRowIndex.Checked)
            {
                sql += " 0 AS dgvRowIndex ";
                fieldCnt++;
            }
            List<GridFieldClass> SelectedFields = new List<GridFieldClass>();
            foreach (DataGridViewRow dr in dgvFields.Rows)
            {
                GridFieldClass f1 = GetGridRowField(dr, ref blnHasFunction);
                if (f1 != null)
                {
                    SelectedFields.Add(f1);
                    fieldCnt++;
                    if (fieldCnt == 1)
                    {
                        sql = sql + " " + f1.sqlName;
                    }
                    else
                    {
                        sql = sql + ", " + f1.sqlName;
                        
                    }
                }
                
            }

            sql += " FROM ";

            // The counter is reused to track how many FROM items have been written, first by joins
            // and then by unrelated tables.
            fieldCnt = 0;
            string strReal = "";
            // Each relation wraps the chain built so far in a new parenthesis, which is the
            // nesting Access needs for multiple joins. Only the first relation writes its table1,
            // unbracketed. Example: relations A=B (inner) and B=C (left) give ((A INNER JOIN [B]
            // ON ...) LEFT ... JOIN [C] ON ...).
            foreach (RelationClass r1 in AllRelations)
            {
                fieldCnt++;
                strReal = "(" + strReal;

                if (fieldCnt == 1)
                    strReal = strReal + r1.table1 + " ";

                if (r1.joinType == JoinTypes.equal)
                    strReal = strReal + "INNER JOIN [" + r1.table2 + "] ON [" + r1.table1 + "].[" + r1.field1 + "]=[" + r1.table2 + "].[" + r1.field2 + "] ";
                else if (r1.joinType == JoinTypes.table1)
                {
                    strReal += "LEFT ";
                    // SQL Server and OleDB connections get LEFT OUTER; other database types get
                    // plain LEFT. The RIGHT branch below does the same.
                    if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.SQLServer || common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.OleDB)
                    {
                        strReal += " OUTER ";
                    }
                    strReal = strReal + " JOIN [" + r1.table2 + "] ON [" + r1.table1 + "].[" + r1.field1 + "]=[" + r1.table2 + "].[" + r1.field2 + "] ";
                }
                else
                {
                    strReal += "RIGHT ";
                    if (common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.SQLServer || common.ConnectionSetting.CurrentDatabaseType == common.DatabaseType.OleDB)
                    {
                        strReal += " OUTER ";
                    }
                    strReal = strReal + " JOIN [" + r1.table2 + "] ON [" + r1.table1 + "].[" + r1.field1 + "]=[" + r1.table2 + "].[" + r1.field2 + "] ";
                }
                strReal += ")";

            }
            sql += strReal;
            // Selected tables that appear in no relation are added to FROM separated by commas, so
            // they form a cross product with the join chain. The first one gets no comma only if
            // no relation was written.
            foreach (DataGridViewRow dr in dgvTables.Rows)
            {
                if (!FindTableInRealation(dr.Cells[TableName.Name].Value.ToString()))
                {
                    fieldCnt++;
                    if (fieldCnt == 1)
                    {
                        sql = sql + dr.Cells[TableName.Name].Value.ToString() + " ";
                    }
                    else
                    {
                        sql = sql + ", " + dr.Cells[TableName.Name].Value.ToString() + " ";
                        
                    }
                }

            }

            sql += GetWhereCluse();
            // When any field has an aggregate, every non-aggregated field goes into GROUP BY by
            // its bracketed name.
            if (blnHasFunction)
            {
                string GroupByCluse = "";
                foreach (GridFieldClass r in SelectedFields)
                {
                    if (!r.IsFunction)
                    {
                        if (GroupByCluse.Equals(""))
                            GroupByCluse = " GROUP BY " + r.SelectedName;
                        else 
                            GroupByCluse = GroupByCluse+", " + r.SelectedName;
                    }
                }
                sql += GroupByCluse;
            }

            sql += GetOrderByCluse(SelectedFields);
            return sql;
        }
        /// <summary>
        /// Validates the design, shows a progress form, and installs the grid columns before
        /// querying, so the bound table's columns match the grid keys. It then binds a copy of the
        /// result, renames the kept DataSet's columns for export, and reapplies saved groupings. On
        /// any failure the DataSet is cleared, so exports report that the report has not been run.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            
            if (!IsDataEntryValid())
            {
                return;
            }
            common.frmProgress f=new common.frmProgress();
            f.TopLevel = true;
            f.Show();
            f.progressBar1.Value = 0;
            f.progressBar1.Maximum = 3;
            // Lets the progress form paint before the blocking query starts.
            Application.DoEvents();
            common.DBAccess dbAccess = common.commonFunction.getDB();
            dbAccess.SelectSql = GetSql();
            CreateGridColumns();
            try
            {
                 CurrentDataSet = dbAccess.GetDataSet();
                 f.progressBar1.Value += 1;
                 Application.DoEvents();
                
                 int rowCnt = 0;
                 if (!common.commonFunction.isDataSetEmpty(CurrentDataSet))
                 {
                     rowCnt = CurrentDataSet.Tables[0].Rows.Count;
                 }
                
                 // The grid gets a copy, so the numbering and column renames made to
                 // CurrentDataSet afterwards do not change the columns the grid is bound to.
                 dgvData.SetDataBinding(CurrentDataSet.Tables[0].Copy(), "Data");
                 f.Close();
                 // The total row's row-number cell shows the record count. The count stays 0 when
                 // the DataSet is empty.
                 if (chkRowIndex.Checked)
                 {
                     if(dgvData.TotalRow == Janus.Windows.GridEX.InheritableBoolean.True)
                        dgvData.GetTotalRow().Cells["dgvRowIndex"].Text = rowCnt.ToString();
                 }
                 RepairDataSet();
                 
                 // Groups are matched by grid column key, that is gridName, so a saved group only
                 // returns if a column with the same key exists after the run.
                 foreach (string s in GroupColumns)
                 {
                     foreach (GridEXColumn gc in dgvData.RootTable.Columns)
                     {
                         if (s.Equals(gc.Key))
                         {
                             dgvData.RootTable.Groups.Add(gc);
                         }
                     }
                 }
                 dbAccess.Clear();
                
            }
            catch(Exception e1)
            {
                 dbAccess.Clear();
                 CurrentDataSet = null;
                 f.Close();
                common.FarsiMSGBox.Show("اين گزارش قابل اجرا نمي باشد" + "\n" + e1.Message);
            }
                                
        }
        /// <summary>
        /// Writes 1, 2, 3 and so on into the row-number column, then renames every DataTable column
        /// to the grid caption at the same index. It relies on CreateGridColumns adding grid
        /// columns in the same order as the SELECT list. Repeated captions get a numeric suffix.
        /// Example: two columns captioned X become X and X1. These names become the export headers.
        /// </summary>
        private void RepairDataSet()
        {
            if (CurrentDataSet == null)
                return;
          
            int i = 1;
            if (chkRowIndex.Checked)
            {
                i = 1;
                foreach (DataRow dr in CurrentDataSet.Tables[0].Rows)
                {
                    dr["dgvRowIndex"]=Convert.ToString(i);
                    i++;
                }
            }
            List<string> Captions = new List<string>();
            for (int k = 0; k < CurrentDataSet.Tables[0].Columns.Count; k++)
            {
                CurrentDataSet.Tables[0].Columns[k].Caption = dgvData.RootTable.Columns[k].Caption;
                if (Captions.IndexOf(dgvData.RootTable.Columns[k].Caption) >= 0)
                {
                    int p=1;
                    while (Captions.IndexOf(dgvData.RootTable.Columns[k].Caption + p.ToString()) >= 0)
                    { p++; }
                    CurrentDataSet.Tables[0].Columns[k].ColumnName = dgvData.RootTable.Columns[k].Caption + p.ToString();
                    Captions.Add(dgvData.RootTable.Columns[k].Caption + p.ToString());
                }
                else
                {
                    CurrentDataSet.Tables[0].Columns[k].ColumnName = dgvData.RootTable.Columns[k].Caption;
                    Captions.Add(dgvData.RootTable.Columns[k].Caption);
                }
            }
        }
        /// <summary>
        /// Creates a new GridEX table with one text column per selected field, plus the row-number
        /// column when enabled. Each key is the field's gridName, so binding matches columns by SQL
        /// alias. Numeric currency fields get digit grouping. Numeric date fields are formatted
        /// with the ####/##/## mask. The new RootTable replaces the old one along with its groups.
        /// </summary>
        private void CreateGridColumns()
        {
            GridEXTable gt = new GridEXTable();
            GridFieldClass f1;
            bool blnHasFunction = false;
            if (chkRowIndex.Checked)
            {
                GridEXColumn c = gt.Columns.Add("dgvRowIndex", ColumnType.Text, EditType.NoEdit);
                c.Caption = "رديف";
                c.Width = 60;
                c.Key = "dgvRowIndex";
                // Sum is set as the aggregate, but btnRun_Click overwrites the total cell text
                // with the row count afterwards.
                c.AggregateFunction = AggregateFunction.Sum;
            }
            foreach (DataGridViewRow dr in dgvFields.Rows)
            {
                 f1 = GetGridRowField(dr, ref blnHasFunction);
                 if (f1 != null)
                 {
                     // Every selected field must still be in the catalog, since f2 is read without
                     // a null check.
                     FieldClass f2 = FindField(FindTable(f1.Table), f1.Field);
                     GridEXColumn c = gt.Columns.Add(f1.gridName, ColumnType.Text, EditType.Default);
                     c.Caption = f1.gridTitle;
                     c.Width = 80;
                     c.Key = f1.gridName;
                     c.AllowRemove = InheritableBoolean.True;
                     if (f2.IsNumeric)
                     {
                         if (f2.IsCurrency)
                         {
                             c.FormatString = "###,###,###,###,###,###,###";
                         }
                         else if (f2.IsDate)
                         {
                             c.FormatString = "####/##/##";
                         }
                     }
                     
                 }

            }
            dgvData.RootTable = gt;
        }

        /// <summary>
        /// Relations need at least two selected tables. The dialog receives the selected tables and
        /// current relations, and AllRelations is replaced only when the dialog ends in the NEXT
        /// state.
        /// </summary>
        private void btnSetRealation_Click(object sender, EventArgs e)
        {
            List<TableClass> SelectedTabels = new List<TableClass>();
            foreach (DataGridViewRow dr in dgvTables.Rows)
            {
                SelectedTabels.Add(FindTable(dr.Cells[TableName.Name].Value.ToString()));
            }
            if(SelectedTabels.Count<2)
            {
                common.FarsiMSGBox.Show("براي ايجاد روابط بايد حداقل 2 جدول را انتخاب نمود");
                return;
            }

            frmSetRelations f = new frmSetRelations(SelectedTabels.ToArray(),AllRelations.ToArray());
            f.ShowDialog();
            if (f.winState == common.vars.NEXT_STATE)
            {
                AllRelations = f.GetRelations();
            }
        }

        /// <summary>
        /// When the first grid column is the row-number column, its text is set from the row's
        /// position in the grid, so numbering follows grouping and sorting in the grid rather than
        /// the order of the query.
        /// </summary>
        private void dgvData_FormattingRow(object sender, RowLoadEventArgs e)
        {
            if (dgvData.RootTable.Columns[0].Key.Equals("dgvRowIndex"))
                e.Row.Cells["dgvRowIndex"].Text = e.Row.AbsolutePosition.ToString();
        }

        /// <summary>
        /// Exports CurrentDataSet, whose column names are the captions set by RepairDataSet. Any
        /// existing file is deleted first. The file written by the export library is re-read as
        /// UTF-8 and written back as UTF-16, then opened through Explorer.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
           
            if (CurrentDataSet == null)
            {
                common.FarsiMSGBox.Show("اطلاعات گزارش بازسازي نشده است" + 
                                                    "\n" + 
                                                    "براي باز سازي گزارش بر روي دکمه اجراي گزارش کليک کنيد");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = ReaportManager.ReportsDefaultPath;
            dlg.Filter = "*.xls|*.xls";
            dlg.DefaultExt = "xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dlg.FileName))
                {
                    File.Delete(dlg.FileName);
                }
                Export myExport = new Export("Win");
                myExport.ExportDetails(CurrentDataSet.Tables[0].Copy(), Export.ExportFormat.Excel, dlg.FileName);
                string[] lines = File.ReadAllLines(dlg.FileName, Encoding.UTF8);
                File.WriteAllLines(dlg.FileName, lines, Encoding.Unicode);
                Process.Start("explorer.exe", dlg.FileName);
            }
        }

        /// <summary>
        /// Same flow as the Excel export, but written through SaveDataSetToText.
        /// </summary>
        private void btnExportText_Click(object sender, EventArgs e)
        {
            if (CurrentDataSet == null)
            {
                common.FarsiMSGBox.Show("اطلاعات گزارش بازسازي نشده است" +
                                                    "\n" +
                                                    "براي باز سازي گزارش بر روي دکمه اجراي گزارش کليک کنيد");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = ReaportManager.ReportsDefaultPath;
            dlg.Filter = "*.txt|*.txt";
            dlg.DefaultExt = "txt";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(dlg.FileName))
                {
                    File.Delete(dlg.FileName);
                }
                SaveDataSetToText(dlg.FileName);
                Process.Start("explorer.exe", dlg.FileName);
            }
        }
        /// <summary>
        /// Writes comma-separated UTF-8 text with a header line of column names. Every line, header
        /// included, ends with a trailing comma. Database nulls are DBNull, whose ToString is
        /// empty, so they become empty fields. Values are not quoted, so commas inside values are
        /// written as they are.
        /// </summary>
        public void SaveDataSetToText(string textFileName)
        {
            string separator = ",";
            DataSet ds =CurrentDataSet;
            string aLine = "";
            List<string> lines = new List<string>();
            for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
            {
                aLine = aLine + ds.Tables[0].Columns[i].ColumnName + separator;
            }
            lines.Add(aLine);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                aLine = "";
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    if (dr[i] == null)
                        aLine += separator;
                    else
                        aLine = aLine + dr[i].ToString() + separator;
                }
                lines.Add(aLine);
            }
            File.WriteAllLines(textFileName, lines.ToArray(), Encoding.UTF8);
        }
        /// <summary>
        /// Prints the GridEX through the Janus print document. The page-setup dialog comes first.
        /// If the print dialog is then confirmed, a print preview opens, and printing is started
        /// from that preview.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            GridEXPrintDocument printDoc = new GridEXPrintDocument();

            printDoc.ExpandFarColumn = true;
            printDoc.GridEX = dgvData;
            printDoc.RepeatHeaders = true;

            PageSetupDialog pageSetupDialog = new PageSetupDialog();
            pageSetupDialog.Document = printDoc;
            pageSetupDialog.EnableMetric = true;
            pageSetupDialog.AllowPrinter = true;
            pageSetupDialog.AllowOrientation = true;
            pageSetupDialog.AllowPaper = true;
            pageSetupDialog.AllowMargins = true;
            if (pageSetupDialog.ShowDialog() == DialogResult.OK)
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.AllowCurrentPage = true;
                printDialog.AllowSelection = true;
                printDialog.AllowSomePages = true;
                printDialog.Document = printDoc;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    PrintPreviewDialog frmPreview = new PrintPreviewDialog();
                    frmPreview.Document = printDoc;
                    frmPreview.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Saves the whole design as a DataSet named Reaport with six tables: Tables, Fields,
        /// Conditions, Relations, Setting and Groups. All values are stored as strings. The DataSet
        /// is packed with common.DataPacker and written to CurrentFileName, which must already be
        /// set. OpenReport reads the same table and column names back, so renaming any of them
        /// breaks loading.
        /// </summary>
        private void SaveReaport()
        {
            DataSet ds = new DataSet("Reaport");
            System.Data.DataTable dt = new System.Data.DataTable("Tables");
            dt.Columns.Add("TableName");
            foreach (DataGridViewRow dr in dgvTables.Rows)
            {
                DataRow dr1 = dt.NewRow();
                dr1["TableName"] = dr.Cells[TableName.Name].Value.ToString();
                dt.Rows.Add(dr1);
            }
            ds.Tables.Add(dt);

            dt = new System.Data.DataTable("Fields");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("TableName");
            dt.Columns.Add("SortType");
            dt.Columns.Add("SortNo");
            dt.Columns.Add("FunctionType");
            dt.Columns.Add("RowIndex");
            // Fields are written in grid row order, and that order is how they come back. RowIndex
            // is stored but OpenReport does not read it.
            foreach (DataGridViewRow dr in dgvFields.Rows)
            {
                DataRow dr1 = dt.NewRow();
                dr1["FieldName"] = dr.Cells[FieldName.Name].Value.ToString();
                dr1["TableName"] = dr.Cells[fTableName.Name].Value.ToString();
                dr1["SortType"] = dr.Cells[SortType.Name].Value == null ? "" : dr.Cells[SortType.Name].Value.ToString();
                dr1["SortNo"] = dr.Cells[SortNo.Name].Value == null ? "" : dr.Cells[SortNo.Name].Value.ToString();
                dr1["FunctionType"] = dr.Cells[FunctionType.Name].Value == null ? "" : dr.Cells[FunctionType.Name].Value.ToString();
                dr1["RowIndex"] = dr.Index.ToString();
                dt.Rows.Add(dr1);
            }
            ds.Tables.Add(dt);

            dt = new System.Data.DataTable("Conditions");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("TableName");
            dt.Columns.Add("FarsiFieldName");
            dt.Columns.Add("MixType");
            dt.Columns.Add("Operation");
            dt.Columns.Add("ConditionValue");
            foreach (DataGridViewRow dr in dgvCondition.Rows)
            {
                DataRow dr1 = dt.NewRow();
                dr1["FieldName"] = dr.Cells[cFieldName.Name].Value.ToString();
                dr1["TableName"] = dr.Cells[cTableName.Name].Value.ToString();
                // The combined Farsi caption is stored for reference only. OpenReport rebuilds
                // captions from the catalog.
                dr1["FarsiFieldName"] = dr.Cells[cFieldTitle.Name].Value.ToString() + " از " + dr.Cells[cTableTitle.Name].Value.ToString();
                dr1["MixType"] = dr.Cells[MixType.Name].Value == null ? "" : dr.Cells[MixType.Name].Value.ToString();
                dr1["Operation"] = dr.Cells[Operation.Name].Value == null ? "" : dr.Cells[Operation.Name].Value.ToString();
                dr1["ConditionValue"] = dr.Cells[ConditionValue.Name].Value == null ? "" : dr.Cells[ConditionValue.Name].Value.ToString();
                dt.Rows.Add(dr1);
            }
            ds.Tables.Add(dt);

            dt = new System.Data.DataTable("Relations");
            dt.Columns.Add("table1");
            dt.Columns.Add("field1");
            dt.Columns.Add("table2");
            dt.Columns.Add("field2");
            dt.Columns.Add("joinType");

            foreach (RelationClass r in AllRelations)
            {
                DataRow dr1 = dt.NewRow();
                dr1["table1"] = r.table1;
                dr1["field1"] = r.field1;
                dr1["table2"] = r.table2;
                dr1["field2"] = r.field2;
                // The join type is stored as its integer value and cast back in OpenReport, so the
                // JoinTypes enum values must stay the same.
                dr1["joinType"] = Convert.ToString((int)r.joinType);
                dt.Rows.Add(dr1);
            }
            ds.Tables.Add(dt);
            dt = new System.Data.DataTable("Setting");
            dt.Columns.Add("chkRowIndex");
            dt.Columns.Add("ShowRepeatedRecords");
            dt.Columns.Add("ShowAllRecords");
            dt.Columns.Add("ShowCountRecords");
            dt.Columns.Add("CountRecords"); 
            dt.Columns.Add("ShowPercentRecords");
            dt.Columns.Add("PercentRecords");
            dt.Columns.Add("IsUnChangeAbleReaport");

            DataRow x=dt.NewRow();
            x["chkRowIndex"] = chkRowIndex.Checked?"1":"0";
            x["ShowRepeatedRecords"] = ShowRepeatedRecords?"1":"0";
            x["ShowAllRecords"] = ShowAllRecords?"1":"0";
            x["ShowCountRecords"] = ShowCountRecords?"1":"0";
            x["CountRecords"] = CountRecords.ToString();
            x["ShowPercentRecords"] = ShowPercentRecords ? "1" : "0";
            x["PercentRecords"] = PercentRecords.ToString();
            x["IsUnChangeAbleReaport"] = IsUnChangeAbleReaport ? "1" : "0";
            dt.Rows.Add(x);
            ds.Tables.Add(dt);

            dt = new System.Data.DataTable("Groups");
            dt.Columns.Add("ColumnKey");

            // Groups are read from the live grid, so what is saved is the grouping on screen at
            // save time.
            foreach (GridEXGroup g in dgvData.RootTable.Groups)
            {
                DataRow dr1 = dt.NewRow();
                dr1["ColumnKey"] = g.Column.Key;
                dt.Rows.Add(dr1);
            }
            ds.Tables.Add(dt);

            byte[] packedData = common.DataPacker.PackDataSet(ds);
            if (File.Exists(CurrentFileName))
            {
                File.Delete(CurrentFileName);
            }
            File.WriteAllBytes(CurrentFileName, packedData);
        }
        /// <summary>
        /// Asks for a path only when the design has none yet. After that, saves overwrite the same
        /// file.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (CurrentFileName.Equals(""))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = ReaportManager.ReportsDefaultPath;
                dlg.Filter = "*.rep|*.rep";
                dlg.DefaultExt = "rep";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                CurrentFileName = dlg.FileName;
            }
            SaveReaport();
        }
        /// <summary>
        /// Path of the open or last saved report. An empty string means not saved yet. FillTables
        /// clears it, and OpenReport restores the old value when loading fails.
        /// </summary>
        string CurrentFileName = "";
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = ReaportManager.ReportsDefaultPath;
            dlg.Filter = "*.rep|*.rep";
            dlg.DefaultExt = "rep";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            CurrentFileName = dlg.FileName;
            SaveReaport();
        }

        /// <summary>
        /// Loads a packed report. The previous file name is kept until the file unpacks and every
        /// table, field and condition passes the catalog check. Only then are the grids, relations,
        /// settings and groups replaced. Other exceptions reach the callers, which reset the form
        /// with btnNew_Click.
        /// </summary>
        public void OpenReport(string fileName)
        {
            string FormerFilName = CurrentFileName;
            DataSet ds=null;
            CurrentFileName = fileName;
            try
            {
                 ds = common.DataPacker.UnpackData(File.ReadAllBytes(CurrentFileName));
            }
            catch
            {
                CurrentFileName = FormerFilName;
                common.FarsiMSGBox.Show("فايل انتخاب شده معتبر نمي باشد");
                return;
            }
            string missing = MissingInCatalog(ds);
            if (!missing.Equals(""))
            {
                CurrentFileName = FormerFilName;
                common.FarsiMSGBox.Show("اين گزارش قابل باز شدن نمي باشد" + "\n" + missing + " در اطلاعات پايه گزارش ساز وجود ندارد");
                return;
            }
            dgvTables.Rows.Clear();
            dgvCondition.Rows.Clear();
            dgvFields.Rows.Clear();
            // Unbinding the result grid makes sure data from the previous report is not shown
            // against the new design.
            dgvData.SetDataBinding(null, "Data");
            AllRelations.Clear();

            foreach (System.Data.DataRow dr in ds.Tables["Tables"].Rows)
            {
                AddTable(FindTable(dr["TableName"].ToString()));
            }
            foreach (System.Data.DataRow dr in ds.Tables["Fields"].Rows)
            {
                TableClass t = FindTable(dr["TableName"].ToString());
                FieldClass f = FindField(t, dr["FieldName"].ToString());
                // The row is created with AddField, then its saved sort and function choices are
                // restored. Empty saved values leave the combo cells unset.
                AddField(t, f);
                DataGridViewRow dr1 = dgvFields.Rows[dgvFields.Rows.Count - 1];
                if (!dr["SortType"].ToString().Equals(""))
                {
                    dr1.Cells[SortType.Name].Value = dr["SortType"].ToString();
                }
                if (!dr["SortNo"].ToString().Equals(""))
                {
                    dr1.Cells[SortNo.Name].Value = dr["SortNo"].ToString();
                }
                if (!dr["FunctionType"].ToString().Equals(""))
                {
                    dr1.Cells[FunctionType.Name].Value = dr["FunctionType"].ToString();
                }

            }

            foreach (System.Data.DataRow dr in ds.Tables["Conditions"].Rows)
            {

                dgvCondition.Rows.Add();
                 DataGridViewRow dr1 = dgvCondition.Rows[dgvCondition.Rows.Count - 1];
                 dr1.Cells[cTableName.Name].Value = dr["TableName"].ToString();
                 dr1.Cells[cFieldName.Name].Value = dr["FieldName"].ToString();
                 TableClass t = FindTable(dr["TableName"].ToString());
                 FieldClass f = FindField(t, dr["FieldName"].ToString());
                 // Captions come from the current catalog, not from the saved FarsiFieldName text.
                 dr1.Cells[cTableTitle.Name].Value = t.FarsiName;
                 dr1.Cells[cFieldTitle.Name].Value = f.FarsiName;
                if (!dr["MixType"].ToString().Equals(""))
                {
                    dr1.Cells[MixType.Name].Value = dr["MixType"].ToString();
                }
                if (!dr["Operation"].ToString().Equals(""))
                {
                    dr1.Cells[Operation.Name].Value = dr["Operation"].ToString();
                }
                if (!dr["ConditionValue"].ToString().Equals(""))
                {
                    dr1.Cells[ConditionValue.Name].Value = dr["ConditionValue"].ToString();
                }
                

            }

            AllRelations.Clear();
            // Relations are not checked by MissingInCatalog. Their table and field names are taken
            // from the file as they are.
            foreach (System.Data.DataRow dr in ds.Tables["Relations"].Rows)
            {

                RelationClass r = new RelationClass();

                r.table1 = dr["table1"].ToString();
                r.field1 = dr["field1"].ToString();
                r.table2 = dr["table2"].ToString();
                r.field2 = dr["field2"].ToString();
                r.joinType = (JoinTypes)Convert.ToInt32(dr["joinType"].ToString());

                AllRelations.Add(r);
            }


            chkRowIndex.Checked = ds.Tables["Setting"].Rows[0]["chkRowIndex"].ToString().Equals("1");
            ShowRepeatedRecords = ds.Tables["Setting"].Rows[0]["ShowRepeatedRecords"].ToString().Equals("1");
            ShowAllRecords = ds.Tables["Setting"].Rows[0]["ShowAllRecords"].ToString().Equals("1");
            ShowCountRecords = ds.Tables["Setting"].Rows[0]["ShowCountRecords"].ToString().Equals("1");
            CountRecords = Convert.ToInt64(ds.Tables["Setting"].Rows[0]["CountRecords"].ToString());
            ShowPercentRecords = ds.Tables["Setting"].Rows[0]["ShowPercentRecords"].ToString().Equals("1");
            PercentRecords = Convert.ToInt64(ds.Tables["Setting"].Rows[0]["PercentRecords"].ToString());

            IsUnChangeAbleReaport = ds.Tables["Setting"].Rows[0]["IsUnChangeAbleReaport"].ToString().Equals("1");
            
            dgvData.SetDataBinding(null, "Data");
            // Saved groups are only remembered here. They are applied when the report is next run.
            GroupColumns.Clear();
            foreach (System.Data.DataRow dr in ds.Tables["Groups"].Rows)
            {
                GroupColumns.Add(dr["ColumnKey"].ToString());
            }

            // A locked report disables the design grids and the row-number checkbox. btnNew_Click
            // turns them back on.
            dgvTables.Enabled = !IsUnChangeAbleReaport;
            dgvFields.Enabled = !IsUnChangeAbleReaport;
            dgvCondition.Enabled = !IsUnChangeAbleReaport;
            chkRowIndex.Enabled = !IsUnChangeAbleReaport;
        }
        /// <summary>
        /// Returns a Farsi message naming the first table or field missing from the catalog, or an
        /// empty string if all are found. Tables rows are checked only for the table name; Fields
        /// and Conditions rows are checked for the field too.
        /// </summary>
        private string MissingInCatalog(DataSet ds)
        {
            foreach (string name in new string[] { "Tables", "Fields", "Conditions" })
            {
                foreach (System.Data.DataRow dr in ds.Tables[name].Rows)
                {
                    TableClass t = FindTable(dr["TableName"].ToString());
                    if (t == null)
                        return "جدول " + dr["TableName"].ToString();
                    if (!name.Equals("Tables") && FindField(t, dr["FieldName"].ToString()) == null)
                        return "فيلد " + dr["FieldName"].ToString() + " از جدول " + t.FarsiName;
                }
            }
            return "";
        }
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = ReaportManager.ReportsDefaultPath;
            dlg.Filter = "*.rep|*.rep";
            dlg.DefaultExt = "rep";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                OpenReport(dlg.FileName);
            }
            catch (Exception e1)
            {
                btnNew_Click(sender, e);
                common.FarsiMSGBox.Show("فايل انتخاب شده معتبر نمي باشد" + "\n" + e1.Message);
            }
            
        }
        /// <summary>
        /// Last selected position in the report list. It is passed back on the next open so the
        /// list can restore that position.
        /// </summary>
        int ReportsIndex = -1;
        /// <summary>
        /// Shows the report list modally and keeps its selection index. A report opens only when
        /// the list ends in the NEXT state.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            frmReaportList lst = new frmReaportList(ReportsIndex);
            lst.ShowDialog();
            ReportsIndex = lst.GetListIndex();
           
            if (lst.winState == common.vars.NEXT_STATE)
            {
                try
                {
                    OpenReport(lst.GetFileName());
                }
                catch (Exception e1)
                {
                    btnNew_Click(sender, e);
                    common.FarsiMSGBox.Show("فايل انتخاب شده معتبر نمي باشد" + "\n" + e1.Message);
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whichever control has focus.
        /// Ctrl+Alt+Shift+F11 opens the catalog editor and then resets the design, which reloads
        /// the catalog. Ctrl+Alt+Shift+F10 shows the generated SQL for editing and runs it. F5 runs
        /// the report.
        /// </summary>
        private void frmDesignReaport_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.Control && e.Shift && e.KeyCode == Keys.F11)
            {
                frmCreateBasicInfo frm = new frmCreateBasicInfo();
                frm.ShowDialog();
                btnNew_Click(sender, e);
                
            }
            else if (e.Alt && e.Control && e.Shift && e.KeyCode == Keys.F10)
            {
                frmRunSQL frmq = new frmRunSQL();
                frmq.txtSQL.Text = GetSql();
                frmq.ShowDialog();
                if (frmq.winState == common.vars.NEXT_STATE)
                {
                    // The row-number option is turned off only for this hand-edited run and
                    // restored at the end.
                    bool tempRowIndex = chkRowIndex.Checked;
                    chkRowIndex.Checked = false;
                     common.DBAccess dbAccess = common.commonFunction.getDB();
                    dbAccess.SelectSql = frmq.txtSQL.Text;
                    try
                    {
                        // Grid columns are built straight from the result's column names, so any
                        // query shape can be shown. RepairDataSet is not called, so CurrentDataSet
                        // keeps its original column names.
                        dgvData.RootTable.Columns.Clear();
                        CurrentDataSet = dbAccess.GetDataSet();
                        GridEXColumn c;
                        foreach (DataColumn dc in CurrentDataSet.Tables[0].Columns)
                        {
                            c = dgvData.RootTable.Columns.Add(dc.ColumnName, ColumnType.Text, EditType.NoEdit);
                            c.Caption = dc.ColumnName;
                            c.Width = 80;
                            c.Key = dc.ColumnName;
                        }
                        dgvData.SetDataBinding(CurrentDataSet.Tables[0].Copy(), "Data");
                        dbAccess.Clear();
                    }
                    catch
                    {
                        dbAccess.Clear();
                        CurrentDataSet = null;
                        common.FarsiMSGBox.Show("اين گزارش قابل اجرا نمي باشد");
                    }
                    chkRowIndex.Checked = tempRowIndex;
                }

            }
            else if (e.KeyCode == Keys.F5)
            {
                btnRun_Click(sender, e);
            }
        }

        /// <summary>
        /// Returns the form to a blank, unlocked design with default settings: all records, no
        /// DISTINCT, and limits of 100. FillTables also reloads the catalog and clears the file
        /// name.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            FillTables();
            dgvTables.Enabled = true;
            dgvFields.Enabled = true;
            dgvCondition.Enabled = true;
            chkRowIndex.Enabled = true;
            dgvData.SetDataBinding(null, "Data");
            AllRelations.Clear();
            GroupColumns.Clear();
            ShowRepeatedRecords = true;
            ShowAllRecords = true;
            ShowCountRecords = false;
            CountRecords = 100;
            ShowPercentRecords = false;
            PercentRecords = 100;
            IsUnChangeAbleReaport = false;
        }

        /// <summary>
        /// Loads the current settings into the dialog. For a locked report every control is
        /// disabled, so accepting the dialog reads back the same values. Settings change only when
        /// the dialog ends in the NEXT state.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            frmReaportSetting frm = new frmReaportSetting();
            frm.chkShowRepeatedRecord.Checked=ShowRepeatedRecords;
            frm.chkUnChangeAbleReaport.Checked = IsUnChangeAbleReaport;
            frm.rdoAll.Checked = ShowAllRecords;
            frm.rdoCount.Checked = ShowCountRecords;
            frm.numCount.Value = CountRecords;
            frm.rdoPercent.Checked = ShowPercentRecords;
            frm.numPercent.Value = PercentRecords;
            if (IsUnChangeAbleReaport)
            {
                frm.chkShowRepeatedRecord.Enabled = false;
                frm.chkUnChangeAbleReaport.Enabled = false;
                frm.rdoAll.Enabled = false;
                frm.rdoCount.Enabled = false;
                frm.numCount.Enabled = false;
                frm.rdoPercent.Enabled = false;
                frm.numPercent.Enabled = false;
            }
            frm.ShowDialog();

            if (frm.winState == common.vars.NEXT_STATE)
            {
                ShowRepeatedRecords=frm.chkShowRepeatedRecord.Checked;
                ShowAllRecords=frm.rdoAll.Checked;
                ShowCountRecords=frm.rdoCount.Checked;
                CountRecords=frm.numCount.Value;
                ShowPercentRecords=frm.rdoPercent.Checked;
                PercentRecords=frm.numPercent.Value;
                IsUnChangeAbleReaport = frm.chkUnChangeAbleReaport.Checked;
            }
        }

        /// <summary>
        /// If ReaportManager reports the system as not valid, a message is shown, the form closes
        /// and the application exits.
        /// </summary>
        private void frmDesignReaport_Load(object sender, EventArgs e)
        {
            ReaportManager r=new ReaportManager();
            if (!r.IsValidSystem())
            {
                common.FarsiMSGBox.Show("مجاز به استفاده از سيستم گزارش ساز نمي باشيد");
                this.Close();
                System.Windows.Forms.Application.Exit();
            }

        }
        private DataSet CurrentDataSet = null;

       

        private void chkRowIndex_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps GroupColumns in step with the grouping the user builds in the grid, so the next
        /// run can restore it.
        /// </summary>
        private void dgvData_GroupsChanged(object sender, GroupsChangedEventArgs e)
        {
            GroupColumns.Clear();
            foreach (GridEXGroup g in dgvData.RootTable.Groups)
            {
                GroupColumns.Add(g.Column.Key);
            }

        }

        /// <summary>
        /// Handles the delete button and the value-picker button of a condition row. The picker
        /// depends on the field type, checked in this order: date, then yes/no, then lookup table.
        /// A field with none of these gets no picker.
        /// </summary>
        private void dgvCondition_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridViewRow dr = dgvCondition.Rows[e.RowIndex];
            if (e.ColumnIndex == btnDeleteCondition.Index)
            {
                dgvCondition.Rows.Remove(dr);
                return;
            }

            if (e.ColumnIndex == btnSelectData.Index)
            {
                TableClass t = FindTable(dr.Cells[cTableName.Name].Value.ToString());
                if (t == null)
                    return;

                FieldClass f = FindField(t, dr.Cells[cFieldName.Name].Value.ToString());
                if (f == null)
                    return;
                if (f.IsDate)
                {
                    frmSelectDate frm = new frmSelectDate();
                    frm.ShowDialog();
                    if (frm.winState == common.vars.NEXT_STATE)
                    {
                        // Date conditions store the picked date as its numeric long form, which
                        // matches the ####/##/## display mask used for numeric date columns.
                        dr.Cells[ConditionValue.Name].Value = frm.faDate1.GetDateLong().ToString();
                    }
                }
                else if (f.IsLogical)
                {
                    frmSelectBoolean frm = new frmSelectBoolean();
                    frm.ShowDialog();
                    if (frm.winState == common.vars.NEXT_STATE)
                    {
                        dr.Cells[ConditionValue.Name].Value = (frm.rdoYes.Checked?"1":"0");
                    }
                }
                else if (!f.SelectionTable.Equals(""))
                {

                    // Lookup fields open a database picker over the field's selection table. It
                    // uses SelectionId as both code and key and shows up to two title fields. The
                    // chosen item's ID becomes the condition value.
                    common.SearchFormItems sfi = new common.SearchFormItems();
                    sfi.CodeField = f.SelectionId;
                    sfi.baseCondition = "";
                    sfi.dgvCode = "کد";
                    sfi.dgvTitle = "عنوان";
                    sfi.isCodeNumeric = true;
                    sfi.lblCode = "کد";
                    sfi.lblTitle = "عنوان";
                    sfi.PKField = f.SelectionId;
                    sfi.SelectedId = -1;
                    sfi.table = f.SelectionTable;
                    sfi.titleField = f.SelectionTitle1;
                    sfi.titleField2 = f.SelectionTitle2;

                    basicTable.frmSelectItemFromDB frm = new basicTable.frmSelectItemFromDB(sfi);
                    frm.ShowDialog();
                    if (frm.winState == common.vars.NEXT_STATE)
                    {
                        dr.Cells[ConditionValue.Name].Value = frm.getSelectedItem().ID.ToString();
                    }
                }
            }

            
        }

        /// <summary>
        /// Opens the table picker without blocking, handing it this form. The public grids and the
        /// AddTable, TableChecked and TableUnChecked methods are reachable from it.
        /// </summary>
        private void btnSelectTables_Click(object sender, EventArgs e)
        {
            frmSelectTables f1 = new frmSelectTables(this);
            f1.TopMost = true;
            f1.TopLevel = true;
            f1.Show();
        }

        /// <summary>
        /// Opens the field picker without blocking, handing it this form so it can reach AddField
        /// and the public grids.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frmSelectFields f = new frmSelectFields(this);
            f.TopMost = true;
            f.TopLevel = true;
            f.Show();
        }

        /// <summary>
        /// Reuses the field picker with SelectToCondition set, so the chosen field is used for a
        /// new filter condition.
        /// </summary>
        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            frmSelectFields f = new frmSelectFields(this);
            f.SelectToCondition = true;
            f.TopMost = true;
            f.TopLevel = true;
            f.Show();

        }
    }
}
