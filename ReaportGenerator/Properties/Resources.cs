/*
 * Exposes four button bitmaps from the embedded resource set through one ResourceManager that is
 * created when first needed.
 */
using System.Drawing;
using System.Resources;

namespace ReaportGenerator.Properties
{
    /// <summary>
    /// تصاوير دکمه هاي گزارش ساز، از Resources.resx (جاسازي شده با نام ReaportGenerator.Properties.Resources)
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused by every later property read.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ReaportGenerator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Each read fetches through the manager. GetObject returns null for a name that is not
        /// present, and the cast then yields null.
        /// </summary>
        internal static Bitmap Accept_16 { get { return (Bitmap)ResourceManager.GetObject("Accept_16"); } }
        internal static Bitmap Delete_16 { get { return (Bitmap)ResourceManager.GetObject("Delete_16"); } }
        internal static Bitmap UP2 { get { return (Bitmap)ResourceManager.GetObject("UP2"); } }
        internal static Bitmap Down2 { get { return (Bitmap)ResourceManager.GetObject("Down2"); } }
    }
}
