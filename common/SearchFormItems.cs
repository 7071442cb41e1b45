namespace common
{
    /// <summary>
    /// تنظيمات جستجو و پر کردن ليست از پايگاه داده: جدول، شرط پايه، فيلدهاي شناسه، کد و عنوان
    /// و عنوان ستونها و برچسبهاي فرم جستجو. همه رشته ها خالي آغاز مي شوند.
    /// </summary>
    public class SearchFormItems
    {
        public string table = "";
        public string baseCondition = "";
        public string PKField = "";
        public string CodeField = "";
        public string titleField = "";
        public string titleField2 = "";
        public string orderByFields = "";
        public string dgvCode = "";
        public string dgvTitle = "";
        public string lblCode = "";
        public string lblTitle = "";
        public bool isCodeNumeric = false;
        public long SelectedId = -1;
    }
}
