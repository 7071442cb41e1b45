using System.Drawing;

namespace common
{
    /// <summary>
    /// متغيرهاي عمومي برنامه؛ در شروع برنامه (ProjectVariabless و فرم اصلي) و بارگذاري تنظيمات پر مي شوند
    /// </summary>
    public static class vars
    {
        // نتيجه بسته شدن فرمها (همان مقادير WinStates)
        public const int NEXT_STATE = 1;
        public const int CANCEL_STATE = 0;

        public static int SYSTEM_VERSION;
        public static string systemName = "";
        public static string systemTitle = "";
        public static string BACKUP_FILE_EXTENTION = "";
        public static string dbFileName = "";
        public static string InstallPath = "";
        public static string username = "";
        public static ConnectionUsingTypeClass ConnectionUsingType;

        // اندازه هاي فرم اصلي
        public static int mainFormWidth;
        public static int mainFormHeight;
        public static int tableLayoutWidth;
        public static int toolBarHeight;

        // تنظيمات چاپ و ظاهر
        public static string FONT_NAME = "";
        public static int FONT_SIZE_0, FONT_SIZE_1, FONT_SIZE_2, FONT_SIZE_3, FONT_SIZE_4, FONT_SIZE_5, FONT_SIZE_6;
        public static string PRINTER_NAME = "";
        public static bool SHOW_PRINT_PREVIEW;
        public static bool IS_LANDSCAPE;
        public static Color FORM_BACK_COLOR;
        public static Color GRID_BACK_COLOR;
        public static Color REQUIRE_BACK_COLOR;
    }
}
