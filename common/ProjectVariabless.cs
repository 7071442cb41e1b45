/*
 * Sets up the program's shared static state at startup. setInitialVariables fills globals on vars,
 * commonFunction and SQLDB, and on first run builds three SQL Server Express connection strings,
 * saving them in user settings behind a flag so later runs reuse the stored values. It then
 * reassigns the public title strings, so code reading them before the call sees the field
 * initializer values, which differ for SystemTitle and PositionName.
 */
using System.Windows.Forms;


namespace common
{
    class ProjectVariabless
    {
        private static int GetSystemPosition()
        {
            return SchoolAccounting.Properties.Settings.Default.systemposition;
        }

        public static string SystemTitle = "سيستم حسابداري مراکز آموزش از راه دور";
        public static string StudentTitle = "دانش آموز";
        public static string StudentAllTitle = "دانش آموزان";
        public static string TeacherTitle = "دبير";
        public static string TeacherAllTitle = "دبيران";
        public static string EmployeeTitle = "کارمند";
        public static string EmployeeAllTitle = "کارکنان";
        public static string Term_ = "نوبت";
        public static string Term_0 = "نوبت اول";
        public static string Term_1 = "نوبت دوم";
        public static string Term_2 = "نوبت تابستان";
        public static string Term_UnKnown = "نوبت تحصيلي انتخاب نشده است";
        public static string PositionName = "مرکز";

        /// <summary>
        /// Meant to run once before any form or database access, because SQLDB and vars are only
        /// populated here.
        /// </summary>
        public static void setInitialVariables()
        {
            vars.SYSTEM_VERSION = 1;
            vars.systemName = "SchoolAccounting";
            vars.BACKUP_FILE_EXTENTION = "abf";

            commonFunction.CoSt = "CHANGE_ME_PASSWORD";

            // Runs only while the flag is false, so connection strings edited in settings after
            // the first run are not overwritten on restart.
            if (!SchoolAccounting.Properties.Settings.Default.dbConnectionDefined)
            {
                // Each string attaches an .mdf from the Database folder under the install path to
                // the local SQLEXPRESS instance, e.g. install path C:\App gives
                // C:\App\Database\SchoolAccounting.mdf.
                SchoolAccounting.Properties.Settings.Default.SQL_SERVER_CONNECTION =
                    "Data Source=.\\SQLEXPRESS;AttachDbFilename='" + commonFunction.getInstallPath() + "\\Database\\SchoolAccounting.mdf';Integrated Security=True;Connect Timeout=30;User Instance=True";
                SchoolAccounting.Properties.Settings.Default.Property_SQL_SERVER_CONNECTION =
                        "Data Source=.\\SQLEXPRESS;AttachDbFilename='" + commonFunction.getInstallPath() + "\\Database\\Property.mdf';Integrated Security=True;Connect Timeout=30;User Instance=True";
                SchoolAccounting.Properties.Settings.Default.Repository_SQL_SERVER_CONNECTION =
                        "Data Source=.\\SQLEXPRESS;AttachDbFilename='" + commonFunction.getInstallPath() + "\\Database\\Repository.mdf';Integrated Security=True;Connect Timeout=30;User Instance=True";

                // The flag is saved together with the strings, so a crash before Save repeats this
                // block on the next start.
                SchoolAccounting.Properties.Settings.Default.dbConnectionDefined = true;
                SchoolAccounting.Properties.Settings.Default.Save();
            }

            // Only the main connection reaches SQLDB; the Property and Repository strings stay in
            // settings for other code to read.
            SQLDB.SQL_SERVER_CONNECTION = SchoolAccounting.Properties.Settings.Default.SQL_SERVER_CONNECTION;


            commonFunction.dbRegistryPath = "software\\accounting";
            commonFunction.dbTempRegistryPath = "software\\accountingTemp";
            vars.dbFileName = "accounting.mdb";

            // Overrides the initializer titles; SystemTitle and PositionName change, the rest get
            // their same values again.
            SystemTitle = "حسابداري مدارس";
            StudentTitle = "دانش آموز";
            StudentAllTitle = "دانش آموزان";
            TeacherTitle = "دبير";
            TeacherAllTitle = "دبيران";
            EmployeeTitle = "کارمند";
            EmployeeAllTitle = "کارکنان";

            PositionName = "آموزشگاه";
            Term_ = "نوبت";
            Term_0 = "نوبت اول";
            Term_1 = "نوبت دوم";
            Term_2 = "نوبت تابستان";
            Term_UnKnown = "نوبت تحصيلي انتخاب نشده است";
            vars.systemTitle = SystemTitle;
        }
    }
}
