/*
 * Implements DBAccess for SQL Server. It builds SELECT, INSERT and UPDATE text from base-class
 * state (SelectSql, _Condition, _OrderByFields, fieldValues, parameters) and opens a connection on
 * demand. After each call it closes that connection unless _KeepConnection is set.
 * BeginTransaction forces _KeepConnection, and the stored transaction is attached to each command,
 * through AddParameters or directly in Insert. Failures are rethrown as a new Exception carrying a
 * fixed message and usually the SQL text. GetDataSet caches its result through IsActive, and Clear
 * drops the parameters and disposes the connection so the instance can be reused.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace common
{
    /// <summary>
    /// Summary description for SQLDB.
    /// </summary>
    public class SQLDB : DBAccess
    {
        /// <summary>
        /// Used only when ConnectionSetting.FixConnection is an empty string.
        /// </summary>
        public static string SQL_SERVER_CONNECTION =  "";

        private SqlConnection Connection;
        /// <summary>
        /// Null unless BeginTransaction has run. Commit and Clear set it back to null.
        /// </summary>
        private SqlTransaction transaction;

        public SQLDB()
            : base()
        {
        }

        public SQLDB(string TableName)
            : base(TableName)
        {
        }

        ~SQLDB()
        {
            // The finalizer closes a still-open connection through DisConnect.
            DisConnect();
        }
        public static void ClearAllPooling()
        {
            // Clears every SqlClient connection pool in the process, not only the pool for this
            // instance.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
        }
        protected override void Connect()
        {
            try
            {
                Connection = new SqlConnection();
                // A non-empty FixConnection takes precedence over SQL_SERVER_CONNECTION.
                if(ConnectionSetting.FixConnection.Equals(""))
                    Connection.ConnectionString = SQL_SERVER_CONNECTION;
                else Connection.ConnectionString = ConnectionSetting.FixConnection;
                Connection.Open();
                IsConnected = true;
            }
            catch (Exception)
            {
                // Any failure to open is replaced by a fixed message, and the original exception
                // is dropped.
                throw new Exception("امکان ارتباط با بانک برقرار نیست");
            }
        }
        public override void DisConnect()
        {
            try
            {
                // Close is attempted only when the flag says connected, and errors from it are
                // swallowed. The flag is reset either way.
                if (IsConnected == true)
                    Connection.Close();
            }
            catch
            {
            }
            IsConnected = false;
        }
        public override DataSet GetDataSet()
        {
            Exception throwme = null;
            // Once a DataSet has been filled, later calls return the same object without querying
            // again, even if the condition has changed.
            if (IsActive == true)
                return DSet;
            // For example, with SelectSql "SELECT * FROM T", condition "ID = @p0" and order "ID",
            // the text becomes "SELECT * FROM T WHERE ID = @p0 ORDER BY ID".
            _ExecutedSql = SelectSql;
            if (_Condition.Equals("") == false)
                _ExecutedSql += " WHERE " + _Condition;
            if (_OrderByFields.Equals("") == false)
                _ExecutedSql += " ORDER BY " + _OrderByFields;
            try
            {
                if (IsConnected == false)
                    Connect();
                SqlCommand SelectCommand = null;
                try
                {
                    SelectCommand = new SqlCommand(_ExecutedSql, Connection);
                    // The timeout is in seconds, so 1200 allows 20 minutes. The same value is used
                    // for every command in this class.
                    SelectCommand.CommandTimeout = 1200;
                    // Attaches the current transaction (possibly null) and every condition
                    // parameter as @name.
                    AddParameters(SelectCommand);
                    SqlDataAdapter DA = null;
                    try
                    {
                        DA = new SqlDataAdapter();
                        try
                        {
                            DA.SelectCommand = SelectCommand;
                            try
                            {
                                DSet = new DataSet();
                                try
                                {
                                    // Each nested level cleans up what it created and rethrows.
                                    // The innermost catch sets throwme first, and the outer
                                    // catches keep it because they only create a new exception
                                    // while throwme is null, so the most specific message reaches
                                    // the caller.
                                    DA.Fill(DSet);
                                    DA.Dispose();
                                    SelectCommand.Dispose();
                                    if (_KeepConnection == false)
                                        DisConnect();
                                    // IsActive is set only on success, so a failed fill leaves the
                                    // cache empty and the next call queries again.
                                    IsActive = true;
                                    return DSet;
                                }
                                catch (Exception)
                                {
                                    // A Fill failure disposes the DataSet, yet the DSet field
                                    // still refers to that disposed object.
                                    DSet.Dispose();
                                    DA.Dispose();
                                    SelectCommand.Dispose();
                                    if (_KeepConnection == false)
                                        DisConnect();
                                    if (throwme == null) throwme = new Exception("مجموعه اطلاعات قابل پر کردن نمي باشد\n" + _ExecutedSql);
                                    throw throwme;
                                }
                            }
                            catch (Exception)
                            {
                                DA.Dispose();
                                SelectCommand.Dispose();
                                if (_KeepConnection == false)
                                    DisConnect();
                                if (throwme == null) throwme = new Exception("مجموعه اطلاعات قابل ساختن نمي باشد\n" + _ExecutedSql);
                                throw throwme;
                            }
                        }
                        catch (Exception)
                        {
                            DA.Dispose();
                            SelectCommand.Dispose();
                            if (_KeepConnection == false)
                                DisConnect();
                            if (throwme == null) throwme = new Exception("دستورات بانک را نمي توان به خواننده بانک منتقل نمود\n" + _ExecutedSql);
                            throw throwme;
                        }
                    }
                    catch (Exception)
                    {
                        SelectCommand.Dispose();
                        if (_KeepConnection == false)
                            DisConnect();
                        if (throwme == null) throwme = new Exception("خواننده بانک قابل ساختن نمي باشد\n" + _ExecutedSql);
                        throw throwme;
                    }
                }
                catch (Exception)
                {
                    if (_KeepConnection == false)
                        DisConnect();
                    if (throwme == null) throwme = new Exception("دستور دهنده بانک قابل ساختن نمي باشد\n" + _ExecutedSql);
                    throw throwme;
                }
            }
            catch (Exception)
            {
                // Reached with throwme still null only when Connect itself failed, so Connect's
                // own message is replaced by this one.
                if (throwme == null) throwme = new Exception("ارتباط با بانک اطلاعاتي برقرار نشد");
                throw throwme;
            }
        }
        public override long GetProperValue(string field)
        {
            Exception throwme = null;
            // Starts at 1, so the first key of an empty table is 1.
            long Result = 1;
            try
            {
                if (_TableName.Equals("") == false)
                {
                    if (IsConnected == false)
                        Connect();
                    // The field and table names are concatenated into the SQL text, not sent as
                    // parameters. Only the condition's values go through AddParameters.
                    _ExecutedSql = "SELECT max(" + field + ") as " + field + " FROM " + _TableName;
                    if (_Condition.Equals("") == false)
                        _ExecutedSql += " WHERE " + _Condition;

                    SqlCommand SelectCommand;
                    SqlDataReader dReader = null;
                    try
                    {
                        SelectCommand = new SqlCommand(_ExecutedSql, Connection);
                        SelectCommand.CommandTimeout = 1200;
                        AddParameters(SelectCommand);
                        dReader = SelectCommand.ExecuteReader();
                        // the first row
                        Result = 1;
                        try
                        {
                            // For example, a max of 41 gives 42. On an empty table MAX returns
                            // NULL, so the conversion throws, the catch below sets 1, and the
                            // result is still 1.
                            if (dReader.Read() == true)
                                Result = Convert.ToInt64(dReader.GetValue(0)) + 1;
                            else Result = 1;
                        }
                        catch
                        {
                            Result = 1;
                        }
                        dReader.Close();
                        if (_KeepConnection == false)
                            DisConnect();
                    }
                    catch (Exception)
                    {
                        if (_KeepConnection == false)
                            DisConnect();
                        // Setting throwme here makes the outer catch rethrow this message instead
                        // of its own.
                        throwme = new Exception("مقدار مناسب قابل توليد نمي باشد. نام جدول يا نام فيلد اشتباه است\n" + _ExecutedSql);
                        throw throwme;
                    }
                }
                else
                {
                    // An empty table name is rejected before any connection is opened.
                    if (throwme == null) throwme = new Exception("نام جدول تعيين نشده است");
                    throw throwme;
                }
            }
            catch (Exception)
            {
                // Only a Connect failure arrives here with throwme null.
                if (throwme == null) throwme = new Exception("برقراري ارتباط در هنگام دريافت مقدار مناسب مقدور نمي باشد");
                throw throwme;
            }
            return Result;
        }
        public override void ExecuteSQL(string sqlQuery)
        {
            if(sqlQuery.Equals("")==false)
            {
                // The condition is appended to the given text. For example, "DELETE FROM T" with
                // condition "ID=@p0" runs as "DELETE FROM T WHERE ID=@p0", so the passed text must
                // not already end in its own WHERE.
                _ExecutedSql = sqlQuery;
                if (_Condition.Equals("") == false)
                    _ExecutedSql += " WHERE " + _Condition;
                if (IsConnected == false)
                {
                    try
                    {
                        Connect();
                    }
                    catch (Exception)
                    {
                        throw new Exception("در هنگام اجراي دستورات، برقراري ارتباط مقدور نمي باشد");
                    }
                }
                // True at this point only if the Connect above succeeded or the connection was
                // already open.
                if (IsConnected == true)
                {
                    try
                    {
                        SqlCommand myCommand = new SqlCommand(_ExecutedSql,Connection);
                        myCommand.CommandTimeout = 1200;
                        AddParameters(myCommand);
                        myCommand.ExecuteNonQuery();
                        myCommand.Dispose();
                        if (_KeepConnection == false)
                            DisConnect();
                    }
                    catch (Exception es)
                    {
                        if (_KeepConnection == false)
                            DisConnect();
                        // Unlike Insert and Update, this message also includes the underlying
                        // error text.
                        throw new Exception("در دستورات تعيين شده براي بانک، خطا وجود دارد" + "\n" + _ExecutedSql + "\n" + es.Message);
                    }
                }
            }
            else throw new Exception("دستورات بانک تعيين نشده است");
        }
        /// <summary>
        /// Both fieldValues and a table name are required; otherwise a fixed-message exception is
        /// thrown without connecting.
        /// </summary>
        public override void Insert()
        {
            if (fieldValues.Count != 0 && _TableName.Equals("") == false)
            {
                string insertCommand = "INSERT INTO " + _TableName + " (";
                insertCommand += "[" + fieldValues[0].field + "]";

                for (int i = 1; i < fieldValues.Count; i++)
                {
                    insertCommand += ",[" + fieldValues[i].field + "]";
                }
                insertCommand += ") VALUES ( ";
                // Null or DBNull values become a literal NULL, and the others become @field
                // placeholders. For example, ID=5 and title=null give "INSERT INTO T
                // ([ID],[title]) VALUES ( @ID ,NULL )".
                if (fieldValues[0].value==null ||  fieldValues[0].value == DBNull.Value)
                    insertCommand += "NULL ";
                else insertCommand += "@" + fieldValues[0].field + " ";
                for (int i = 1; i < fieldValues.Count; i++)
                {
                    if (fieldValues[i].value == null || fieldValues[i].value == DBNull.Value)
                        insertCommand += ",NULL ";
                    else insertCommand += ",@" + fieldValues[i].field + " ";
                }
                insertCommand += ")";

                if (IsConnected == false)
                {
                    try
                    {
                        Connect();
                    }
                    catch (Exception)
                    {
                        throw new Exception("در هنگام اجراي دستورات، برقراري ارتباط مقدور نمي باشد");
                    }
                }
                if (IsConnected == true)
                {
                    try
                    {
                        SqlCommand comm = Connection.CreateCommand();
                        comm.CommandTimeout = 1200;
                        // The transaction is set here directly, because Insert does not call
                        // AddParameters and so ignores the condition parameters.
                        comm.Transaction = transaction;
                        comm.CommandText = insertCommand;
                        for (int i = 0; i < fieldValues.Count; i++)
                        {
                            // Only non-null values are bound, which matches the placeholders
                            // written above one for one.
                            if (fieldValues[i].value != null && fieldValues[i].value != DBNull.Value)
                                comm.Parameters.AddWithValue("@" + fieldValues[i].field, fieldValues[i].value);
                        }
                        _ExecutedSql=insertCommand;
                        comm.ExecuteNonQuery();
                        comm.Dispose();
                        if (_KeepConnection == false)
                            DisConnect();
                    }
                    catch (Exception)
                    {
                        if (_KeepConnection == false)
                            DisConnect();
                        throw new Exception("در دستورات تعيين شده براي بانک، خطا وجود دارد" + "\n" + _ExecutedSql);
                    }
                }
            }
            else throw new Exception("نام جدول يا مقادير ويرايشی براي درج در جدول تعيين نشده است");
        }
        public override void Update()
        {
            if (fieldValues.Count != 0 && _TableName.Equals("") == false)
            {
                string updateCommand = "UPDATE  " + _TableName + " SET ";
                // Each column is assigned either NULL or @field, following the same null rule as
                // Insert.
                if (fieldValues[0].value == null || fieldValues[0].value == DBNull.Value)
                    updateCommand += "[" + fieldValues[0].field + "] =NULL";
                else updateCommand += "[" + fieldValues[0].field + "] = @" + fieldValues[0].field;
                for (int i = 1; i < fieldValues.Count; i++)
                {
                    if (fieldValues[i].value == null || fieldValues[i].value == DBNull.Value)
                        updateCommand += ",[" + fieldValues[i].field + "] =NULL";
                    else updateCommand += ",[" + fieldValues[i].field + "] = @" + fieldValues[i].field;
                }

                // With an empty condition no WHERE is added, and every row in the table is
                // updated.
                if (_Condition.Equals("") == false)
                {
                    updateCommand += " WHERE " + _Condition;
                }

                if (IsConnected == false)
                {
                    try
                    {
                        Connect();
                    }
                    catch (Exception)
                    {
                        throw new Exception("در هنگام اجراي دستورات، برقراري ارتباط مقدور نمي باشد");
                    }
                }
                if (IsConnected == true)
                {
                    try
                    {
                            SqlCommand comm = Connection.CreateCommand();
                            comm.CommandTimeout = 1200;
                            comm.CommandText = updateCommand;
                            for (int i = 0; i < fieldValues.Count; i++)
                            {
                                if (fieldValues[i].value != null && fieldValues[i].value != DBNull.Value)
                                    comm.Parameters.AddWithValue("@" + fieldValues[i].field, fieldValues[i].value); 
                            }
                            // The condition parameters go into the same collection as the field
                            // values, so their names must not repeat a field name. This call also
                            // sets the command's transaction.
                            AddParameters(comm);
                        _ExecutedSql=updateCommand;
                            comm.ExecuteNonQuery();
                            comm.Dispose();
                            if (_KeepConnection == false)
                                DisConnect();
                    }
                    catch
                    {
                        if (_KeepConnection == false)
                            DisConnect();
                        throw new Exception("در دستورات تعيين شده براي بانک، خطا وجود دارد\n"+ _ExecutedSql);
                    }
                }
            }
            else throw new Exception("نام جدول يا مقادير ويرايشی براي به هنگام سازي جدول تعيين نشده است");
        }
        /// <summary>
        /// مقادير AddParameter براي دستور
        /// </summary>
        private void AddParameters(SqlCommand command)
        {
            // A null transaction leaves the command outside any transaction.
            command.Transaction = transaction;
            foreach (DBFieldValue parameter in parameters)
                command.Parameters.AddWithValue("@" + parameter.field, parameter.value);
        }
        public override void BeginTransaction()
        {
            if (IsConnected == false)
                Connect();
            // Keeping the connection open lets every command in the transaction share it. Commit
            // does not reset this flag, so the connection stays open until Clear or DisConnect.
            _KeepConnection = true;
            transaction = Connection.BeginTransaction();
        }
        public override void Commit()
        {
            // Calling this without BeginTransaction first fails, because transaction is null.
            transaction.Commit();
            transaction = null;
        }
        public override void Clear()
        {
            parameters.Clear();
            try
            {
                // The flag is cleared first, so DisConnect skips Close and the connection is
                // released by Dispose instead. Of the base-class state, this override clears only
                // parameters; fieldValues and _KeepConnection are left as they are.
                IsConnected = false;
                DisConnect();
                if (Connection != null)
                    Connection.Dispose();
            }
            catch { }
            Connection = null;
            transaction = null;
        }
    }
}
