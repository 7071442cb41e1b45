/*
 * Holds the provider-independent state of a table-oriented query object and the helpers built on
 * it. Table name, select list, condition, order-by and parameters are changed through methods that
 * call UnActive, which drops the cached DataSet so the next read queries again through the
 * subclass's GetDataSet. The Add* methods accumulate field names and SQL literals into
 * comma-separated INSERT and UPDATE fragments, which a subclass's Insert and Update turn into
 * statements. Typed getters read one column of the first cached row, and array getters read one
 * column from every row. Connecting, executing and transactions are left to subclasses.
 */
using System;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;

namespace common
{
    public abstract class DBAccess
	{
		/// <summary>
		/// Result of the last GetDataSet; meaningful only while IsActive is true.
		/// </summary>
		protected DataSet DSet;
		/// <summary>
		/// True while DSet holds the result of the current query; any change to the query clears it
		/// through UnActive.
		/// </summary>
		protected bool IsActive = false;
		/// <summary>
		/// When false, the subclass closes the connection after each operation; BeginTransaction
		/// forces it to true.
		/// </summary>
		protected bool _KeepConnection = false;
		protected bool IsConnected = false;

		protected string _TableName = "";
		protected string _Fields = "*";//default to all fieldds
		/// <summary>
		/// Appended as a WHERE clause both to selects and to every statement passed to ExecuteSQL.
		/// </summary>
		protected string _Condition = "";
		protected string _OrderByFields = "";
		protected string _SelectSql = "";
		protected string _ExecutedSql = "";
		/// <summary>
		/// Insert and update fragments grown by the Add* methods; FieldCount decides whether the
		/// next entry needs a leading comma.
		/// </summary>
		protected string InsertSqlFldsSec = "";
		protected string InsertSqlValsSec = "";
		protected string UpdateSql = "";
        /// <summary>
        /// Records each Add* call's name and value in call order, alongside the text fragments.
        /// </summary>
        protected List<DBFieldValue> fieldValues = new List<DBFieldValue>();
        /// <summary>
        /// Bound to every command the subclass runs, in list order; emptied only by ResetFieldCount
        /// and the subclass's Clear, so parameters persist across queries otherwise.
        /// </summary>
        protected List<DBFieldValue> parameters = new List<DBFieldValue>();
		protected int FieldCount = 0;

        protected abstract void Connect();

		public DBAccess()
		{
			DSet=null;
			_KeepConnection=false;
			IsConnected=false;			
		}
		public DBAccess(string TableName)
		{
			DSet=null;
			_KeepConnection=false;
			IsConnected=false;		

			_TableName=TableName;			
			// Example: table "T" gives "SELECT * FROM T".
			_SelectSql="SELECT "+_Fields+" FROM "+_TableName;
		}
        /// <summary>
        /// Besides disposing the cached set, this empties _Fields, which GetString treats as a
        /// request to reset the select list to all fields before querying again.
        /// </summary>
        private void UnActive()
        {
            if (IsActive)
            {
                IsActive = false;
                _Fields = "";
                DSet.Dispose();
            }
        }
		public string Condition
		{
			get{
				return _Condition;
			}
		}
		public string OrderByFields
		{
			get{
				return _OrderByFields;
			}
		}
		/// <summary>
		/// An empty list means all fields. SelectSql is rebuilt only when a table name is set, so
		/// an object without one keeps its hand-written SelectSql.
		/// </summary>
		public void SetSelectFields(String Fields)
		{					
			UnActive();
			if(Fields.Equals(""))
			{
				_Fields="*";
			}
			else
			{
				_Fields=Fields;
			}
			if(!_TableName.Equals(""))
			{
				_SelectSql="SELECT "+_Fields+" FROM "+_TableName;
			}
		}
		public string Fields
		{
			get
			{
				return _Fields;
			}
		}
		public string SelectSql
		{
			get{
				return _SelectSql;
			}
			// Assigning the SQL directly invalidates the cache; AccessDB's GetDataSet still
			// appends the condition and order-by to it.
			set{
				_SelectSql=value;					
				UnActive();
			}
		}
		public string ExecutedSql
		{
			get{
				return _ExecutedSql;
			}
		}
		public void SetTableName(String TableName)
		{			
			if(TableName.Equals(""))
			{
				throw new Exception("table name cann't equal to String with zero length");
			}
			else
			{
				// Switching tables also resets the select list to all fields.
				_Fields="*";
				_TableName=TableName;
				_SelectSql="SELECT  "+_Fields+" FROM "+_TableName;
				UnActive();
			}
		}
		public bool KeepConnection
		{
			get
			{
				return _KeepConnection;
			}
			set
			{
				_KeepConnection=value;
			}
		}

