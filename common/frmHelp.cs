/*
 * Shows help as a tree of titles beside a read-only rich-text pane, which loads the selected
 * title's RTF file from the Help folder. The constructor fails early when that folder or the title
 * list is missing. It then nests each node under the node whose form name equals its parent name,
 * and finally selects the node for the requested form or for the form that form forwards to.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// راهنماي برنامه: درخت عناوين از جدول helpTitles و متن هر عنوان از فايل Help\(نام فرم).rtf در مسير نصب؛
    /// فرمي که در helpFormForward به فرم ديگري ارجاع شده، راهنماي آن فرم را نشان مي دهد
    /// </summary>
    public class frmHelp : Form
    {
        private TreeView tvTitles;
        private RichTextBox txtHelp;
        private string helpPath;

        public frmHelp(string formName)
        {
            helpPath = Path.Combine(commonFunction.getInstallPath(), "Help");
            HelpNode[] nodes = Directory.Exists(helpPath) ? commonFunction.getHelpTitles() : null;
            // Throwing before any control is built gives the caller an ErrorException instead of
            // an empty window.
            if (nodes == null)
                throw new ErrorException("فايل هاي راهنما نصب نشده اند");

            tvTitles = new TreeView();
            tvTitles.Dock = DockStyle.Right;
            tvTitles.Width = 220;
            tvTitles.AfterSelect += new TreeViewEventHandler(tvTitles_AfterSelect);
            txtHelp = new RichTextBox();
            txtHelp.Dock = DockStyle.Fill;
            txtHelp.ReadOnly = true;
            this.Controls.Add(txtHelp);
            this.Controls.Add(tvTitles);
            this.Font = new Font("Tahoma", 8.25F);
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Size = new Size(700, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "راهنما";

            foreach (HelpNode hn in nodes)
            {
                HelpNode parent = null;
                foreach (HelpNode p in nodes)
                    if (p.formName.Equals(hn.parentName)) parent = p;
                // A node with no matching parent, or whose parent name is its own form name, is
                // placed at the root so that it never becomes its own child.
                if (parent == null || parent == hn)
                    tvTitles.Nodes.Add(hn);
                else
                    parent.Nodes.Add(hn);
            }

            string forward = commonFunction.getHelpFormName(formName);
            // An empty forward name means the form keeps its own help.
            if (!forward.Equals("")) formName = forward;
            foreach (HelpNode hn in nodes)
                if (hn.formName.Equals(formName)) tvTitles.SelectedNode = hn;
        }

        private void tvTitles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string file = Path.Combine(helpPath, ((HelpNode)e.Node).formName + ".rtf");
            if (File.Exists(file))
                txtHelp.LoadFile(file);
            else
                txtHelp.Text = e.Node.Text;
        }
    }
}
