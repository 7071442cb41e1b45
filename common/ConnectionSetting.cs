/*
 * Holds the connection settings as static fields shared by the whole process; ConnectionManager
 * fills them from the settings file, saves them back and builds connection strings from them.
 */
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace common
{
    public class ConnectionSetting
    {
        /// <summary>
        /// When non-empty, GetConnectionString returns this text and ignores every other setting.
        /// </summary>
        public static string FixConnection = "";
        
        public static bool CanUseAccess = true;
        public static bool CanUseSQLExpress = true;
        public static bool CanUseSQLServer = true;
        
        public static string AccessFileName = "";
        public static string AccessPassword = "";
        
        public static string SQLExpressPath = "";
        public static string SQLExpressDataFileName = "";
        public static string SQLExpressLogFileName = "";
       
        public static string SQLServerName = "";
        public static string SQLServerDatabaseName = "";
        public static string SQLServerUsername = "";
        public static string SQLServerPassword = "";
        
        /// <summary>
        /// Selects which group of fields above feeds GetConnectionString and whether AccessDB or
        /// SQLDB is updated; SQLExpress is also the fallback in LoadSetting.
        /// </summary>
        public static DatabaseType CurrentDatabaseType = DatabaseType.SQLExpress;

        public static string DefalutDataPath = "";
        public static string DefalutDataFileName = "";
        public static string DefalutLogFileName = "";
        public static string DefaultSqlServerDataFileName = "";
        public static string DefaultSqlServerLogFileName = "";
        public static string DefaultSqlServerDatabaseName = "";
        public static string DefaultAccessFilename = "";
    }
}
