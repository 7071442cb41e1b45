/*
 * Static print settings: PrinterName reads and writes vars.PRINTER_NAME, and InstallPath records
 * the working directory at type initialization.
 */
namespace common
{
    public class PrintSetting
    {
        public static string PrinterName { get { return vars.PRINTER_NAME; } set { vars.PRINTER_NAME = value; } }
        public static string InstallPath = System.IO.Directory.GetCurrentDirectory();
    }
}
