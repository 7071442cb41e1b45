/*
 * Data holders for printing: titles and footers for the report and page, plus per-column choices
 * of check state, name, title and width.
 */
namespace common
{
    public class PrintedOption
    {
        /// <summary>
        /// Starts null, unlike the string fields below, which start empty.
        /// </summary>
        public PrintedListOption[] listOptions;
        public string reprotTitle = "";
        public string pageTitle = "";
        public string reportFooter = "";
        public string pageFooter = "";
    }

    public class GridColumnPrintClass
    {
        public bool IsChecked;
        public string ColName ;
        public string ColTitle;
        public int ColWidth;

        /// <summary>
        /// Stores each argument unchecked, so null names or any width pass straight through.
        /// </summary>
        public GridColumnPrintClass(bool IsChecked, string ColName, string ColTitle, int ColWidth)
        {
            this.ColName = ColName;
            this.ColTitle = ColTitle;
            this.ColWidth = ColWidth;
            this.IsChecked = IsChecked;
        }
    }
}
