namespace StudentTeacherManagment
{
    /// <summary>
    /// متغيرهاي عمومي بخش دانش آموزان و کارکنان: سال مالي و آموزشگاه جاري و حسابهاي پيش فرض
    /// (frmSetting.LoadSetting آنها را از جدول Setting پر مي کند)
    /// </summary>
    public static class STVariables
    {
        public static long FiscalYearId;
        public static long CurrentOrgId;
        public static long SpecificShahrire;
        public static bool AccountsChanged;
        public static bool IsInHiddenMode;
        public static long BedehkaranAccountId;
        public static long DaramadShahrieAccountId;
        public static long SandooghAccountId;
        public static long TankhahAccountId;
        public static long HoghoghAccountId;
        public static long InsuranceAccountId;
        public static long InsurancePardakhtaniAccountId;
        public static long MaliatAccountId;
        public static long MaliatPardakhtaniAccountId;
        public static long KarmozdVamAccountId;
    }
}
