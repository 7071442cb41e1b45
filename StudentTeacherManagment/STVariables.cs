namespace StudentTeacherManagment
{
    /// <summary>
    /// متغيرهاي عمومي بخش دانش آموزان و کارکنان: سال مالي و آموزشگاه جاري و حسابهاي پيش فرض
    /// (frmSetting.LoadSetting آنها را از جدول Setting پر مي کند)
    /// </summary>
    public static class STVariables
    {
        /// <summary>
        /// سال مالي و آموزشگاه جاري همان مقادير تنظيمات برنامه است
        /// </summary>
        public static long FiscalYearId
        {
            get { return SchoolAccounting.Properties.Settings.Default.currentFiscalYearId; }
        }
        public static long CurrentOrgId
        {
            get { return SchoolAccounting.Properties.Settings.Default.currentOrgId; }
        }
        /// <summary>
        /// سازنده و حذف کننده اسناد دانش آموزان و کارکنان؛ در شروع برنامه ساخته مي شود
        /// </summary>
        public static common.SEDocWorker docWorker;
        public static long SpecificShahrire;
        public static bool AccountsChanged;
        public static bool IsInHiddenMode;
        // حسابهاي دانش آموزان تا پيش از خواندن تنظيمات، مقادير پيش فرض همان حسابها در AccountingEngin.Accounts را دارند
        public static long BedehkaranAccountId = AccountingEngin.Accounts.BedehkaranAccountId;
        public static long DaramadShahrieAccountId = AccountingEngin.Accounts.DaramadShahrieAccountId;
        public static long SandooghAccountId = AccountingEngin.Accounts.SandooghAccountId;
        public static long TakhfifAccountId = AccountingEngin.Accounts.TakhfifAccountId;
        public static long AsnadDayaftaniAccountId = AccountingEngin.Accounts.AsnadDayaftaniAccountId;
        public static long TankhahAccountId;
        public static long HoghoghAccountId;
        public static long InsuranceAccountId;
        public static long InsurancePardakhtaniAccountId;
        public static long MaliatAccountId;
        public static long MaliatPardakhtaniAccountId;
        public static long KarmozdVamAccountId;
    }
}
