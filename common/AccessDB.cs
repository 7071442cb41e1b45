/*
 * Implements the DBAccess query contract over a Jet OLE DB connection to an Access file. Each
 * operation opens the connection on demand through Connect and runs its SQL with the shared
 * parameter list bound by AddParameters. Afterwards it closes the connection unless KeepConnection
 * is set. GetDataSet caches its result in DSet until the base-class setters invalidate it.
 * ExecuteSQL backs Insert, Update and Delete, running inside the object's open transaction after
 * BeginTransaction, or inside its own one-statement transaction otherwise. Failures are rethrown
 * as new exceptions, most of them carrying the executed SQL in the message.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;


namespace common
{
	public class AccessDB:DBAccess
	{
		/// <summary>
		/// Static, so every AccessDB instance shares one file path and password; the constructors
		/// that take them overwrite the values for all existing instances as well.
		/// </summary>
		public static string dbFileName = "";
		public static string dbPass = "";
		private OleDbConnection Connection;
		/// <summary>
		/// Non-null only between BeginTransaction and Commit or Clear; while set, AddParameters
		/// enlists every command in it and ExecuteSQL does not start a transaction of its own.
		/// </summary>
		private OleDbTransaction transaction;
		
		public AccessDB():base()
		{
		}
		public AccessDB(string TableName):base(TableName)
		{ 			
		}
		/// <summary>
		/// Chains to the parameterless base constructor, so SelectSql stays empty until
		/// SetTableName or the SelectSql setter supplies one.
		/// </summary>
		public AccessDB(string dbFileName, string dbPass)
		{
			AccessDB.dbFileName = dbFileName;
			AccessDB.dbPass = dbPass;
		}
		public AccessDB(string dbFileName, string dbPass, string TableName):base(TableName)
		{
			AccessDB.dbFileName = dbFileName;
			AccessDB.dbPass = dbPass;
		}
		protected override void Connect()
		{
			string ConnectionStr = @"Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + dbFileName + ";Jet OLEDB:Database Password=" + dbPass + ";";

			try
			{
				Connection = new OleDbConnection();

                // A non-empty ConnectionSetting.FixConnection replaces the built string entirely,
                // so the file name and password are ignored in that case.
                if (ConnectionSetting.FixConnection.Equals(""))
				{
					Connection.ConnectionString = ConnectionStr;					
				}
				else
				{
                    Connection.ConnectionString = ConnectionSetting.FixConnection;					
				}
				Connection.Open();
				IsConnected = true;
			}
			catch(Exception)
			{
				// Every open failure surfaces as this single message, and the original exception
				// is not kept as an inner exception.
				throw new Exception("امکان ارتباط با بانک اکسس برقرار نیست");
			}			
		}
		public override void DisConnect()
        {
			try
			{
				// The IsConnected guard lets the many error paths call DisConnect repeatedly;
				// close errors are ignored and the flag is cleared in every case.
				if (IsConnected)
				{ Connection.Close(); }
			}
			catch{}						
            IsConnected = false;
		}
        public override DataSet GetDataSet()
        {            
            Exception Ex=null;
			// A cached result is returned as is; base-class setters clear IsActive whenever the
			// table, fields, condition, order or parameters change.
			if(IsActive)
			{
				return DSet;
			}
			// Example: SelectSql "SELECT * FROM T", condition "Id=@Id" and order "Name" give
			// "SELECT * FROM T WHERE Id=@Id ORDER BY Name".
			_ExecutedSql=SelectSql;
			if(!(_Condition.Equals("")))
			{
				_ExecutedSql+=" WHERE "+_Condition;
			}
			if(!_OrderByFields.Equals(""))
			{
				_ExecutedSql+=" ORDER BY "+_OrderByFields;
			}
			try
			{
				if(!IsConnected)
				{
					Connect();
				}
				OleDbCommand command=null;
				// Each nested level disposes what it has created so far and builds Ex only if an
				// inner level has not already done so, so the caller receives the message of the
				// innermost failure.
				try
				{	
					command = new OleDbCommand(_ExecutedSql, Connection);
                    command.CommandTimeout = 1200;
                    AddParameters(command);
					
					OleDbDataAdapter retData=null;
					try
					{
						retData=new OleDbDataAdapter();
						try
						{
                            retData.SelectCommand = command;
							try
							{
								//   Create a DataSet.
								DSet = new DataSet();
                                try
                                {
                                    retData.Fill(DSet);

                                    retData.Dispose();
                                    command.Dispose();
                                    if (!_KeepConnection)
                                    {
                                        DisConnect();
                                    }

                                    // Marking the set active lets later GetString, GetCount and
                                    // array reads reuse it without querying again.
                                    IsActive = true;
                                    return DSet;
                                }
                                catch (Exception)
                                {
                                    DSet.Dispose();
                                    retData.Dispose();
                                    command.Dispose();
                                    if (!_KeepConnection)
                                    {
                                        DisConnect();
                                    }
                                    Ex = new Exception("مجموعه اطلاعات قابل پر کردن نمي باشد\n" + _ExecutedSql);
                                    throw (Ex);
                                }
							}
							catch(Exception)
							{
                                retData.Dispose();
                                command.Dispose();
								if(!_KeepConnection)
								{
									DisConnect();
								}
								if(Ex==null)
								{
                                    Ex = new Exception("مجموعه اطلاعات قابل ساختن نمي باشد\n" + _ExecutedSql);
								}
								throw(Ex);
							}
						}
						catch(Exception)
						{
                            retData.Dispose();
                            command.Dispose();

							if(!_KeepConnection)
							{
								DisConnect();
							}
							if(Ex==null)
							{
								Ex = new Exception("دستورات بانک را نمي توان به خواننده بانک منتقل نمود\n" + _ExecutedSql);
							}
							throw(Ex);
						}						
					}
					catch(Exception)
					{
                        command.Dispose();
						if(!_KeepConnection)
						{
							DisConnect();
						}
						if(Ex==null)
						{
                            Ex = new Exception("خواننده بانک قابل ساختن نمي باشد\n" + _ExecutedSql);
						}
						throw(Ex);
					}
				}
				catch(Exception)
				{
					if(!_KeepConnection)
					{							
						DisConnect();
					}	
					if(Ex==null)
					{
                        Ex = new Exception("دستور دهنده بانک قابل ساختن نمي باشد\n" + _ExecutedSql);
					}
					throw(Ex);
				}
			}
			catch(Exception)
			{
				if(Ex==null)
				{	
					Ex = new Exception("ارتباط با بانک اطلاعاتي برقرار نشد");
				}				
				throw(Ex);
			}
		}
		/// <summary>
		/// Returns one more than the largest value of field among rows matching the current
		/// condition. Example: a maximum of 41 gives 42. With no matching rows MAX yields NULL, the
		/// conversion throws, and the inner catch turns that into 1. Bad SQL or a failed connection
		/// raises an exception instead.
		/// </summary>
		public override long GetProperValue(string field)
		{
            Exception Ex=null;			
			long ProperValue=1;
			try
			{
				if(!_TableName.Equals(""))
				{
					if(!IsConnected)
					{
						Connect();
					}
					// Builds its own statement from the table name and condition, so select fields
					// and order-by settings have no effect here.
					_ExecutedSql	=	"SELECT max("+field+") as rId  FROM "+_TableName;
					
					if(!_Condition.Equals(""))
					{
						_ExecutedSql+=" WHERE "+_Condition;
					}					
					try
					{	
						OleDbCommand command = new OleDbCommand(_ExecutedSql, Connection);
                        command.CommandTimeout = 1200;
                        AddParameters(command);
						OleDbDataReader dbReader = command.ExecuteReader();
						ProperValue=1;
						try
						{
							if( dbReader.Read() )
							{                                
								ProperValue=System.Convert.ToInt64(dbReader.GetValue(0))+1;
							}
							else
							{
								ProperValue=1;
							}
						}
						catch
						{
							ProperValue=1;
						}
                        dbReader.Close();
						if(!_KeepConnection)
						{
							DisConnect();
						}
					}
					catch(Exception)
					{
						if(!_KeepConnection)
						{
							DisConnect();
						}
						Ex = new Exception("مقدار مناسب قابل توليد نمي باشد. نام جدول يا نام فيلد اشتباه است\n" + _ExecutedSql);
						throw(Ex);
					}				
				}
				else
				{
					if(Ex==null)
					{
						Ex = new Exception("نام جدول تعيين نشده است");
					}
					throw(Ex);
				}
			}
			catch(Exception)
			{
				if(Ex == null)
				{
					Ex = new Exception("برقراري ارتباط در هنگام دريافت مقدار مناسب مقدور نمي باشد");
				}
				throw(Ex);
			}
			return ProperValue;
		}
		/// <summary>
		/// Runs a non-query statement. The current condition is appended as a WHERE clause to
		/// whatever text is passed, so Update and Delete are limited by SetCondition and affect
		/// every row when it is empty.
		/// </summary>
		public override void ExecuteSQL(string sqlQuery)
		{
			if (!(sqlQuery.Equals("")))
			{
				_ExecutedSql = sqlQuery;

				if (!(_Condition.Equals("")))
				{
					_ExecutedSql += " WHERE " + _Condition;
				}
				if (!IsConnected)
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

				if (IsConnected)
				{
					try
					{
						OleDbCommand dbCommand = new OleDbCommand();
                        dbCommand.CommandTimeout = 1200;
						OleDbTransaction dbTransaction = null;
						dbCommand.Connection = Connection;
						try
						{
							// Inside a BeginTransaction block the shared transaction is reused and
							// left for Commit; otherwise a private transaction wraps just this
							// statement and is committed at once.
							dbTransaction = transaction ?? Connection.BeginTransaction();

							dbCommand.Connection = Connection;
							dbCommand.Transaction = dbTransaction;
							dbCommand.CommandText = _ExecutedSql;
							AddParameters(dbCommand);
							dbCommand.ExecuteNonQuery();
							if (dbTransaction != transaction)
								dbTransaction.Commit();
						}
						catch (Exception)
						{
							try
							{
								// Rolls back whichever transaction was in use, the shared one
								// included. Any failure of the rollback itself, such as when
								// BeginTransaction threw and dbTransaction is still null, is
								// ignored so that the statement error is the one reported.
								dbTransaction.Rollback();
							}
							catch
							{
							}
							if (!_KeepConnection)
							{
								DisConnect();
							}

							throw new Exception("در دستورات تعيين شده براي بانک، خطا وجود دارد\n" + _ExecutedSql);
						}
					}
					catch (Exception)
					{
						if (!_KeepConnection)
						{
							DisConnect();
						}

						throw new Exception("در دستورات تعيين شده براي بانک، خطا وجود دارد\n" + _ExecutedSql);
					}
				}
			}
			else
			{
				throw new Exception("دستورات بانک تعيين نشده است");
			}
		}
        public override void Insert()
        {
			// Requires at least one Add* call since the last ResetFieldCount. Example: fields
			// "a,b" and values "1,'x'" give INSERT INTO T (a,b) VALUES(1,'x').
			if(!InsertSqlFldsSec.Equals("") &&	!InsertSqlValsSec.Equals("") && !_TableName.Equals(""))
			{
				_ExecutedSql="INSERT INTO "+_TableName+" ("+InsertSqlFldsSec+") VALUES("+InsertSqlValsSec+")";
				try
				{
					ExecuteSQL(_ExecutedSql);
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
			}
			else
			{
				throw new Exception("نام جدول يا مقادير ويرايشی براي درج در جدول تعيين نشده است");			
			}
		}
        public override void Update()
        {
			if(!UpdateSql.Equals("") &&	!_TableName.Equals(""))
			{
				// No WHERE is added here: ExecuteSQL appends the condition, so SET a=1 with
				// condition Id=5 runs UPDATE T SET a=1 WHERE Id=5.
				_ExecutedSql="UPDATE "+_TableName+" SET "+UpdateSql;
				try
				{
					ExecuteSQL(_ExecutedSql);
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message);
				}
			}
			else
			{
				throw new Exception("نام جدول يا مقادير ويرايشی براي به هنگام سازي جدول تعيين نشده است");			
			}
		}
        /// <summary>
        /// مقادير AddParameter براي دستور، به ترتيب جاي آنها در متن دستور
        /// </summary>
        private void AddParameters(OleDbCommand command)
        {
            // OLE DB refuses to run a command on a connection with a pending local transaction
            // unless the command is enlisted in it.
            if (transaction != null)
                command.Transaction = transaction;
            foreach (DBFieldValue parameter in parameters)
                command.Parameters.AddWithValue("@" + parameter.field, parameter.value);
        }
        public override void BeginTransaction()
        {
            if (!IsConnected)
                Connect();
            // Forced on because a DisConnect after any statement would close the connection and
            // end the transaction; Commit does not switch it back off.
            _KeepConnection = true;
            transaction = Connection.BeginTransaction();
        }
        public override void Commit()
        {
            // Requires a prior BeginTransaction; clearing the field lets later statements run in
            // their own transactions again.
            transaction.Commit();
            transaction = null;
        }
        public override void Clear()
        {
            // Drops bound parameters and the connection, but leaves the table, condition, select
            // fields and Add* fragments in place.
            parameters.Clear();
			try
			{                
                // Clearing the flag first makes DisConnect skip Close, leaving Dispose to close
                // the connection.
                IsConnected = false;
                DisConnect();
                if (Connection != null)
                {
                    Connection.Dispose();
                }
				Connection = null;
			}
			catch{}						
			transaction = null;
		}
		/// <summary>
		/// Closes the connection when the object is collected without DisConnect or Clear having
		/// been called.
		/// </summary>
		~AccessDB()
		{
			DisConnect();
		}
    }
}
