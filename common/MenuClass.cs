/*
 * Plain data holder for one menu entry: a group key, its own key, a display title and tooltip
 * text, all public fields assigned by a constructor.
 */
using System.Windows.Forms;

namespace common
{
    public class MenuClass
    {
        public string Key;
        public string Title;
        public string ToolTipText;
        public string GroupKey;

        public MenuClass(string GroupKey, string Key, string Title, string ToolTipText)
        {
            this.GroupKey = GroupKey;
            this.Key = Key;
            this.Title = Title;
            this.ToolTipText = ToolTipText;
        }
        /// <summary>
        /// Without a tooltip argument, the title is reused as the tooltip, so Title "Open" also
        /// yields ToolTipText "Open".
        /// </summary>
        public MenuClass(string GroupKey, string Key, string Title)
        {
            this.GroupKey = GroupKey;
            this.Key = Key;
            this.Title = Title;
            this.ToolTipText = Title;
        }
    }
}
