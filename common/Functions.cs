namespace Common
{
    public static class Functions
    {
        /// <summary>
        /// مسير فايل تنظيمات اتصال به پايگاه داده (common.info در مسير نصب)
        /// </summary>
        public static string filename
        {
            get { return common.commonFunction.getInstallPath() + "\\common.info"; }
        }
    }
}
