/*
 * Lists saved report files by name so the user can choose one, using frmDialog's OK and Cancel
 * buttons. The constructor reads and sorts the *.rep paths once. The list box index is also the
 * index into that array, so GetFileName maps the selection back to a full path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// فهرست گزارشهاي ذخيره شده (*.rep در ReaportManager.ReportsDefaultPath) براي باز کردن يکي از آنها؛
    /// listIndex رديفي است که ابتدا انتخاب مي شود (انتخاب دفعه قبل)
    /// </summary>
    public class frmReaportList : frmDialog
    {
        private ListBox lstReports;
        private string[] files = new string[0];

        public frmReaportList(int listIndex) : base("ليست گزارشها", 300, 300)
        {
            lstReports = new ListBox();
            lstReports.Name = "lstReports";
            lstReports.Dock = DockStyle.Fill;
            // Double-clicking acts as OK, so it still goes through CanAccept.
            lstReports.DoubleClick += delegate { btnOk.PerformClick(); };
            this.Controls.Add(lstReports);
            // Brought to front so that Fill docking takes only the space left above the bottom
            // button panel.
            lstReports.BringToFront();
            if (Directory.Exists(ReaportManager.ReportsDefaultPath))
            {
                files = Directory.GetFiles(ReaportManager.ReportsDefaultPath, "*.rep");
                // Sorting keeps the list order the same between openings, so a remembered
                // listIndex points at the same report.
                Array.Sort(files);
            }
            foreach (string f in files)
                lstReports.Items.Add(Path.GetFileNameWithoutExtension(f));
            // An index out of range, for example after a file was removed, leaves nothing
            // selected.
            if (listIndex >= 0 && listIndex < files.Length)
                lstReports.SelectedIndex = listIndex;
        }

        protected override bool CanAccept()
        {
            if (lstReports.SelectedIndex >= 0)
                return true;
            common.FarsiMSGBox.Show("گزارشي انتخاب نشده است");
            return false;
        }

        public int GetListIndex()
        {
            return lstReports.SelectedIndex;
        }

        /// <summary>
        /// Meant to be called after OK was accepted, since CanAccept guarantees a selection at that
        /// point.
        /// </summary>
        public string GetFileName()
        {
            return files[lstReports.SelectedIndex];
        }
    }
}
