/*
 * Plain data holder for a menu group: a key, a display title and tooltip text, with public fields
 * assigned by constructors.
 */
using System.Windows.Forms;


namespace common
{
    public class MenuGroupClass
    {
        public string Key;
        public string Title;
        public string ToolTipText;

        public MenuGroupClass(string Key, string Title, string ToolTipText)
        {
            this.Key = Key;
            this.Title = Title;
            this.ToolTipText = ToolTipText;
        }

        /// <summary>
        /// Copies the title into ToolTipText when no separate tooltip is passed.
        /// </summary>
        public MenuGroupClass(string Key, string Title)
        {
            this.Key = Key;
            this.Title = Title;
            this.ToolTipText = Title;
        }
    }
}
