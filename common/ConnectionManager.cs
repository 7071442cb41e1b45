/*
 * Keeps the static ConnectionSetting values in a settings file as a packed DataSet, and pushes the
 * chosen connection into AccessDB or SQLDB. LoadSetting reads the single row of a "connection"
 * table. On any failure it puts the connection fields back to their defaults and returns false.
 * SaveSetting writes the fields into the existing row when the file unpacks, or builds a fresh
 * table, then repacks the whole DataSet. GetConnectionString derives the string from
 * FixConnection, vars.ConnectionUsingType or the current database type's fields, and
 * TestConnection opens and closes a connection with it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace common
{
    public class ConnectionManager
    {
        /// <summary>
        /// Path of the settings file, read and written by LoadSetting and SaveSetting;
        /// TestConnection fails at once when it does not exist.
        /// </summary>
        string filename = "";

        public ConnectionManager(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// Returns true only when the file unpacks, has a "connection" table with a row, every
        /// column below exists and CurrentDatabaseType parses as an integer; anything else lands in
        /// the catch.
        /// </summary>
        public bool LoadSetting()
        {
            try
            {
                // Only the first row is used; a missing table or an empty table throws and is
                // handled by the catch.
                DataRow dr = DataPacker.UnpackData(File.ReadAllBytes(this.filename)).Tables["connection"].Rows[0];

                // Flags are stored as the strings "1" and "0"; any text other than "1" reads as
                // false.
                ConnectionSetting.CanUseAccess = dr["CanUseAccess"].ToString().Equals("1");
                ConnectionSetting.CanUseSQLExpress = dr["CanUseSQLExpress"].ToString().Equals("1");
                ConnectionSetting.CanUseSQLServer = dr["CanUseSQLServer"].ToString().Equals("1");

                ConnectionSetting.AccessFileName = dr["AccessFileName"].ToString();
                ConnectionSetting.AccessPassword = dr["AccessPassword"].ToString();

                ConnectionSetting.SQLExpressPath = dr["SQLExpressPath"].ToString();
                ConnectionSetting.SQLExpressDataFileName = dr["SQLExpressDataFileName"].ToString();
                ConnectionSetting.SQLExpressLogFileName = dr["SQLExpressLogFileName"].ToString();

                ConnectionSetting.SQLServerName = dr["SQLServerName"].ToString();
                ConnectionSetting.SQLServerDatabaseName = dr["SQLServerDatabaseName"].ToString();
                ConnectionSetting.SQLServerUsername = dr["SQLServerUsername"].ToString();
                ConnectionSetting.SQLServerPassword = dr["SQLServerPassword"].ToString();

                // The stored text is the enum's numeric value, so "2" becomes SQLExpress; an
                // integer outside 1 to 3 is cast without a check, and then none of the branches
                // below updates AccessDB or SQLDB.
                ConnectionSetting.CurrentDatabaseType = (DatabaseType)Convert.ToInt32(dr["CurrentDatabaseType"].ToString());

                if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                {
                    AccessDB.dbFileName = ConnectionSetting.AccessFileName;
                    AccessDB.dbPass = ConnectionSetting.AccessPassword;
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
                {
                    // GetConnectionString reads the ConnectionSetting fields, so it must run after
                    // all of them are assigned above.
                    SQLDB.SQL_SERVER_CONNECTION = GetConnectionString();
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
                {

                    SQLDB.SQL_SERVER_CONNECTION = GetConnectionString();
                }
                return true;
            }
            catch
            {
                // Every value loaded before the failure is overwritten, so a half-read file does
                // not leave mixed settings; these defaults match the field initializers in
                // ConnectionSetting.
                ConnectionSetting.CanUseAccess = true;
                ConnectionSetting.CanUseSQLExpress = true;
                ConnectionSetting.CanUseSQLServer = true;

                ConnectionSetting.AccessFileName = "";
                ConnectionSetting.AccessPassword = "";

                ConnectionSetting.SQLExpressPath = "";
                ConnectionSetting.SQLExpressDataFileName = "";
                ConnectionSetting.SQLExpressLogFileName = "";

                ConnectionSetting.SQLServerName = "";
                ConnectionSetting.SQLServerDatabaseName = "";
                ConnectionSetting.SQLServerUsername = "";
                ConnectionSetting.SQLServerPassword = "";

                ConnectionSetting.CurrentDatabaseType = DatabaseType.SQLExpress;

                return false;
            }
        }

        /// <summary>
        /// Returns false when a value cannot be written or the file cannot be saved; AccessDB and
        /// SQLDB change only after the write succeeds.
        /// </summary>
        public bool SaveSetting()
        {
            DataSet ds = null;

            if (File.Exists(this.filename))
            {
                try
                {
                    // An unreadable or unpackable file is ignored and replaced by a new DataSet,
                    // dropping whatever else it held.
                    ds = DataPacker.UnpackData(File.ReadAllBytes(this.filename));
                }
                catch { }
            }
            DataRow dr = null;
            bool IsNew = false;
            if (ds == null)
            {
                ds = new DataSet();
                IsNew = true;
            }
            else
            {
                try
                {
                    // A missing "connection" table or one with no rows takes the new-table path;
                    // other tables in a DataSet that unpacked are kept and written back.
                    dr = ds.Tables["connection"].Rows[0];
                }
                catch
                {
                    IsNew = true;
                }
            }
            if (IsNew)
            {
                // Columns added by name alone are string columns; their names must match the ones
                // LoadSetting reads.
                DataTable dt = new DataTable("connection");
                dt.Columns.Add("CanUseAccess");
                dt.Columns.Add("CanUseSQLExpress");
                dt.Columns.Add("CanUseSQLServer");

                dt.Columns.Add("AccessFileName");
                dt.Columns.Add("AccessPassword");

                dt.Columns.Add("SQLExpressPath");
                dt.Columns.Add("SQLExpressDataFileName");
                dt.Columns.Add("SQLExpressLogFileName");

                dt.Columns.Add("SQLServerName");
                dt.Columns.Add("SQLServerDatabaseName");
                dt.Columns.Add("SQLServerUsername");
                dt.Columns.Add("SQLServerPassword");

                dt.Columns.Add("CurrentDatabaseType");

                dr = dt.NewRow();
                dt.Rows.Add(dr);
                ds.Tables.Add(dt);
            }
            try
            {
                dr["CanUseAccess"] = ConnectionSetting.CanUseAccess ? "1" : "0";
                dr["CanUseSQLExpress"] = ConnectionSetting.CanUseSQLExpress ? "1" : "0";
                dr["CanUseSQLServer"] = ConnectionSetting.CanUseSQLServer ? "1" : "0";

                dr["AccessFileName"] = ConnectionSetting.AccessFileName;
                dr["AccessPassword"] = ConnectionSetting.AccessPassword;

                dr["SQLExpressPath"] = ConnectionSetting.SQLExpressPath;
                dr["SQLExpressDataFileName"] = ConnectionSetting.SQLExpressDataFileName;
                dr["SQLExpressLogFileName"] = ConnectionSetting.SQLExpressLogFileName;

                dr["SQLServerName"] = ConnectionSetting.SQLServerName;
                dr["SQLServerDatabaseName"] = ConnectionSetting.SQLServerDatabaseName;
                dr["SQLServerUsername"] = ConnectionSetting.SQLServerUsername;
                dr["SQLServerPassword"] = ConnectionSetting.SQLServerPassword;

                // Writes the enum's numeric value as text, matching the Convert.ToInt32 in
                // LoadSetting; a value outside the three cases leaves the column as it was, or
                // unset in a new row.
                if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                {
                    dr["CurrentDatabaseType"] = "1";
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
                {
                    dr["CurrentDatabaseType"] = "2";
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
                {
                    dr["CurrentDatabaseType"] = "3";
                }

                // The whole DataSet is packed and written back, overwriting the file.
                File.WriteAllBytes(this.filename, DataPacker.PackDataSet(ds));

                if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                {
                    AccessDB.dbFileName = ConnectionSetting.AccessFileName;
                    AccessDB.dbPass = ConnectionSetting.AccessPassword;
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
                {
                    SQLDB.SQL_SERVER_CONNECTION = GetConnectionString();
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
                {

                    SQLDB.SQL_SERVER_CONNECTION = GetConnectionString();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Precedence: a non-empty FixConnection wins, then an override from
        /// vars.ConnectionUsingType, then a string built from the current database type's fields;
        /// "" means the settings are incomplete.
        /// </summary>
        public string GetConnectionString()
        {
            if (!ConnectionSetting.FixConnection.Equals(""))
            {
                return ConnectionSetting.FixConnection;
            }

            if ((vars.ConnectionUsingType != null) && (vars.ConnectionUsingType.UseFileConnectionSetting == false))
            {
                return vars.ConnectionUsingType.ConnectionStr;
            }

            if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
            {
                string res = "";
                // Access needs a file name that exists on disk; for "a.mdb" without a password the
                // result is "Provider=Microsoft.Jet.OLEDB.4.0;Data source= a.mdb;", and a
                // non-empty password appends a Jet OLEDB:Database Password part.
                if (ConnectionSetting.AccessFileName.Equals(""))
                {
                    return "";
                }
                if (!File.Exists(ConnectionSetting.AccessFileName))
                {
                    return "";
                }
                res = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + ConnectionSetting.AccessFileName + ";";
                if (!ConnectionSetting.AccessPassword.Equals(""))
                {
                    res += "Jet OLEDB:Database Password=" + ConnectionSetting.AccessPassword + ";";
                }
                return res;
            }
            else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
            {
                string res = "";
                // SQL Express needs both the folder and the data file name, and the joined path
                // must exist; for folder "D:\db" and file "x.mdf" it attaches "D:\db\x.mdf" to the
                // local .\SQLExpress instance as a user instance, and the log file name plays no
                // part here.
                if (ConnectionSetting.SQLExpressPath.Equals(""))
                {
                    return "";
                }
                if (ConnectionSetting.SQLExpressDataFileName.Equals(""))
                {
                    return "";
                }
                if (!File.Exists(ConnectionSetting.SQLExpressPath + "\\" + ConnectionSetting.SQLExpressDataFileName))
                {
                    return "";
                }
                res = "Data Source=.\\SQLExpress;AttachDbFilename=" + ConnectionSetting.SQLExpressPath + "\\" + ConnectionSetting.SQLExpressDataFileName + ";Integrated Security=True;Pooling=False;Connect Timeout=1200;User Instance=True";
                return res;
            }
            else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
            {
                string res = "";
                // SQL Server needs server and database names but nothing is checked on disk; an
                // empty user name selects Windows integrated security (SSPI), otherwise the user
                // name and password are sent as a SQL login.
                if (ConnectionSetting.SQLServerName.Equals(""))
                {
                    return "";
                }
                if (ConnectionSetting.SQLServerDatabaseName.Equals(""))
                {
                    return "";
                }
                if (ConnectionSetting.SQLServerUsername.Equals(""))
                {
                    res = "Pooling=False;Connect Timeout=1200;Data Source=" + ConnectionSetting.SQLServerName + ";Initial Catalog=" + ConnectionSetting.SQLServerDatabaseName + ";Persist Security Info=True;Integrated Security=SSPI";
                }
                else
                {
                    res = "Pooling=False;Connect Timeout=1200;Data Source=" + ConnectionSetting.SQLServerName + ";Initial Catalog=" + ConnectionSetting.SQLServerDatabaseName + ";Persist Security Info=True;User ID="+ConnectionSetting.SQLServerUsername+";Password="+ConnectionSetting.SQLServerPassword;
                }
                return res;
            }
            // A CurrentDatabaseType outside the three known values yields no connection string.
            return "";
        }

        /// <summary>
        /// Returns true only when the settings file exists, a non-empty connection string is built
        /// and the connection opens; every exception, including a failed Open, becomes false.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                if (!File.Exists(this.filename))
                {
                    return false;
                }

                if (ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                {
                    // The provider class follows CurrentDatabaseType even when GetConnectionString
                    // returns FixConnection or an override, so those strings must suit OleDb here
                    // and SqlClient in the other branches.
                    OleDbConnection conn = new OleDbConnection();
                    string connStr = GetConnectionString();
                    if (connStr.Equals(""))
                    {
                        return false;
                    }

                    conn.ConnectionString = connStr;
                    // Opening is the test itself; the connection is closed right away and nothing
                    // is queried.
                    conn.Open();
                    conn.Close();

                    return true;
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
                {
                    SqlConnection conn = new SqlConnection();
                    string connStr = GetConnectionString();
                    if (connStr.Equals(""))
                    {
                        return false;
                    }

                    conn.ConnectionString = connStr;

                    conn.Open();
                    conn.Close();

                    return true;
                }
                else if (ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
                {
                    // These checks on SQLServerName apply even when FixConnection or an override
                    // would supply the string.
                    if (ConnectionSetting.SQLServerName == null)
                    {
                        return false;
                    }
                    if (ConnectionSetting.SQLServerName.Equals(""))
                    {
                        return false;
                    }
                    SqlConnection conn = new SqlConnection();
                    string connStr = GetConnectionString();
                    if (connStr.Equals(""))
                    {
                        return false;
                    }

                    conn.ConnectionString = connStr;

                    conn.Open();
                    conn.Close();

                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