        public abstract void DisConnect();
				
		public void SetCondition(String Condition)
		{
			_Condition=Condition;			
			UnActive();
		}
		public void SetOrderBy(String OrderByFields)
		{
			_OrderByFields=OrderByFields;
			UnActive();
		}
		/// <summary>
		/// Call between records; otherwise the next Add* calls keep appending to the previous
		/// insert and update lists. Query parameters are dropped too.
		/// </summary>
		public void ResetFieldCount()
		{
			fieldValues.Clear();
			parameters.Clear();
			FieldCount=0;
		}
		/// <summary>
		/// مقدار پارامتر @name در شرط، دستور SELECT يا دستور اجرايي (نامي جز نام فيلدهاي درج و ويرايش)؛
		/// با Clear و ResetFieldCount پاک مي شود
		/// </summary>
		public void AddParameter(string name, object value)
		{
			// A null value is stored as DBNull so that it binds as SQL NULL.
			parameters.Add(new DBFieldValue(name, value ?? DBNull.Value));
			UnActive();
		}
		/// <summary>
		/// مقادير values به نامهاي @name0، @name1، ...؛ نامها را جدا شده با کاما (براي IN) برمي گرداند
		/// </summary>
		public string AddParameterList(string name, System.Collections.IEnumerable values)
		{
			// Example: name "id" with values 5 and 7 adds parameters id0=5 and id1=7 and returns
			// "@id0,@id1", ready for IN (...). names.Count before each Add serves as the index, so
			// the returned names match the parameter names; empty input returns an empty string
			// and adds nothing.
			List<string> names = new List<string>();
			foreach (object value in values)
			{
				names.Add("@" + name + names.Count);
				AddParameter(name + (names.Count - 1), value);
			}
			return string.Join(",", names);
		}
		public void RemoveCondition()
		{
			SetCondition("");
		}
		public void RemoveOrderBy()
		{
			SetOrderBy("");
		}
        public void addObject(string fieldName, object fieldValue)
		{
            // Nulls go to AddNull. Any other value enters the SQL as its Convert.ToString text
            // without quotes, so the caller must pass something that is already a valid SQL
            // literal or expression.
            if (fieldValue == null || fieldValue==DBNull.Value)
			{
				AddNull(fieldName);
				return;
			}

            DBFieldValue dblFldValue= new DBFieldValue(fieldName,fieldValue);
			dblFldValue.IsObject=true;
			fieldValues.Add( dblFldValue );

            if (FieldCount == 0)
			{
				InsertSqlFldsSec=fieldName;
                InsertSqlValsSec = System.Convert.ToString(fieldValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(fieldValue);
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
                InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(fieldValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(fieldValue);
			}
			FieldCount++;
		}
		/// <summary>
		/// Every Add* method follows this pattern. Example: AddInteger("a",1) then
		/// AddString("b","x'y") leaves fields "a,b", values "1,'x''y'", UpdateSql "a=1,b='x''y'"
		/// and FieldCount 2.
		/// </summary>
		public void AddInteger(String fieldName,int fieldValue)
		{
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			if(FieldCount==0)
			{
				InsertSqlFldsSec=fieldName;
                InsertSqlValsSec = System.Convert.ToString(fieldValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(fieldValue);
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
                InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(fieldValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(fieldValue);

			}
			FieldCount++;
		}
		public void AddLong(string fieldName,long fieldValue)
		{
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			if(FieldCount==0)
			{
				InsertSqlFldsSec=fieldName;
                InsertSqlValsSec = System.Convert.ToString(fieldValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(fieldValue);
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
                InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(fieldValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(fieldValue);

			}
			FieldCount++;
		}
		public void AddDecimal(string fieldName,decimal fieldValue)
		{
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			if(FieldCount==0)
			{
				InsertSqlFldsSec=fieldName;
                InsertSqlValsSec = System.Convert.ToString(fieldValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(fieldValue);
							
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
                InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(fieldValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(fieldValue);

			}
			FieldCount++;
		}
		public void AddDouble(string fieldName,double fieldValue)
		{
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			if(FieldCount==0)
			{
				InsertSqlFldsSec=fieldName;
				InsertSqlValsSec = System.Convert.ToString(fieldValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(fieldValue);
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
				InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(fieldValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(fieldValue);

			}
			FieldCount++;
		}
		public void AddString(string fieldName,string fieldValue)
		{

            // The text returned by commonFunction.RepairFarsiText is used for both the recorded
            // value and the SQL literal.
            fieldValue = commonFunction.RepairFarsiText(fieldValue);
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			// Doubling single quotes keeps the value inside its quoted literal, e.g. it's becomes
			// 'it''s'.
			string sqlValue = fieldValue.Replace("'", "''");
			if(FieldCount==0) 
			{
                InsertSqlFldsSec = fieldName;
				InsertSqlValsSec = "'" + sqlValue +"'";
				UpdateSql = fieldName + "='" + sqlValue + "'";
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
				InsertSqlValsSec = InsertSqlValsSec + ",'" + sqlValue + "'";
				UpdateSql = UpdateSql + "," + fieldName + "='" + sqlValue + "'";
			}
			FieldCount++;
		}
		public void AddNull(string fieldName)
		{
            fieldValues.Add(new DBFieldValue(fieldName, System.DBNull.Value));
			if(FieldCount==0) //for first time
			{
				InsertSqlFldsSec=fieldName;
				InsertSqlValsSec="NULL";
				UpdateSql = fieldName+"=NULL";
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
				InsertSqlValsSec+=",NULL";
				UpdateSql=UpdateSql+","+fieldName+"=NULL";
			}
			FieldCount++;
		}
		public void AddDateTime(string fieldName,string fieldValue)
		{
			fieldValues.Add( new DBFieldValue(fieldName,fieldValue.ToString()) );
			// The date arrives as text and is quoted like a string without any format check, so it
			// must already be in a form the database accepts.
			string sqlValue = fieldValue.Replace("'", "''");
			if(FieldCount==0) 
			{
				InsertSqlFldsSec=fieldName;
				InsertSqlValsSec = "'" + sqlValue +"'";
				UpdateSql = fieldName + "='" + sqlValue + "'";
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
				InsertSqlValsSec = InsertSqlValsSec + ",'" + sqlValue + "'";
				UpdateSql = UpdateSql + "," + fieldName + "='" + sqlValue + "'";
			}
			FieldCount++;
		}
        public void AddBoolean(string fieldName, bool fieldValue)
		{
			// Stored as 1 or 0; GetBool reads a value back as true only when its text is exactly
			// "1".
			int blValue=0;
			if(fieldValue)
			{ 
				blValue=1;
			}
			fieldValues.Add( new DBFieldValue(fieldName,blValue.ToString()) );
			if(FieldCount==0)
			{
				InsertSqlFldsSec=fieldName;
				InsertSqlValsSec = System.Convert.ToString(blValue);
                UpdateSql = fieldName + "=" + System.Convert.ToString(blValue);
			}
			else
			{
				InsertSqlFldsSec=InsertSqlFldsSec+","+fieldName;
				InsertSqlValsSec = InsertSqlValsSec + "," + System.Convert.ToString(blValue);
                UpdateSql = UpdateSql + "," + fieldName + "=" + System.Convert.ToString(blValue);

			}
			FieldCount++;
		}
		//is must be overrides
		public abstract void Update();
		//is must be overrides
        public abstract void Insert();
		public void Delete()
		{
			if(!(_TableName.Equals("")))
			{
				// ExecuteSQL appends the current condition, so with no condition every row of the
				// table is removed.
				_ExecutedSql="DELETE FROM "+ _TableName;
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
				throw new Exception("نام جدول براي حذف اطلاعات تعيين نشده است");
			}
		}
		/// <summary>
		/// Loads the result on first use, then reads the named column of the first row only. An
		/// emptied select list (see UnActive) is reset to all fields first. An empty result throws.
		/// A DBNull cell comes back as an empty string, which makes the numeric getters below throw
		/// a FormatException.
		/// </summary>
		public string GetString(string field)
		{
			if(!IsActive)
			{
				try
				{
					if(_Fields.Equals(""))
					{
						SetSelectFields("*");
					}
					DSet=GetDataSet();
				}
				catch(Exception ex)
				{
					throw new Exception("خطا در دريافت متن\n"+ex.Message);
				}
			}
		
			if(IsActive)
			{                

                if (DSet.Tables[0].Rows.Count > 0)
                {
                    return DSet.Tables[0].Rows[0][field].ToString();
                }
                else
                {
                    throw new Exception("خطا در دريافت متن از بانک: مجموعه اطلاعات خالي است\n" + _ExecutedSql);
                }				
			}
			return null;
		}
		public int GetInt(string field)
		{
            return System.Convert.ToInt32(this.GetString(field));			
		}
        public long GetLong(string field)
        {
            return System.Convert.ToInt64(this.GetString(field));			
        }
        public decimal GetDecimal(string field)
        {
            return System.Convert.ToDecimal(this.GetString(field));			
        }
		public double GetDouble(string field)
		{
            return System.Convert.ToDouble(this.GetString(field));			
		}
        public bool GetBool(string field)
        {
            return (this.GetString(field).Equals("1"));
        }
		/// <summary>
		/// Counts the rows of the cached result if one exists; otherwise it first forces the select
		/// list to all fields and queries.
		/// </summary>
		public int GetCount()
		{
			if(!IsActive)
			{
				try
				{
					SetSelectFields("*");
					DSet=GetDataSet();
				}
				catch(Exception ex)
				{
					throw new Exception("cann't create dataset."+ex.Message);
				}
			}
			if(IsActive)
			{
				if (commonFunction.isDataSetEmpty(DSet))
				{
					return 0;
				}
				return DSet.Tables[0].Rows.Count;
			}
			return 0;
		}
		/// <summary>
		/// Replaces the select list with a MAX aggregate and queries with the current condition.
		/// IsActive is cleared right after so later typed reads do not see the aggregate row, but
		/// the select list keeps the aggregate until SetSelectFields or SetTableName is called. A
		/// NULL maximum, as when no rows match, returns 0.
		/// </summary>
		public int GetMaxInteger(string fieldName)		
		{
			int maxVal=0;
			try
			{
				SetSelectFields("MAX(CAST("+fieldName+" AS int)) AS maxVal");
				DSet=GetDataSet();
				IsActive=false;
				if(DSet.Tables[0].Rows[0]["maxVal"]!=DBNull.Value)
				{
					maxVal=System.Convert.ToInt32(DSet.Tables[0].Rows[0]["maxVal"]);
				}
			}
			catch(Exception ex)
			{
				throw new Exception("cann't create dataset."+ex.Message);
			}
		
			return maxVal;
		}

		/// <summary>
		/// Same pattern as GetMaxInteger without the cast; a NULL maximum gives an empty string.
		/// </summary>
		public string GetMaxString(string fieldName)		
		{
			string maxVal="";
			try
			{
				SetSelectFields("MAX("+fieldName+") AS maxVal");
				DSet=GetDataSet();
				IsActive=false;
				if(DSet.Tables[0].Rows[0]["maxVal"]!=System.DBNull.Value)
				{
					maxVal=System.Convert.ToString(DSet.Tables[0].Rows[0]["maxVal"]);
				}
			}
			catch(Exception ex)
			{
				throw new Exception("cann't create dataset."+ex.Message);
			}
		
			return maxVal;
		}
        /// <summary>
        /// Uses the cached result when active and queries otherwise. It returns null, not an empty
        /// array, when commonFunction.isDataSetEmpty reports no data, and otherwise one converted
        /// value per row. A DBNull cell makes the conversion throw.
        /// </summary>
        public int[] GetINTArray(string fieldName)
        {
            DataSet selBook = this.GetDataSet();

            if (commonFunction.isDataSetEmpty(selBook))
            {
                return null;
            }

            int rcount = selBook.Tables[0].Rows.Count;

            int[] resulArray = new int[selBook.Tables[0].Rows.Count];

            for (int i = 0; i < rcount; i++)
            {
                resulArray[i] = System.Convert.ToInt32(selBook.Tables[0].Rows[i][fieldName]);
            }

            return resulArray;
        }
        public long[] GetLongArray(string fieldName)
        {
			DataSet selBook = this.GetDataSet();
			
			if(commonFunction.isDataSetEmpty(selBook))
			{
				return null;
			}

			int rcount=selBook.Tables[0].Rows.Count;
            
			long[] resulArray = new long[selBook.Tables[0].Rows.Count];

			for(int i=0;i<rcount;i++)
			{
				resulArray[i]= System.Convert.ToInt64(selBook.Tables[0].Rows[i][fieldName]);
			}

            return resulArray;
        }	

		public double[] GetDoubleArray(string fieldName)
		{
			DataSet selBook = this.GetDataSet();
			
			if(commonFunction.isDataSetEmpty(selBook))
			{
				return null;
			}

			int rcount=selBook.Tables[0].Rows.Count;
            
			double[] resulArray = new double[selBook.Tables[0].Rows.Count];

			for(int i=0;i<rcount;i++)
			{
                resulArray[i] = System.Convert.ToDouble(selBook.Tables[0].Rows[i][fieldName]);
            }

			return resulArray;
		}
		public decimal[] GetDecimalArray(string fieldName)
		{
			DataSet selBook = this.GetDataSet();
			
			if(commonFunction.isDataSetEmpty(selBook))
			{
				return null;
			}

			int rcount=selBook.Tables[0].Rows.Count;
            
			decimal[] resulArray = new decimal[selBook.Tables[0].Rows.Count];

			for(int i=0;i<rcount;i++)
			{
				resulArray[i]= System.Convert.ToDecimal(selBook.Tables[0].Rows[i][fieldName]);
			}

			return resulArray;
		}
		/// <summary>
		/// Unlike the numeric versions, DBNull cells become empty strings here instead of throwing.
		/// </summary>
		public string[] GetStringArray(string fieldName)
		{
			DataSet selBook = this.GetDataSet();
			
			if(commonFunction.isDataSetEmpty(selBook))
			{
				return null;
			}

			int rcount=selBook.Tables[0].Rows.Count;
            
			string[] resulArray = new string[selBook.Tables[0].Rows.Count];

			for(int i=0;i<rcount;i++)
			{
				resulArray[i]= System.Convert.ToString(selBook.Tables[0].Rows[i][fieldName]);
			}

			return resulArray;
		}
		//is must be overrides
		public abstract void Clear();
		//is must be overrides
        public abstract DataSet GetDataSet();
		//is must be overrides
        public abstract long GetProperValue(string field);
		//is must be overrides
        public abstract void ExecuteSQL(string sqlQuery);
		/// <summary>
		/// دستورات بعدي اين شي تا Commit در يک تراکنش روي همان اتصال اجرا مي شوند؛ Clear بدون Commit آنها را برمي گرداند
		/// </summary>
        public abstract void BeginTransaction();
        public abstract void Commit();
		
		/// <summary>
		/// Closes the connection through the subclass and frees a live cached DataSet; errors are
		/// ignored because nothing could handle them during finalization.
		/// </summary>
		~DBAccess()
		{
			try
			{
                DisConnect();
				if(IsActive)
				{DSet.Dispose();}
			}
			catch
			{
			}
		}
    }
}
