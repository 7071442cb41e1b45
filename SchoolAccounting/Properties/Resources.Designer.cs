namespace SchoolAccounting.Properties
{
    /// <summary>
    /// تصاوير برنامه (Resources.resx) که فرمها با نام مي خوانند
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SchoolAccounting.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Edit3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Edit3"); }
        }

        internal static global::System.Drawing.Bitmap Delete__Cancel_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete__Cancel_16"); }
        }

        internal static global::System.Drawing.Bitmap PrintN
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PrintN"); }
        }
    }
}
