/*
 * Edits the join relations between the report's input tables, working on a copy of the given array
 * that is returned through GetRelations. Combo indexes map directly to positions in tables and in
 * each table's Fields, because the combos are filled in those orders. Adding builds a
 * RelationClass from the four selections and the join type, and deleting removes by list position.
 * ShowRelations rebuilds the list box after every change, so the list box stays index-aligned with
 * relations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// تنظيم نحوه ارتباط جداول ورودي گزارش: هر رابطه، فيلدي از جدول اول را با فيلدي از جدول دوم برابر مي گيرد
    /// و نوع پيوند (رکوردهاي مشترک، همه رکوردهاي جدول اول يا دوم) را دارد. روابط به ترتيب فهرست در FROM مي آيند
    /// </summary>
    public class frmSetRelations : frmDialog
    {
        private TableClass[] tables;
        private List<RelationClass> relations;
        private ComboBox cmbTable1, cmbField1, cmbTable2, cmbField2, cmbJoinType;
        private ListBox lstRelations;
        /// <summary>
        /// The order matches the JoinTypes values 0, 1 and 2, so the combo index and the enum cast
        /// into each other both ways.
        /// </summary>
        private static readonly string[] JoinTitles = { "فقط رکوردهاي مشترک", "همه رکوردهاي جدول اول", "همه رکوردهاي جدول دوم" };

        public frmSetRelations(TableClass[] tables, RelationClass[] relations) : base("نحوه ارتباط جداول", 560, 260)
        {
            this.tables = tables;
            // Adding and removing work on this new list and leave the caller's array unchanged.
            this.relations = new List<RelationClass>(relations);
            cmbTable1 = Combo("cmbTable1", 420, 10);
            cmbField1 = Combo("cmbField1", 420, 40);
            cmbJoinType = Combo("cmbJoinType", 280, 25);
            cmbTable2 = Combo("cmbTable2", 140, 10);
            cmbField2 = Combo("cmbField2", 140, 40);
            foreach (TableClass t in tables)
            {
                cmbTable1.Items.Add(t.FarsiName);
                cmbTable2.Items.Add(t.FarsiName);
            }
            cmbJoinType.Items.AddRange(JoinTitles);
            // The join type defaults to shared records only.
            cmbJoinType.SelectedIndex = 0;
            // Choosing a table refills its field combo, which clears any earlier field choice.
            cmbTable1.SelectedIndexChanged += delegate { FillFields(cmbTable1, cmbField1); };
            cmbTable2.SelectedIndexChanged += delegate { FillFields(cmbTable2, cmbField2); };

            Button btnAdd = new Button();
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "اضافه";
            btnAdd.Location = new Point(10, 25);
            btnAdd.Width = 120;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            Button btnDelete = new Button();
            btnDelete.Name = "btnDelete";
            btnDelete.Text = "حذف رابطه";
            btnDelete.Location = new Point(10, 75);
            btnDelete.Width = 120;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            lstRelations = new ListBox();
            lstRelations.Name = "lstRelations";
            lstRelations.Location = new Point(140, 75);
            lstRelations.Size = new Size(410, 180);
            this.Controls.Add(btnAdd);
            this.Controls.Add(btnDelete);
            this.Controls.Add(lstRelations);
            ShowRelations();
        }

        /// <summary>
        /// DropDownList allows only listed values, and SelectedIndex stays -1 until something is
        /// chosen.
        /// </summary>
        private ComboBox Combo(string name, int left, int top)
        {
            ComboBox c = new ComboBox();
            c.Name = name;
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new Point(left, top);
            c.Width = 130;
            this.Controls.Add(c);
            return c;
        }

        private void FillFields(ComboBox table, ComboBox field)
        {
            field.Items.Clear();
            // A table without a field list leaves the field combo empty.
            if (table.SelectedIndex < 0 || tables[table.SelectedIndex].Fields == null)
                return;
            foreach (FieldClass f in tables[table.SelectedIndex].Fields)
                field.Items.Add(f.FarsiName);
        }

        /// <summary>
        /// Falls back to the raw names when the table or field is not among tables. For example, a
        /// relation on field Id of a removed table Orders shows "Id از Orders".
        /// </summary>
        private string Title(string table, string field)
        {
            foreach (TableClass t in tables)
            {
                if (!t.Name.Equals(table))
                    continue;
                foreach (FieldClass f in t.Fields)
                {
                    if (f.Name.Equals(field))
                        return f.FarsiName + " از " + t.FarsiName;
                }
            }
            return field + " از " + table;
        }

        private void ShowRelations()
        {
            lstRelations.Items.Clear();
            foreach (RelationClass r in relations)
                lstRelations.Items.Add(Title(r.table1, r.field1) + " = " + Title(r.table2, r.field2) + " (" + JoinTitles[(int)r.joinType] + ")");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A chosen field implies a chosen table, because a field combo is empty until its
            // table is selected.
            if (cmbField1.SelectedIndex < 0 || cmbField2.SelectedIndex < 0)
            {
                common.FarsiMSGBox.Show("جداول و فيلدهاي رابطه را انتخاب کنيد");
                return;
            }
            // The same index means the same table, so a table cannot be related to itself.
            if (cmbTable1.SelectedIndex == cmbTable2.SelectedIndex)
            {
                common.FarsiMSGBox.Show("رابطه بايد بين دو جدول متفاوت باشد");
                return;
            }
            RelationClass r = new RelationClass();
            r.table1 = tables[cmbTable1.SelectedIndex].Name;
            r.field1 = tables[cmbTable1.SelectedIndex].Fields[cmbField1.SelectedIndex].Name;
            r.table2 = tables[cmbTable2.SelectedIndex].Name;
            r.field2 = tables[cmbTable2.SelectedIndex].Fields[cmbField2.SelectedIndex].Name;
            // This cast relies on JoinTitles following the JoinTypes order.
            r.joinType = (JoinTypes)cmbJoinType.SelectedIndex;
            relations.Add(r);
            ShowRelations();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstRelations.SelectedIndex < 0)
                return;
            // The list position equals the relations position, because ShowRelations adds the
            // items in the same order.
            relations.RemoveAt(lstRelations.SelectedIndex);
            ShowRelations();
        }

        /// <summary>
        /// Returns the live list, which holds every add and delete, including any made before
        /// Cancel.
        /// </summary>
        public List<RelationClass> GetRelations()
        {
            return relations;
        }
    }
}
