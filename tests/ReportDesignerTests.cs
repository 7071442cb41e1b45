using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using common;
using Janus.Windows.GridEX;
using ReaportGenerator;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// The report designer behind its licence gate: its forms are made and driven without showing the
    /// designer, so its Load (the gate) never runs, except in the test of the gate itself.
    /// Data: accounts 911001-911002 and voucher rows 911001-911004 (vouchers 91100 and 91101).
    /// </summary>
    public class ReportDesignerTests
    {
        // ---------------------------------------------------------------- helpers

        /// <summary>A click on one of the form's buttons, through its own handler.</summary>
        static void Press(object form, string button)
        {
            try
            {
                form.GetType().GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A click on a grid cell's content, as the grid raises it.</summary>
        static void ClickCell(DataGridView dgv, int row, string column)
        {
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(dgv.Columns[column].Index, row) });
        }

        /// <summary>Types a value into a cell and commits it, as a user does.</summary>
        static void Type(DataGridView dgv, int row, string column, string value)
        {
            dgv.CurrentCell = dgv.Rows[row].Cells[column];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = value;
            dgv.NotifyCurrentCellDirty(true);
            dgv.EndEdit();
        }

        /// <summary>Answers the next save dialog (Mono's) with this file.</summary>
        static void SaveAs(string file)
        {
            TestUtil.OnForm<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).Last().Text = file;
                dialog.AcceptButton.PerformClick();
            });
        }

        /// <summary>
        /// The catalog, typed into the catalog editor and saved with its button: accounts (ID, title) and
        /// voucher rows (accountId picked from the accounts, debtor as an amount, docId unless left out).
        /// </summary>
        static void MakeCatalog(bool withDocId)
        {
            Database.School();
            File.Delete(ReaportManager.TablesFieldsFileName);
            using (frmCreateBasicInfo f = new frmCreateBasicInfo())
            {
                f.Show();
                DataGridView tables = TestUtil.Find<DataGridView>(f, "dgv1");
                DataGridView fields = TestUtil.Find<DataGridView>(f, "dgv2");
                string[][] catalog =
                {
                    new[] { "Account", "حساب", "ID", "شناسه حساب", "n", "title", "عنوان حساب", "" },
                    new[] { "docRows", "رديف سند", "accountId", "حساب", "nl", "debtor", "بدهکار", "nc", "docId", "شماره سند", "n" },
                };
                for (int t = 0; t < catalog.Length; t++)
                {
                    Type(tables, t, "TableName", catalog[t][0]);
                    Type(tables, t, "FarsiTableName", catalog[t][1]);
                    tables.CurrentCell = tables.Rows[t].Cells["TableName"];
                    int row = 0;
                    for (int i = 2; i < catalog[t].Length; i += 3, row++)
                    {
                        if (!withDocId && catalog[t][i] == "docId")
                            continue;
                        Type(fields, row, "FieldName", catalog[t][i]);
                        Type(fields, row, "FarsiFieldName", catalog[t][i + 1]);
                        if (catalog[t][i + 2].Contains("n")) ClickCell(fields, row, "IsNumeric");
                        if (catalog[t][i + 2].Contains("c")) ClickCell(fields, row, "IsCurrency");
                        if (catalog[t][i + 2].Contains("l"))   // its condition value is picked from the accounts
                        {
                            Type(fields, row, "SelectionTable", "Account");
                            Type(fields, row, "SelectionId", "ID");
                            Type(fields, row, "SelectionTitle1", "title");
                        }
                    }
                }
                TestUtil.Find<Button>(f, "button1").PerformClick();
            }
        }

        static void PutVouchers()
        {
            DBAccess db = commonFunction.getDB("Account");
            db.SetCondition("ID=911001");
            bool exist = db.GetCount() > 0;
            db.Clear();
            if (exist) return;
            foreach (object[] a in new[] { new object[] { 911001L, "حساب آزمون الف" }, new object[] { 911002L, "حساب آزمون ب" } })
            {
                db.SetTableName("Account");
                db.ResetFieldCount();
                db.AddLong("ID", (long)a[0]);
                db.AddLong("orgId", 4001);
                db.AddLong("parentId", 0);
                db.AddLong("Code", (long)a[0]);
                db.AddString("title", (string)a[1]);
                foreach (string column in new[] { "maxDebtor", "maxCreditor", "Properties", "AccountBase", "AccountType" })
                    db.AddLong(column, 0);   // as the program writes every account: the shared chart loader reads these
                db.Insert();
            }
            foreach (long[] r in new[] { new[] { 911001L, 91100, 911001, 100 }, new[] { 911002L, 91100, 911001, 50 }, new[] { 911003L, 91100, 911002, 300 }, new[] { 911004L, 91101, 911002, 999 } })
            {
                db.SetTableName("docRows");
                db.ResetFieldCount();
                db.AddLong("docRowId", r[0]);
                db.AddLong("docId", r[1]);
                db.AddLong("accountId", r[2]);
                db.AddDecimal("debtor", r[3]);
                db.Insert();
            }
            db.Clear();
        }

        /// <summary>
        /// Builds, through the designer's own buttons and sub-forms, the report: account title (sorted
        /// descending) and the sum of the debtor amounts of voucher 91100's rows, accounts joined to rows.
        /// </summary>
        static frmDesignReaport BuildReport()
        {
            MakeCatalog(true);
            PutVouchers();
            frmDesignReaport designer = new frmDesignReaport();
            Press(designer, "btnSelectTables");
            frmSelectTables select = Application.OpenForms.OfType<frmSelectTables>().Last();
            CheckedListBox list = TestUtil.Find<CheckedListBox>(select, "lstTables");
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            select.Close();
            Assert.Equal(5, designer.dgvFields.Rows.Count);   // the tables' fields, all of them
            foreach (string field in new[] { "ID", "accountId", "docId" })
                ClickCell(designer.dgvFields, designer.dgvFields.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["FieldName"].Value.Equals(field)).Index, "btnDeleteField");
            designer.dgvFields.Rows[0].Cells["SortType"].Value = "نزولي";
            designer.dgvFields.Rows[1].Cells["FunctionType"].Value = "جمع";

            TestUtil.OnForm<frmSetRelations>(f =>
            {
                TestUtil.Find<ComboBox>(f, "cmbTable1").SelectedIndex = 0;
                TestUtil.Find<ComboBox>(f, "cmbField1").SelectedIndex = 0;
                TestUtil.Find<ComboBox>(f, "cmbTable2").SelectedIndex = 1;
                TestUtil.Find<ComboBox>(f, "cmbField2").SelectedIndex = 0;
                TestUtil.Find<Button>(f, "btnAdd").PerformClick();
                TestUtil.Find<Button>(f, "btnOk").PerformClick();
            });
            Press(designer, "btnSetRealation");

            Press(designer, "btnAddCondition");
            frmSelectFields fields = Application.OpenForms.OfType<frmSelectFields>().Last();
            ListView lv = TestUtil.Find<ListView>(fields, "lvFields");
            lv.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "شماره سند").Selected = true;
            TestUtil.Find<Button>(fields, "btnAdd").PerformClick();
            fields.Close();
            designer.dgvCondition.Rows[0].Cells["Operation"].Value = "مساوی با";
            designer.dgvCondition.Rows[0].Cells["ConditionValue"].Value = "91100";
            return designer;
        }

        static string[][] Rows(frmDesignReaport designer)
        {
            GridEX grid = TestUtil.Find<GridEX>(designer, "dgvData");
            return grid.GetRows().Select(r => new[] { r.Cells["dgvRowIndex"].Text, r.Cells["Accounttitle"].Text, r.Cells["SUMOFdocRowsdebtor"].Text }).ToArray();
        }

        // ---------------------------------------------------------------- tests
        [Fact]
        public void CatalogEditorSavesTheTablesAndFieldsThatReaportManagerReads()
        {
            MakeCatalog(true);
            TableClass[] tables = new ReaportManager().GetTables();
            Assert.Equal(new[] { "Account:حساب", "docRows:رديف سند" }, tables.Select(t => t.Name + ":" + t.FarsiName));
            Assert.Equal(new[] { "accountId:حساب:10", "debtor:بدهکار:11", "docId:شماره سند:10" },
                tables[1].Fields.Select(f => f.Name + ":" + f.FarsiName + ":" + (f.IsNumeric ? 1 : 0) + (f.IsCurrency ? 1 : 0)));
            Assert.Equal(new[] { "ID", "title" }, tables[0].Fields.Select(f => f.Name));
            FieldClass account = tables[1].Fields[0];
            Assert.Equal("Account ID title ", account.SelectionTable + " " + account.SelectionId + " " + account.SelectionTitle1 + " " + account.SelectionTitle2);
        }

        [Fact]
        public void ReportOfTwoRelatedTablesRunsWithItsConditionSortAndSum()
        {
            using (frmDesignReaport designer = BuildReport())
            {
                string sql = designer.GetSql();
                Assert.Contains("INNER JOIN [docRows] ON [Account].[ID]=[docRows].[accountId]", sql);
                Assert.Contains("WHERE ([docRows].[docId]=91100) GROUP BY [Account].[title] ORDER BY [Account].[title] DESC", sql);
                Press(designer, "btnRun");
                Assert.Equal(new[] { new[] { "1", "حساب آزمون ب", "300" }, new[] { "2", "حساب آزمون الف", "150" } }, Rows(designer));
            }
        }

        [Fact]
        public void SavedReportOpensAgainWithItsTablesFieldsConditionsAndGrouping()
        {
            string file = Path.Combine(ReaportManager.ReportsDefaultPath, "حسابها.rep");
            string sql;
            using (frmDesignReaport designer = BuildReport())
            {
                Press(designer, "btnRun");
                GridEX grid = TestUtil.Find<GridEX>(designer, "dgvData");
                grid.RootTable.Groups.Add(grid.RootTable.Columns["Accounttitle"]);
                SaveAs(file);
                Press(designer, "btnSaveAs");
                sql = designer.GetSql();
            }
            using (frmDesignReaport opened = new frmDesignReaport())
            {
                TestUtil.OnForm<frmReaportList>(f =>
                {
                    ListBox reports = TestUtil.Find<ListBox>(f, "lstReports");
                    reports.SelectedIndex = reports.Items.IndexOf("حسابها");
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                Press(opened, "btnList");   // the list of the reports folder
                Assert.Equal(sql, opened.GetSql());
                Assert.Equal(new[] { "Account", "docRows" }, opened.dgvTables.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["TableName"].Value));
                Assert.Equal(new object[] { "نزولي", null, null, "جمع" }, new[] { opened.dgvFields.Rows[0], opened.dgvFields.Rows[1] }.SelectMany(r => new[] { r.Cells["SortType"].Value, r.Cells["FunctionType"].Value }));
                Assert.Equal(new object[] { "رديف سند", "شماره سند", "مساوی با", "91100" }, new[] { "cTableTitle", "cFieldTitle", "Operation", "ConditionValue" }.Select(c => opened.dgvCondition.Rows[0].Cells[c].Value));
                Press(opened, "btnRun");
                GridEX grid = TestUtil.Find<GridEX>(opened, "dgvData");
                Assert.Equal(new[] { "Accounttitle" }, grid.RootTable.Groups.Cast<GridEXGroup>().Select(g => g.Column.Key));
                Assert.Equal(2, grid.RowCount);
            }
        }

        [Fact]
        public void ConditionValueIsPickedFromTheFieldsLookupTable()
        {
            using (frmDesignReaport designer = BuildReport())
            {
                Press(designer, "btnAddCondition");
                frmSelectFields fields = Application.OpenForms.OfType<frmSelectFields>().Last();
                TestUtil.Find<ListView>(fields, "lvFields").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "حساب").Selected = true;
                TestUtil.Find<Button>(fields, "btnAdd").PerformClick();
                fields.Close();
                TestUtil.OnForm<basicTable.frmSelectItemFromDB>(f =>
                {
                    TestUtil.Find<TextBox>(f, "txtSearch").Text = "آزمون ب";
                    ListView items = TestUtil.Find<ListView>(f, "lvItems");
                    Assert.Single(items.Items);
                    items.Items[0].Selected = true;
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                ClickCell(designer.dgvCondition, 1, "btnSelectData");
                Assert.Equal("911002", designer.dgvCondition.Rows[1].Cells["ConditionValue"].Value);
                Press(designer, "btnRun");
                Assert.Equal(new[] { new[] { "1", "حساب آزمون ب", "300" } }, Rows(designer));
            }
        }

        [Fact]
        public void SettingsKeepOnlyTheFirstRows()
        {
            using (frmDesignReaport designer = BuildReport())
            {
                TestUtil.OnForm<frmReaportSetting>(f =>
                {
                    f.rdoCount.Checked = true;
                    f.numCount.Value = 1;
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                Press(designer, "btnSetting");
                Assert.StartsWith(" SELECT  TOP 1 ", designer.GetSql());
                Press(designer, "btnRun");
                Assert.Equal(new[] { new[] { "1", "حساب آزمون ب", "300" } }, Rows(designer));
            }
        }

        [Fact]
        public void HiddenSqlConsoleRunsTheEditedStatement()
        {
            using (frmDesignReaport designer = BuildReport())
            {
                string shown = null;
                TestUtil.OnForm<frmRunSQL>(f =>
                {
                    shown = f.txtSQL.Text;
                    f.txtSQL.Text = "SELECT title FROM Account WHERE ID=911001";
                    TestUtil.Find<Button>(f, "btnOk").PerformClick();
                });
                TestUtil.PressKey(designer, Keys.F10 | Keys.Control | Keys.Alt | Keys.Shift);
                Assert.Equal(designer.GetSql(), shown);
                GridEX grid = TestUtil.Find<GridEX>(designer, "dgvData");
                Assert.Equal(new[] { "حساب آزمون الف" }, grid.GetRows().Select(r => r.Cells["title"].Text));
            }
        }

        [Fact]
        public void ResultIsExportedToExcelAndText()
        {
            string folder = TestUtil.TempFolder();
            using (frmDesignReaport designer = BuildReport())
            {
                Press(designer, "btnRun");
                SaveAs(Path.Combine(folder, "result.xls"));
                Press(designer, "btnExportExcel");
                SaveAs(Path.Combine(folder, "result.txt"));
                Press(designer, "btnExportText");
            }
            byte[] xls = File.ReadAllBytes(Path.Combine(folder, "result.xls"));
            Assert.Equal(new byte[] { 0xFF, 0xFE }, xls.Take(2).ToArray());
            Assert.Equal(new[] { "\"رديف\"\t\"عنوان حساب\"\t\"جمع بدهکار\"", "\"1\"\t\"حساب آزمون ب\"\t\"300\"", "\"2\"\t\"حساب آزمون الف\"\t\"150\"" },
                File.ReadAllLines(Path.Combine(folder, "result.xls"), Encoding.Unicode));
            Assert.Equal(new[] { "رديف,عنوان حساب,جمع بدهکار,", "1,حساب آزمون ب,300,", "2,حساب آزمون الف,150," },
                File.ReadAllLines(Path.Combine(folder, "result.txt"), Encoding.UTF8));
        }

        [Fact]
        public void ReportNamingAFieldNoLongerInTheCatalogIsNotOpened()
        {
            string file = Path.Combine(TestUtil.TempFolder(), "old.rep");
            using (frmDesignReaport designer = BuildReport())
            {
                SaveAs(file);
                Press(designer, "btnSaveAs");
            }
            MakeCatalog(false);   // the catalog without docRows.docId
            string told = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(m => { told = m.Controls.OfType<TextBox>().Single().Text; m.Close(); });
            using (frmDesignReaport designer = new frmDesignReaport())
            {
                designer.OpenReport(file);
                Assert.Contains("docId", told);
                Assert.Equal(0, designer.dgvTables.Rows.Count + designer.dgvFields.Rows.Count + designer.dgvCondition.Rows.Count);
            }
        }

        [Fact]
        public void LicenceGateRefusesAndTheDesignerClosesWithItsMessage()
        {
            Assert.False(new ReaportManager().IsValidSystem());
            string told = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(m => { told = m.Controls.OfType<TextBox>().Single().Text; m.Close(); });
            frmDesignReaport designer = new frmDesignReaport();
            designer.ShowDialog();   // as the main window's menu item opens it
            Assert.Equal("مجاز به استفاده از سيستم گزارش ساز نمي باشيد", told);
            Assert.False(designer.Visible);
        }
    }
}
