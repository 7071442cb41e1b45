/*
 * Loads a documents file and lists its documents, and on confirmation registers them through
 * BackupManager.RestorInternetBackup. When isLocalFile is false, the file is first downloaded and
 * copied into a temp3 folder under the install path. The constructor stores the file name and flag
 * and builds the controls, and LoadFile runs once the form is shown. LoadFile may replace fileName
 * with the local copy's path, and btnOk_Click later restores from that path. winState becomes
 * NEXT_STATE only after a successful restore, so the caller can tell whether documents were
 * registered.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using common;

namespace SchoolAccounting.Setting
{
    /// <summary>
    /// بررسي يک فايل اسناد اداره (SchAccDocs-کد آموزشگاه-*.zip) و نمايش اسناد آن؛ با تائيد، اسناد ثبت و در پايگاه
    /// تحويل شده اعلام مي شوند. فايل اينترنتي (isLocalFile نادرست) ابتدا در شاخه temp3 دريافت مي شود
    /// </summary>
    public class frmGetAndCheckDocsFile : Form
    {
        /// <summary>
        /// Stays CANCEL_STATE on every path except a successful btnOk_Click.
        /// </summary>
        public int winState = vars.CANCEL_STATE;
        /// <summary>
        /// Not readonly because LoadFile swaps a remote name for the path of its temp3 copy.
        /// </summary>
        private string fileName;
        private readonly bool isLocalFile;
        private DataGridView dgvDocs;
        private Label lblState;
        private ProgressBar progressBar1;
        private Button btnOk;
        private Button btnCancel;

        public frmGetAndCheckDocsFile(string fileName, bool isLocalFile)
        {
            this.fileName = fileName;
            this.isLocalFile = isLocalFile;
            InitializeComponent();
            // Deferred to Shown so the form and its progress bar are on screen while LoadFile
            // works.
            this.Shown += delegate { LoadFile(); };
        }

        private void InitializeComponent()
        {
            lblState = new Label();
            lblState.Dock = DockStyle.Top;
            lblState.Height = 40;
            lblState.Text = fileName;
            progressBar1 = new ProgressBar();
            progressBar1.Dock = DockStyle.Top;
            progressBar1.Visible = !isLocalFile;
            dgvDocs = new DataGridView();
            dgvDocs.Name = "dgvDocs";
            dgvDocs.Dock = DockStyle.Fill;
            dgvDocs.ReadOnly = true;
            dgvDocs.AllowUserToAddRows = false;
            dgvDocs.Columns.Add("docNo", "شماره سند");
            dgvDocs.Columns.Add("issueDate", "تاريخ");
            dgvDocs.Columns.Add("title", "شرح");
            dgvDocs.Columns.Add("debtorSum", "مبلغ");
            dgvDocs.Columns["title"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "ثبت اسناد";
            btnOk.Enabled = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel = new Button();
            btnCancel.Text = "بستن";
            btnCancel.Click += delegate { this.Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnCancel);
            this.Controls.Add(dgvDocs);
            this.Controls.Add(progressBar1);
            this.Controls.Add(lblState);
            this.Controls.Add(buttons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Text = "بررسي و ثبت اسناد دريافتي";
        }

        private void LoadFile()
        {
            if (!isLocalFile)
            {
                string tempDir = commonFunction.getInstallPath() + "\\temp3";
                Directory.CreateDirectory(tempDir);
                AccountingEngin.SendAndRecieveManager man = new AccountingEngin.SendAndRecieveManager();
                string local = man.DownloadFile(fileName, progressBar1);
                // A null result marks a failed download, and errorTitle holds the reason.
                if (local == null)
                {
                    lblState.Text = "خطا در دريافت فايل از پايگاه\n" + man.errorTitle;
                    return;
                }
                // Takes the text after the last '/', so "a/b/c.zip" gives "c.zip". With no slash,
                // LastIndexOf gives -1 and the whole name is kept.
                string name = fileName.Substring(fileName.LastIndexOf("/") + 1);
                File.Copy(local, tempDir + "\\" + name, true);
                fileName = tempDir + "\\" + name;
            }
            AccountingEngin.BackupManager bm = new AccountingEngin.BackupManager();
            // A file that fails the check for the current org and fiscal year is never listed, and
            // OK stays disabled.
            if (!bm.CheckInternetBackupFile(fileName, Properties.Settings.Default.currentOrgId, Properties.Settings.Default.currentFiscalYearId))
            {
                lblState.Text = bm.errorTitle;
                return;
            }
            // A file without a "docs" table leaves the grid empty, and the count then shows 0.
            DataTable docs = DataPacker.UnpackData(File.ReadAllBytes(fileName)).Tables["docs"];
            if (docs != null)
                foreach (DataRow dr in docs.Rows)
                    dgvDocs.Rows.Add(dr["docNo"], DateTimeManager.ChangeDate(Convert.ToInt64(dr["issueDate"].ToString())), dr["title"], dr["debtorSum"]);
            lblState.Text = "تعداد اسناد فايل : " + dgvDocs.Rows.Count;
            btnOk.Enabled = dgvDocs.Rows.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            AccountingEngin.BackupManager bm = new AccountingEngin.BackupManager();
            // For downloaded files this restores the temp3 copy set by LoadFile.
            if (!bm.RestorInternetBackup(fileName))
            {
                FarsiMSGBox.Show(bm.errorTitle);
                return;
            }
            winState = vars.NEXT_STATE;
            FarsiMSGBox.Show("اسناد با موفقيت ثبت گرديدند");
            this.Close();
        }
    }
}
