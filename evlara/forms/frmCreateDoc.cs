/*
 * Edits one stored accounting document: its number, date and title, and a grid of account, debit
 * and credit rows. The constructor loads the document by id and throws if it is missing, then
 * fills the account list and the grid. Each grid row keeps its docRowClass in Tag, so getRows
 * updates existing rows instead of creating new ones. Saving checks the number and date and copies
 * the edits into doc. It then checks the document through IsFinalizAble and settles cost-row
 * sources through DocRowSourceManager. Only then does it store the document, log the edit and
 * report the result in winState and createdDocIds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace evlara.forms
{
    /// <summary>
    /// ويرايش يک سند حسابداري: سرسند (شماره، تاريخ، شرح) و رديفها (سرفصل، بدهکار، بستانکار).
    /// هنگام ثبت، هزينه هاي داراي منبع از طريق DocRowSourceManager (و frmSetAccountSource) بين منابع تقسيم مي شوند.
    /// پس از ثبت، winState برابر vars.NEXT_STATE و createdDocIds[0] شناسه سند است
    /// </summary>
    public class frmCreateDoc : Form
    {
        /// <summary>
        /// Stays CANCEL_STATE unless btnSave_Click reaches its end, so a caller can read it after
        /// ShowDialog to tell a save from a cancel.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        public List<long> createdDocIds = new List<long>();

        private docClass doc;
        private TextBox txtDocNo;
        private TextBox txtTitle;
        private System.FaDate faIssueDate;
        private DataGridView dgvRows;
        private DataGridViewComboBoxColumn accountId;
        private DataGridViewTextBoxColumn debtor;
        private DataGridViewTextBoxColumn creditor;
        private Label lblSums;
        private Button btnSave;
        private Button btnCancel;

        public frmCreateDoc(long docId)
        {
            // InitializeComponent must run first, because loadAccounts and loadData fill the
            // accountId column and the grid that it creates.
            InitializeComponent();
            doc = new AccountingEngin.DocManager().getDoc(docId);
            if (doc == null)
                throw new Exception("سند مورد نظر وجود ندارد");
            loadAccounts();
            loadData();
        }

        private void InitializeComponent()
        {
            this.txtDocNo = new TextBox();
            this.txtTitle = new TextBox();
            this.faIssueDate = new System.FaDate();
            this.dgvRows = new DataGridView();
            this.accountId = new DataGridViewComboBoxColumn();
            this.debtor = new DataGridViewTextBoxColumn();
            this.creditor = new DataGridViewTextBoxColumn();
            this.lblSums = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();

            AddLabel("شماره سند", 640, 15);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.Location = new Point(540, 12);
            this.txtDocNo.Width = 90;
            AddLabel("تاريخ", 460, 15);
            this.faIssueDate.Name = "faIssueDate";
            this.faIssueDate.Location = new Point(300, 10);
            AddLabel("شرح سند", 640, 47);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Location = new Point(12, 44);
            this.txtTitle.Width = 618;

            this.accountId.Name = "accountId";
            this.accountId.HeaderText = "سرفصل";
            this.accountId.Width = 360;
            this.accountId.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.debtor.Name = "debtor";
            this.debtor.HeaderText = "بدهکار";
            this.debtor.Width = 130;
            this.creditor.Name = "creditor";
            this.creditor.HeaderText = "بستانکار";
            this.creditor.Width = 130;
            this.dgvRows.Name = "dgvRows";
            this.dgvRows.Columns.AddRange(new DataGridViewColumn[] { this.accountId, this.debtor, this.creditor });
            this.dgvRows.Location = new Point(12, 76);
            this.dgvRows.Size = new Size(690, 300);
            this.dgvRows.RowHeadersWidth = 25;
            this.dgvRows.CellEndEdit += delegate { showSums(); };
            this.dgvRows.UserDeletedRow += delegate { showSums(); };

            this.lblSums.Name = "lblSums";
            this.lblSums.Location = new Point(200, 388);
            this.lblSums.AutoSize = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "ثبت";
            this.btnSave.Location = new Point(620, 383);
            this.btnSave.Click += new EventHandler(btnSave_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Location = new Point(12, 383);
            this.btnCancel.Click += delegate { this.Close(); };

            this.Controls.AddRange(new Control[] { this.txtDocNo, this.faIssueDate, this.txtTitle, this.dgvRows, this.lblSums, this.btnSave, this.btnCancel });
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.ClientSize = new Size(714, 420);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ويرايش سند حسابداري";
            this.Name = "frmCreateDoc";
        }

        private void AddLabel(string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y);
            this.Controls.Add(lbl);
        }

        /// <summary>
        /// سرفصلهاي بدون زير حساب (سطح ثبت سند) در فهرست سرفصل رديفها، به صورت "[کد]عنوان"
        /// </summary>
        private void loadAccounts()
        {
            // The account list is shared static state, loaded for the document's organisation only
            // when nothing is loaded yet; if it is still null afterwards, no accounts are offered.
            if (AccountingEngin.Accounts.accounts == null)
                AccountingEngin.Accounts.loadAccounts(doc.orgId);
            if (AccountingEngin.Accounts.accounts != null)
                foreach (AccountClass a in AccountingEngin.Accounts.accounts)
                    if (!a.hasChild)
                        AddAccountItem(a.accountId);
        }

        /// <summary>
        /// Maps each combo item's display text back to its account id; getRows looks up the
        /// selected cell text here, so every value a cell can hold must have been added through
        /// AddAccountItem.
        /// </summary>
        private Dictionary<string, long> accountIds = new Dictionary<string, long>();

        private string AddAccountItem(long id)
        {
            AccountClass a = AccountingEngin.Accounts.getAccountById(doc.orgId, id);
            // An unknown id is shown as its own digits. A title already present is not added
            // twice, but it is still returned, so loadData can use it as the cell value even for
            // an account with children.
            string title = a == null ? id.ToString() : "[" + a.accountCode + "]" + a.title;
            if (!accountIds.ContainsKey(title))
            {
                accountIds.Add(title, id);
                accountId.Items.Add(title);
            }
            return title;
        }

        private void loadData()
        {
            txtDocNo.Text = doc.docNo.ToString();
            faIssueDate.SetDate(doc.issueDate);
            txtTitle.Text = doc.title;
            foreach (docRowClass row in doc.docRows)
            {
                DataGridViewRow dgvr = dgvRows.Rows[dgvRows.Rows.Add()];
                dgvr.Cells[accountId.Name].Value = AddAccountItem(row.accountId);
                // Amounts are shown formatted by changeToCurencyText, and GetAmount strips the
                // formatting again when reading them back.
                dgvr.Cells[debtor.Name].Value = commonFunction.changeToCurencyText(row.debtor.ToString());
                dgvr.Cells[creditor.Name].Value = commonFunction.changeToCurencyText(row.creditor.ToString());
                dgvr.Tag = row;
            }
            showSums();
        }

        private static decimal GetAmount(object value)
        {
            string s = value == null ? "" : commonFunction.removeNonNumericChar(value.ToString());
            // removeNonNumericChar strips the text before Convert.ToDecimal is called; a null
            // cell, or text that strips to empty, counts as 0.
            return s.Equals("") ? 0 : Convert.ToDecimal(s);
        }

        /// <summary>
        /// رديفهاي جدول به صورت رديفهاي سند؛ رديف موجود شناسه و سهم منابع خود را نگه مي دارد
        /// (سهم منابع اگر سرفصل رديف عوض شده باشد پاک مي شود)
        /// </summary>
        private docRowClass[] getRows()
        {
            List<docRowClass> rows = new List<docRowClass>();
            foreach (DataGridViewRow dgvr in dgvRows.Rows)
            {
                // The grid's placeholder new row and any row with no account chosen are skipped,
                // so amounts typed on such a row are not saved or summed.
                if (dgvr.IsNewRow || dgvr.Cells[accountId.Name].Value == null)
                    continue;
                docRowClass row = dgvr.Tag as docRowClass ?? new docRowClass();
                long id = accountIds[dgvr.Cells[accountId.Name].Value.ToString()];
                // A source split was made for the old account, so it is dropped when the account
                // changes, and the save step then builds a new one.
                if (row.accountId != id)
                    row.docRowAccountSources = null;
                row.accountId = id;
                row.debtor = GetAmount(dgvr.Cells[debtor.Name].Value);
                row.creditor = GetAmount(dgvr.Cells[creditor.Name].Value);
                // Storing the object back means a newly typed row keeps one docRowClass across
                // calls; showSums calls this after every cell edit.
                dgvr.Tag = row;
                rows.Add(row);
            }
            return rows.ToArray();
        }

        private void showSums()
        {
            // Totals come from getRows, so each recalculation also copies the current grid values
            // into the row objects.
            decimal d = 0, c = 0;
            foreach (docRowClass row in getRows())
            {
                d += row.debtor;
                c += row.creditor;
            }
            lblSums.Text = "جمع بدهکار: " + commonFunction.changeToCurencyText(d.ToString()) +
                "   جمع بستانکار: " + commonFunction.changeToCurencyText(c.ToString());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int docNo;
            // Empty, non-integer, zero and negative numbers are all refused.
            if (!int.TryParse(txtDocNo.Text.Trim(), out docNo) || docNo <= 0)
            {
                txtDocNo.Focus();
                FarsiMSGBox.Show("شماره سند را بصورت عددي صحيح وارد نمائيد");
                return;
            }
            if (!faIssueDate.IsValidDate())
            {
                FarsiMSGBox.Show("تاريخ سند را بطور صحيح وارد نمائيد");
                return;
            }
            // Commits the cell still being edited, so its value reaches getRows.
            dgvRows.EndEdit();
            doc.docNo = docNo;
            doc.issueDate = faIssueDate.GetDateLong();
            doc.title = txtTitle.Text.Trim();
            // doc is changed before the checks below, so a refused save leaves these values in
            // doc, and the next click overwrites them.
            doc.docRows = getRows();

            AccountingEngin.DocManager manager = new AccountingEngin.DocManager();
            DBAccess db = commonFunction.getDB("Cheques");
            // As the messages below show, 1 means no rows and 2 means the debit and credit totals
            // differ; any other value lets the save go on.
            int err = manager.IsFinalizAble(doc, db);
            db.Clear();
            if (err == 1)
            {
                FarsiMSGBox.Show("در اين سند هيچ رديفي وجود ندارد");
                return;
            }
            if (err == 2)
            {
                FarsiMSGBox.Show("در اين سند مجموع بدهکار و بستانکار با هم برابر نمي باشند");
                return;
            }

            // هزينه هاي داراي منبع: سهم منابع موجود اگر با مبلغ رديف برابر نباشد از نو گرفته مي شود
            AccountingEngin.DocRowSourceManager sources = new AccountingEngin.DocRowSourceManager(doc, null);
            // Splits already stored on the rows are collected first. Only if they do not fit the
            // row amounts is the user asked again through SetRowSources. If the result still does
            // not fit, nothing is saved.
            sources.CreateRowSourcesFromDoc();
            if (!sources.isValidRowSources())
            {
                sources.SetRowSources();
                if (!sources.isValidRowSources())
                {
                    FarsiMSGBox.Show("محل تامين اعتبار هزينه هاي سند مشخص نشده است");
                    return;
                }
                sources.AssignCostRowSources();
            }

            manager.saveDoc(doc);
            EventsLogManager.SaveEvent(new EventsLogClass("اسناد", "ويرايش سند شماره " + doc.docNo, doc.docId, doc.docNo, EventLogOperation.Edit));
            // Cleared first so the list holds only this document's id.
            createdDocIds.Clear();
            createdDocIds.Add(doc.docId);
            winState = vars.NEXT_STATE;
            this.Close();
        }
    }
}
