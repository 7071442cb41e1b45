namespace common
{
    /// <summary>
    /// متغيرهاي عمومي حسابداري؛ از جدول Setting و تنظيمات کاربر در frmSetting.LoadSetting پر مي شوند
    /// </summary>
    public static class Variables
    {
        // نسخه ساختار پايگاه داده که در فايلهاي پشتيبان ثبت مي شود
        public static int dbVersion = 1;
        public static bool HAS_ERROR;
        public static DocSortType DocSortBase = DocSortType.Date;
        public static decimal TANKHAH_AMOUNT_MAX;
        public static decimal CHEQUE_AMOUNT_MAX;
        public static bool CalculateSubsid;
        public static int MaxChequeWithoutCertificateCount;
        public static int MaxDaysToSendData;
        public static long MaxMaliatAmount;
    }
}
