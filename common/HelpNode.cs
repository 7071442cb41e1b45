/*
 * Tree node that also carries a help entry's parent, form, title and priority.
 */
using System.Windows.Forms;

namespace common
{
    public class HelpNode : TreeNode
    {
        public string parentName = "";
        public string formName = "0";
        public string title = "";
        public int priority = 0;
    }
}
