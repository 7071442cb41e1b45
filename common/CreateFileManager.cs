/*
 * Builds data packages as files: each public method fills DataTables inside a DataSet, passes the
 * DataSet to DataPacker.PackDataSet, writes the returned bytes to a fixed path on drive D and
 * returns that path. The certificate method writes one organisation row with a security code
 * computed from its other fields. The delivery method pairs an organisation and fiscal-year row
 * with a table of document numbers. CreateBasicTables copies five database tables through the
 * shared DBAccess object, adds the settings table from createOtherSettingTable, and returns null
 * on any failure, while the other two methods let exceptions from packing or writing reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;

namespace common
{
   public class CreateFileManager
    {
       /// <summary>
       /// Every column value of the single row is assigned literally in the method body, and the
       /// SecurityCode column is filled only after the others.
       /// </summary>
       public string CreateSchoolCertificate(long schId)
       {
           System.Data.DataTable dt = new System.Data.DataTable("org");
           dt.Columns.Add("ID");
           dt.Columns.Add("Name");
           dt.Columns.Add("RegionID");
           dt.Columns.Add("Gender");
           dt.Columns.Add("LevelID");
           dt.Columns.Add("SchoolTypeID");
           dt.Columns.Add("ManagerId");
           dt.Columns.Add("ManagerName");
           dt.Columns.Add("SecurityCode");

           DataRow dr = dt.NewRow();
           dr["ID"] = 10;
           dr["Name"] = "آموزشگاه ابن سينا";
           dr["RegionID"] = 5801;
           dr["Gender"] = 1;
           dr["LevelID"] = 1;
           dr["SchoolTypeID"] = 1;
           dr["ManagerId"] = 10;
           dr["ManagerName"] = "مدیر نمونه";

           string a;
           // The fields are joined in column order with fixed separators between groups, for
           // example "s" + "10" + Name + "p" + "5801" + "1" + "z" + "1" + "1" + "co" + "10" +
           // ManagerName + "jiro", so changing any field value or the order changes the resulting
           // code.
           a = "s" + dr["ID"].ToString() + dr["Name"].ToString() + "p" + dr["RegionID"].ToString()
               + dr["Gender"].ToString() + "z" + dr["LevelID"].ToString() + dr["SchoolTypeID"].ToString()
               + "co" + dr["ManagerId"].ToString() + dr["ManagerName"].ToString() + "jiro";

           // The code is the string's GetHashCode result written as text, so recomputing it
           // requires building exactly the same string and getting the same hash for it.
           dr["SecurityCode"] = a.GetHashCode().ToString();

           dt.Rows.Add(dr);

           DataSet ds = new DataSet("OrgCertificate");
           ds.Tables.Add(dt);

           byte[] dataPacked;
           dataPacked = DataPacker.PackDataSet(ds);

           // The file name comes from the ID column, so ID 10 gives d:\10.crt, and a later call
           // replaces that file because WriteAllBytes overwrites existing files.
           string flName = @"d:\" + dr["ID"].ToString() + ".crt";

           System.IO.File.WriteAllBytes(flName, dataPacked);
           return flName;
       }

       public string CreateDocsDeliveryFile(long schId, int fiscalYearId)
       {
           // Organisation id and fiscal year are stored as strings in a single row, and this table
           // goes into a DataSet named OrgCertificate, the same name the certificate uses.
           DataTable dt = new DataTable("DeliveryInfo");
           dt.Columns.Add("orgId");
           dt.Columns.Add("fiscalYearId");
           DataRow dr = dt.NewRow();

           dr["orgId"] = schId.ToString();
           dr["fiscalYearId"] = fiscalYearId.ToString();
           dt.Rows.Add(dr);
           
           DataSet ds1 = new DataSet("OrgCertificate");
           ds1.Tables.Add(dt);

           // DocNos holds one document number per row, here the three rows 2, 5 and 6.
           DataTable dt2 = new DataTable("DocNos");
           dt2.Columns.Add("docNo");
           dr = dt2.NewRow();
           dr["docNo"] = "2";
           dt2.Rows.Add(dr);
           dr = dt2.NewRow();
           dr["docNo"] = "5";
           dt2.Rows.Add(dr);
           dr = dt2.NewRow();
           dr["docNo"] = "6";
           dt2.Rows.Add(dr);
           ds1.Tables.Add(dt2);


           byte[] data = DataPacker.PackDataSet(ds1);

           // For schId 7 and fiscalYearId 1400 the path is d:\temp\SchAccDelivery-7-1400.zip, and
           // the temp folder must already exist because WriteAllBytes does not create directories.
           string fileName = @"d:\temp\SchAccDelivery-" + schId.ToString() + "-" + fiscalYearId.ToString() + ".zip";

           System.IO.File.WriteAllBytes(fileName, data);
           return fileName;
    }

       public string CreateBasicTables()
       {
           string fileName=@"d:\SchoolAccountingBasicTables.zip";
               // The list order fixes the order of tables in the packed DataSet.
               List<string> tbls = new List<string>();
               tbls.Add("FiscalYear");
               tbls.Add("Account");
               tbls.Add("AccountSource");
               tbls.Add("Scale");
               tbls.Add("Subsidy");

               
               System.Data.DataSet ds2;
               System.Data.DataSet allDs = new DataSet();
               try
               {
                   DBAccess db = commonFunction.getDB();
                   string condition = "";
                   string orderBy = "";
                   foreach (string tn in tbls)
                   {
                       // Both values are reset on each pass so the Account filter and ordering do
                       // not carry over into later tables.
                       condition = "";
                       orderBy = "";

                       if (tn.Equals("Account"))
                       {
                           // Only accounts with orgId 0 or null are taken, ordered by Code.
                           condition = "((orgId=0)or(orgId is null))";
                           orderBy = "Code";
                       }
                       else if (tn.Equals("AccountSource"))
                       {
                           // AccountSource rows are limited by a subquery to sources of that same
                           // set of accounts.
                           condition = "(AccountID IN (SELECT ID FROM Account WHERE ((orgId=0)or(orgId is null))   ))";
                       }

                       
                       db.SetTableName(tn);
                       db.SetOrderBy(orderBy);
                       db.SetCondition(condition);

                       ds2 = db.GetDataSet();
                       // Each table gets its source name, and a copy is added because a DataTable
                       // can belong to only one DataSet and table names in a DataSet must be
                       // unique.
                       ds2.Tables[0].TableName = tn;
                       allDs.Tables.Add(ds2.Tables[0].Copy());
                   }
                   db.Clear();
                   allDs.Tables.Add(createOtherSettingTable());
               }
               catch
               {
                   // Any error while reading returns null, and no file is written.
                   return null;

               }

               byte[] data;
               try
               {
                   data = DataPacker.PackDataSet(allDs);
                   System.IO.File.WriteAllBytes(fileName, data);
                   return fileName;
               }
               catch
               {
                   // A failure in packing or writing also yields null instead of a path.
                   return null;
               }
       }
       

       /// <summary>
       /// Returns the row without adding it, so the caller adds it, and dt must have the four
       /// columns set here.
       /// </summary>
       private DataRow CreateSettingRecord(DataTable dt,string tableName,string fieldType,string fieldName,string value)
       {
           DataRow dRow = dt.NewRow();
           dRow["tableName"] = tableName;
           dRow["dataType"] = fieldType;
           dRow["fieldName"] = fieldName;
           dRow["value"] = value;
           return dRow;
       }

       private System.Data.DataTable createOtherSettingTable()
        {
            // Each setting is a row of table name, type name, field name and value, all stored as
            // text, with the type name kept next to each value.
            System.Data.DataTable dt=new System.Data.DataTable("Setting");
            dt.Columns.Add("tableName");
            dt.Columns.Add("dataType");
            dt.Columns.Add("fieldName");
            dt.Columns.Add("value");

            dt.Rows.Add(CreateSettingRecord(dt,"Setting","int","MaxDaysToSendData","45"));
            dt.Rows.Add(CreateSettingRecord(dt,"Setting","decimal","MaxChequeAmount","300000"));
            dt.Rows.Add(CreateSettingRecord(dt,"Setting","decimal","MaxTankhahAmount","300000"));
            // The bool setting is stored as the text "0".
            dt.Rows.Add(CreateSettingRecord(dt,"Setting","bool","CalculateSubsid","0"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "TankhahAccountId", "110"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MasrafiAccountId", "511"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "GhayreMasrafiAccountId", "512"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "Pre_year_remainAccountId", "900"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "DebtorsParentAccountId", "130"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "CreditorsParentAccountId", "300"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "DaramadShahrieAccountId", "951"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "DaramadForooshAccountId", "952"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "DaramadServiceAccountId", "953"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            dt.Rows.Add(CreateSettingRecord(dt, "Setting", "long", "MaliatAccountId", "595"));
            return dt;
        }



    }
}
