/*
 * Describes one printed column of a grid report: the cell index to read, its heading, its relative
 * width and whether to total it.
 */
using System.Drawing.Printing;

namespace common
{
    public class PrintedListOption
    {
        public int colIndex;
        public string title;
        /// <summary>
        /// Relative weight, which rptDataGridEX scales by page width over the sum of all widths.
        /// </summary>
        public int width;
        public string colName;
        public bool HasSum;
        public PrintedListOption(int colIndex, string title, int width, string colName, bool HasSum)
        {
            this.colIndex = colIndex;
            this.title = title;
            this.width = width;
            this.colName = colName;
            this.HasSum = HasSum;
        }

        public PrintedListOption()
        {
        }
    }
}
