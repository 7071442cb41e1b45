namespace StudentTeacherManagment.Properties {
    /// <summary>
    ///   ک یک کلاس منبع ویژگی‌های برنامه‌ریزی شده قوی برای جستجو در رشته‌های وابسته به منبع و غیره وغیره  شده است.
    /// </summary>
    // این کلاس به‌طور خودکار با کلاس ابزاری نظیر ResGen یا Visual Studio تولید شده است.
    // برای اضافه/حذف یک عضو، فایل .ResX خود را ویرایش کنید و سپس ResGen را با گزینه /str دوباره اجرا کنید،
    // یا پروژه VS خود را بازسازی کنید.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   بازگرداندن نمونه ResourceManager کش شده مورد استفاده توسط این کلاس.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("StudentTeacherManagment.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   فرهنگی که به جای CurrentUICulture رشته جاری برای همه جستجوهای منبع این کلاس به کار می‌رود.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Accept_16 {
            get {
                object obj = ResourceManager.GetObject("Accept_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Change_16 {
            get {
                object obj = ResourceManager.GetObject("Change_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Delete_16 {
            get {
                object obj = ResourceManager.GetObject("Delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap downBlue {
            get {
                object obj = ResourceManager.GetObject("downBlue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Edit3 {
            get {
                object obj = ResourceManager.GetObject("Edit3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Excel2_16 {
            get {
                object obj = ResourceManager.GetObject("Excel2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap plus_16 {
            get {
                object obj = ResourceManager.GetObject("plus_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap print_16 {
            get {
                object obj = ResourceManager.GetObject("print_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Return2_16 {
            get {
                object obj = ResourceManager.GetObject("Return2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Rond {
            get {
                object obj = ResourceManager.GetObject("Rond", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sort1 {
            get {
                object obj = ResourceManager.GetObject("Sort1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sort2 {
            get {
                object obj = ResourceManager.GetObject("Sort2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Splite {
            get {
                object obj = ResourceManager.GetObject("Splite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StudentList {
            get {
                object obj = ResourceManager.GetObject("StudentList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap upRed {
            get {
                object obj = ResourceManager.GetObject("upRed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   جستجوی یک منبع بومی سازی شده از نوع System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap View16 {
            get {
                object obj = ResourceManager.GetObject("View16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
