using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// يک فيلد از جدول TableFieldsSetting: ستون جدول، عنوان، نوع کنترل ورود (text, combo1, combo2, fadate)،
    /// جدول مقادير، نوع ستون و کنترلهاي ساخته شده براي آن در فرم
    /// </summary>
    public class TableFieldClass
    {
        public string table;
        public string Name;
        public string Title;
        public string Control;
        public string Type;
        public string otherTableName;
        public bool isManditory;
        public bool isNumeric;
        public int rowOrder;
        public Label lbl;
        public Control input;
    }
}
