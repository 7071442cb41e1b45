/*
 * Plain data holder for one printed field: its order, name, width percent, sort code, several
 * flags, an optional title, and the fonts for the title and data.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace common
{
    public class printFields
    {
        public int colOrder;
        
        public string fieldName;
        public int fieldPercent;
        public int sortCode;

        public bool isDateField;
        public bool isVertical;
        public bool isMainField;
        public bool isPrimitiveSortCode;

        public string title;            //f.اگر کوتاه بود عنوانی برای چاپ یک فیلد
        public Font titleFont;
        public Font dataFont;
    }
}
