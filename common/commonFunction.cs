/*
 * Static helpers shared by the accounting forms: dataset emptiness checks, reading
 * projectoptions.txt for the install and data folders, Persian digit and number-to-words
 * formatting, registry access under HKEY_LOCAL_MACHINE, and a factory that picks the Access or SQL
 * data layer from ConnectionSetting.CurrentDatabaseType. Backup and restore take one of three
 * routes for Access, SQL Express or SQL Server. While they run they temporarily change shared
 * settings (SQLDB.SQL_SERVER_CONNECTION, or ConnectionSetting.SQLServerDatabaseName saved to
 * common.info) and put them back on the paths that return. The rest creates and drops SQL Server
 * databases, hashes strings, and computes screen points for placing popup forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Microsoft.Win32;
using System.Threading;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using InternetManager;


namespace common
{
	public class commonFunction
	{
		/// <summary>
		/// Only the first table is examined, so a dataset whose table 0 has no rows counts as empty
		/// even if later tables hold data.
		/// </summary>
		public static bool isDataSetEmpty(DataSet ds)
		{
		    if(ds == null)
		        return true;
		    if(ds.Tables == null)
		        return true;
		    if(ds.Tables.Count == 0)
		        return true;
		    if(ds.Tables[0] == null)
		        return true;
		    if(ds.Tables[0].Rows == null)
		        return true;
		    if(ds.Tables[0].Rows.Count == 0)
		        return true;
		    
		    return false;
		}
        /// <summary>
        /// The result is cached in vars.InstallPath, so the file is read only while that value is
        /// still "". The file is opened relative to the current directory.
        /// </summary>
        public static string getInstallPath()
        {
            if(vars.InstallPath.Equals(""))
            {
            try
            {
                string[] s = File.ReadAllLines("projectoptions.txt");
                
                if (s == null)
                {    
                    return null;
                }
                foreach(string x in s)
                {
                    if(x.IndexOf("path=")>=0)
                    {
                        // For a line beginning with "path=", a line of length n yields the n-5
                        // characters after the equals sign. Each later matching line overwrites
                        // the earlier one. If no line matches, the cache stays "" and "" is
                        // returned.
                        vars.InstallPath = x.Substring(x.IndexOf("=")+1,x.Length-5);
                    }
                }
            }catch
            {
                // A read failure returns the current directory without caching it, so the next
                // call tries the file again.
                return Directory.GetCurrentDirectory();
            }
            }
            return vars.InstallPath;
        }
        /// <summary>
        /// Changes the process's current directory to the install path as a side effect, so that
        /// the relative file name resolves there. The first "dbfolder=" line wins: its length minus
        /// 9 covers everything after the prefix. With no such line the install path is returned,
        /// and any exception gives "".
        /// </summary>
        public static string getDBFolder()
        {
            try
            {
                Directory.SetCurrentDirectory(commonFunction.getInstallPath());
                string[] s = File.ReadAllLines("projectoptions.txt");
                
                if (s == null)
                {    
                    return null;
                }
                foreach(string x in s)
                {
                    if(x.IndexOf("dbfolder=")>=0)
                    {
                        return x.Substring(x.IndexOf("=")+1,x.Length-9);
                    }
                }
                return vars.InstallPath;
            }catch
            {
                return "";
            }
        }
        
        /// <summary>
        /// A numeric input is first passed through decimal so its text is normalised, and a
        /// non-numeric one is returned unchanged. Sign and decimal separator come from the current
        /// culture, but the grouping mark is always a comma. Example: "-1234567.5" splits into sign
        /// "-", fraction ".5" and digits "1234567", giving "-1,234,567.5".
        /// </summary>
        public static string changeToCurencyText(string str)
        {
            if(!str.Equals(""))
            {
                try
                {
                    str = Convert.ToString(Convert.ToDecimal(str));
                }
                catch
                {
                    return str;
                }
            }
            string mstr = "";
            int count = 0;
            string sign = "";
            string frac = "";
            string sep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string neg = System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign;
            if(str.StartsWith(neg))
            {
                sign = neg;
                str = str.Substring(neg.Length);
            }
            if(str.IndexOf(sep)>=0)
            {
                frac = str.Substring(str.IndexOf(sep));
                str = str.Substring(0,str.IndexOf(sep));
            }
            // Walks the integer digits from right to left and puts a comma in front of every third
            // one, except when it is the leftmost digit. So "123456" becomes "123,456" with no
            // leading comma.
            for(int i=str.Length-1;i>=0;i--)
            {
                count++;
                mstr = str.Substring(i,1)+mstr;
                if(count==3 && i>0)
                {
                    mstr = ","+mstr;
                    count = 0;
                }
            }
            return sign+mstr+frac;
        }
        
        
        /// <summary>
        /// A character is kept only when Convert.ToInt16 accepts it on its own, so signs, spaces
        /// and letters are dropped. Leading zeros are then trimmed, with "0" kept when only zeros
        /// remain. Example: "a0012b3" gives "00123", then "123". An empty result stays "".
        /// </summary>
        public static string removeNonNumericChar(string str)
        {
	        string lstr = "";
            for(int i=0;i<str.Length;i++)
            {
                try
                {
                    Convert.ToInt16(str.Substring(i,1));
                    lstr += str.Substring(i,1);
                }catch
                {
                }
            }
            
            if(lstr.Length>0)
            {
                lstr = lstr.TrimStart('0');
                if(lstr.Length==0)
                    lstr = "0";
            }
            return lstr;
        }
        /// <summary>
        /// Picks the first installed input language whose culture English name contains any of the
        /// listed spellings. If none matches, prevLang is still the current language, so the
        /// assignment changes nothing.
        /// </summary>
        public static void setLanguageToFarsi()
        {
            InputLanguage prevLang = InputLanguage.CurrentInputLanguage;
            foreach (InputLanguage lang in InputLanguage.InstalledInputLanguages)
            {
                if(lang.Culture.EnglishName.LastIndexOf("Farsi")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("farsi")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("FARSI")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("Persian")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("persian")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("Iran")!=-1 ||
                  lang.Culture.EnglishName.LastIndexOf("iran")!=-1)
                {
                    prevLang = lang;
                    break;
                }
            }
            
            InputLanguage.CurrentInputLanguage = prevLang;
        }
        
        /// <summary>
        /// Replaces each ASCII digit with the entry of farsiNo at the same index and copies every
        /// other character unchanged. Example: "A12" becomes "A" followed by farsiNo[1] and
        /// farsiNo[2].
        /// </summary>
        public static string getFarsiText(string instr)
        {
            if(instr==null)
                return null;
            string[] farsiNo = {"۰",
        							"۱",
        							"۲",
        							"۳",
        							"۴",
        							"۵",
        							"۶",
        							"۷",
        							"۸",
        							"۹",
        							};
            string lstr = "";
            for(int i=0;i<instr.Length;i++)
            {
            	switch(instr.Substring(i,1))
            	{
            	    case "0":
            	        lstr += farsiNo[0];
            	        continue;
            	    case "1":
            	        lstr += farsiNo[1];
            	        continue;
            	    case "2":
            	        lstr += farsiNo[2];
            	        continue;
            	    case "3":
            	        lstr += farsiNo[3];
            	        continue;
            	    case "4":
            	        lstr += farsiNo[4];
            	        continue;
            	    case "5":
            	        lstr += farsiNo[5];
            	        continue;
            	    case "6":
            	        lstr += farsiNo[6];
            	        continue;
            	    case "7":
            	        lstr += farsiNo[7];
            	        continue;
            	    case "8":
            	        lstr += farsiNo[8];
            	        continue;
            	    case "9":
            	        lstr += farsiNo[9];
            	        continue;
            	}
            	// Reached only for non-digits, because each digit case ends with continue and
            	// skips this append.
            	lstr += instr.Substring(i,1);
            }
            return lstr;
        }
        
        /// <summary>
        /// Folds a group of code points onto 1610 and then a second group onto 1705, so strings
        /// that differ only among those variants become equal for storage and comparison. text must
        /// not be null, since Replace is called on it directly.
        /// </summary>
        public static string RepairFarsiText(string text)
        {
            text = text.Replace(Char.ConvertFromUtf32(1609), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1740), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1741), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1742), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1743), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1744), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1745), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1746), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(1747), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64484), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64485), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64486), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64487), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64488), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64489), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64490), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(64491), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65263), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65264), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65265), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65266), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65267), Char.ConvertFromUtf32(1610));
    		text = text.Replace(Char.ConvertFromUtf32(65268), Char.ConvertFromUtf32(1610));

          // K
    		text = text.Replace(Char.ConvertFromUtf32(1603), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1705), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1706), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1707), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1708), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1709), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(1710), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(64398), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(64399), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(64400), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(64401), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(65241), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(65242), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(65243), Char.ConvertFromUtf32(1705));
    		text = text.Replace(Char.ConvertFromUtf32(65244), Char.ConvertFromUtf32(1705));

        	return text;
        }
        
        public static string isValidVersion()
        {
            return "";
        }
        
        /// <summary>
        /// Splits regPath at its last backslash into a parent and a leaf: "a\\b\\c" gives parent
        /// "a\\b" and leaf "c". CreateSubKey on the parent creates it if absent, but the leaf is
        /// first looked up case-insensitively among the subkeys, so a missing leaf returns null
        /// instead of being created. A missing value makes ToString throw, which the catch turns
        /// into null. A path without a backslash also ends in null.
        /// </summary>
        public static string getRegistryKey(string keyName,string regPath)
        {
	        try
    		{
            	RegistryKey rk = Registry.LocalMachine.CreateSubKey(regPath.Substring(0,
            	        regPath.LastIndexOf("\\")));
            	string[] ss = rk.GetSubKeyNames();
            	if(ss==null)
            	{
            		return null;
            	}
            	if(ss.Length==0)
            	{
            		return null;
            	}
                 bool found = false;
                 foreach(string s in ss)
                 {
                   	if(s.ToLower().
                        Equals(regPath.Substring(regPath.LastIndexOf("\\")+1).ToLower()))
                   	{
                   		found = true;
                   		break;
                   	}
                 }
                 if(found == false)
                 {
                   return null;
                 }
                 
                 rk = Registry.LocalMachine.CreateSubKey(regPath);
                
                 return rk.GetValue(keyName).ToString();
        	}catch
        	{
        		return null;
        	}
        }

        /// <summary>
        /// Creates the key path if it is absent and stores the value as a string. Any failure, such
        /// as lacking write access to the machine hive, returns false.
        /// </summary>
        public static bool createRegistryKey(string keyName,string keyValue,string regPath)
        {
	        try
        	{
            	RegistryKey rk = Registry.LocalMachine.CreateSubKey(regPath);
            	rk.SetValue(keyName,keyValue);
            	return true;
        	}catch
        	{
            	return false;
        	}
        }
        
        /// <summary>
        /// Errors are swallowed, so a missing value or key is not reported.
        /// </summary>
        static void removeRegistryKey(string keyName,string regPath)
        {
	        try
        	{
            	RegistryKey rk = Registry.LocalMachine.CreateSubKey(regPath);
            	rk.DeleteValue(keyName);
        	}catch
        	{
            	
        	}
        }

        /// <summary>
        /// Passing false means an absent subkey raises no error. A subkey that still has child keys
        /// makes DeleteSubKey throw, which returns false.
        /// </summary>
        public static bool deleteRegistrySubKey(string subKey)
        {
        	try
        	{
        		Registry.LocalMachine.DeleteSubKey(subKey,false);
        		return true;
        	}catch
        	{
        		return false;
        	}
        }
        
        /// <summary>
        /// Hashes the identity string and then hashes the decimal text of that hash, so the value
        /// is the same for every caller within one runtime.
        /// </summary>
        public static int getSI()
        {
        	int selfNameCode = SOFTWARE_IDENTITY_STRING.GetHashCode();
            int si = Convert.ToString(selfNameCode).GetHashCode();
            return si;
        }
        
        /// <summary>
        /// The version is written to two places, the registry under dbRegistryPath and the
        /// "version" column of the setting table, which is saved by Update.
        /// </summary>
        public static void setVersion(int ver)
        {
            commonFunction.createRegistryKey("version",ver.ToString(),commonFunction.dbRegistryPath);
            DBAccess dt = getDB("setting");
            dt.AddInteger("version",ver);
            dt.Update();
        }
        /// <summary>
        /// The returned number comes from the setting table, not from the registry value read
        /// first.
        /// </summary>
        public static int getVersion()
        {
            commonFunction.getRegistryKey("version",commonFunction.dbRegistryPath);
            DBAccess dt = getDB("setting");
            return dt.GetInt("version");
        }
        /// <summary>
        /// Opens a specific Access file instead of the one in ConnectionSetting, for example an
        /// older database being read.
        /// </summary>
        public static DBAccess getDB_FromAccess(string dbFileName,string dbPass)
        {
            return new AccessDB(dbFileName,dbPass);
        }
        public static DBAccess getDB_FromAccess(string dbFileName,string dbPass,string tableName)
        {
            return new AccessDB(dbFileName,dbPass,tableName);
        }
        public static DBAccess getDB()
        {
            return getDB("");
        }
        /// <summary>
        /// "" gives an accessor with no table bound, for raw SQL through ExecuteSQL. SQL Express
        /// and SQL Server both use SQLDB, which takes its connection from shared settings. An
        /// unrecognised database type returns null.
        /// </summary>
        public static DBAccess getDB(string tableName)
        {
            if(ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
                {
                    if(tableName.Equals(""))
                        return new AccessDB();
                    return new AccessDB(tableName);
                }
            if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
                {
                    if(tableName.Equals(""))
                        return new SQLDB();
                    return new SQLDB(tableName);
                }
            if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
                {
                    if(tableName.Equals(""))
                        return new SQLDB();
                    return new SQLDB(tableName);
                }
               return null;
        }
        /// <summary>
        /// When null is passed, a new ToolTip is built with fixed delays. It is not handed back,
        /// because the parameter is passed by value, so the caller's variable stays null.
        /// </summary>
        public static void setToolTipText(Control control,string text,ToolTip TOOL_TIP)
        {
            if(TOOL_TIP == null)
            {
                TOOL_TIP = new ToolTip();
    	    	TOOL_TIP.AutoPopDelay = 5000;
    			TOOL_TIP.InitialDelay = 500;
    			TOOL_TIP.ReshowDelay = 500;
            	TOOL_TIP.ShowAlways = true;
            }
            TOOL_TIP.SetToolTip(control,text);
        }
        /// <summary>
        /// The size is applied in points with regular style.
        /// </summary>
        public static System.Drawing.Font getWindowFont(string WINDOW_FONT_NAME,int WINDOW_FONT_SIZE)
        {
            System.Drawing.Font font =new System.Drawing.Font(WINDOW_FONT_NAME, (float)WINDOW_FONT_SIZE,
    	    	(System.Drawing.FontStyle.Regular),(System.Drawing.GraphicsUnit.Point), 
    	    	((byte)(178)));
            return font;
        }

		/// <summary>
		/// Returns -1 when the value is missing, because the null from getRegistryKey makes
		/// ToString throw, or when it is not a valid Int64.
		/// </summary>
		public static long getSecurityCode()
		{
			string code = getRegistryKey(SECURITY_CODE,dbRegistryPath);
			try
			{
				return Convert.ToInt64(code.ToString());
			}
			catch
			{
				return -1;
			}
		}
		public static void setSecurityCode(long code)
		{
		    createRegistryKey(SECURITY_CODE,code.ToString(),dbRegistryPath);
		}
		
        /// <summary>
        /// destPath and mainPath are joined to file names by plain concatenation, so each must end
        /// with a directory separator. The shortcut is first saved under the working name
        /// accsch.lnk and then renamed to destName.
        /// </summary>
        public static void createShortCut(string mainPath,string mainFile,string destPath,
                string destName,string iconName)
        {
            string prevDir = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(destPath);
                if(File.Exists(destPath + "accsch.lnk"))
                {
                    File.Delete(destPath + "accsch.lnk");
                }
                IWshRuntimeLibrary.WshShellClass shell = new IWshRuntimeLibrary.WshShellClass();
                IWshRuntimeLibrary.IWshShortcut shortcut;
                // The shortcut is named relative to the current directory, which is why destPath
                // is made current before CreateShortcut and again before Save.
                shortcut = (IWshRuntimeLibrary.IWshShortcut)
                	shell.CreateShortcut("accsch.lnk");
                shortcut.TargetPath = mainPath + mainFile;
                shortcut.IconLocation = mainPath + iconName;
                shortcut.WorkingDirectory = mainPath;
         		Directory.SetCurrentDirectory(destPath);
                shortcut.Save();
                if(File.Exists(destPath + destName))
                {
                    // An existing target file is deleted first, so File.Move does not fail when
                    // the destination already exists.
                    File.Delete(destPath + destName);
                }
                File.Move(destPath + "accsch.lnk",destPath + destName);
                if(File.Exists(destPath + "accsch.lnk"))
                {
                    File.Delete(destPath + "accsch.lnk");
                }
                Directory.SetCurrentDirectory(prevDir);
            }
            catch(Exception el)
            {
                // The previous current directory is put back on both paths. Failures are rethrown
                // with the inner message, so callers must catch them.
                Directory.SetCurrentDirectory(prevDir);
                throw new Exception("Error in create shortcut\n"+el.Message);
            }
        }
        /// <summary>
        /// Joins every field with "|" and ends each record with ";", then compares the string's
        /// hash with code. Example: records {a, b} and {c} give "a|b|;c|;". Returns true when the
        /// hashes differ.
        /// </summary>
        public static bool isChangedContent(string path,string fileName,long code)
        {
        	filing invFile = new filing(path,fileName);
    		invFile.openFileForRead();
    		string[] params_Renamed = null;
    		string str = "";
    		while(invFile.hasNexRecord())
    		{
    			params_Renamed = invFile.readRecord();
    			foreach(string s in params_Renamed)
    			{
    				str = str + s+"|";
    			}
    			str += ";";
    		}
    		invFile.closeFile();
    		return (str.GetHashCode() != code);
        }

        /// <summary>
        /// Units word for 1 to 9. Zero and anything outside that range give "", so an empty units
        /// place adds nothing.
        /// </summary>
        private static string getYekan(int yekan)
        {
            switch(yekan)
            {
                case 1:
                    return "يک";
                case 2:
                    return "دو";
                case 3:
                    return "سه";
                case 4:
                    return "چهار";
                case 5:
                    return "پنج";
                case 6:
                    return "شش";
                case 7:
                    return "هفت";
                case 8:
                    return "هشت";
                case 9:
                    return "نه";
                default:
                    return "";
            }
        }

        /// <summary>
        /// A tens digit of 1 picks one of the words for ten to nineteen using the units digit, with
        /// 0 giving ten itself. Every other tens digit ignores yekan.
        /// </summary>
        private static string getDahgan(int dahgan,int yekan)
        {
            switch(dahgan)
            {
                case 1:
                    switch(yekan)
                    {
                        case 1:
                            return "یازده";
                        case 2:
                            return "دوازده";
                        case 3:
                            return "سيزده";
                        case 4:
                            return "چهارده";
                        case 5:
                            return "پانزده";
                        case 6:
                            return "شانزده";
                        case 7:
                            return "هفده";
                        case 8:
                            return "هجده";
                        case 9:
                            return "نوزده";
                        default:
                            return "ده";
                    }
                case 2:
                    return "بيست";
                case 3:
                    return "سي";
                case 4:
                    return "چهل";
                case 5:
                    return "پنجاه";
                case 6:
                    return "شصت";
                case 7:
                    return "هفتاد";
                case 8:
                    return "هشتاد";
                case 9:
                    return "نود";
                default:
                    return "";
            }
        }

        private static string getSadgan(int sadgan)
        {
            switch(sadgan)
            {
                case 1:
                    return "يکصد";
                case 2:
                    return "دويست";
                case 3:
                    return "سيصد";
                case 4:
                    return "چهارصد";
                case 5:
                    return "پانصد";
                case 6:
                    return "ششصد";
                case 7:
                    return "هفتصد";
                case 8:
                    return "هشتصد";
                case 9:
                    return "نهصد";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Takes a value from 0 to 999 and peels off units, tens and hundreds with % 10. Example:
        /// 215 gives yekan 5, dahgan 1 and sadgan 2. The result is the hundreds word for 2, then "
        /// و ", then the teen word for 15. Zero gives "".
        /// </summary>
        private static string get3Digit(int num3digit)
        {
            int num = num3digit;
            int yekan = num % 10;
            num = (num-yekan)/10;
            int dahgan = num % 10;
            num = (num-dahgan)/10;
            int sadgan = num % 10;
            string ryekan = getYekan(yekan);
            string rdahgan = getDahgan(dahgan,yekan);
            string rsadgan = getSadgan(sadgan);

            // The teen word from getDahgan already includes the units digit, so the units word is
            // dropped to avoid saying it twice.
            if(dahgan==1)
            {
                ryekan = "";
            }
            string ret = rsadgan;
            if(!rdahgan.Equals(""))
            {
                if(ret.Equals(""))
                    ret = rdahgan;
                else
                    ret = ret+ " و "+rdahgan;
            }

            if(!ryekan.Equals(""))
            {
                if(ret.Equals(""))
                    ret = ryekan;
                else
                    ret = ret+ " و "+ryekan;
            }
            return ret;
        }

        /// <summary>
        /// Any fraction is dropped. The integer text is padded with zeros to 15 digits and read as
        /// five groups of three, labelled trillion, billion, million, thousand and units. Groups of
        /// 000 are skipped and the rest are joined with " و ". Example: 1002000 gives
        /// "000000001002000", groups 000/000/001/002/000, and the words for one million and two
        /// thousand.
        /// </summary>
        public static string getCharactricalOfNumber(decimal num)
        {
            if(num==0)
            {
                return "صفر";
            }
            string ret = "";
            string s = "";
            // The format "0" gives plain digits with no separators, so the fixed Substring offsets
            // below line up with the groups.
            string num_str = decimal.Truncate(num).ToString("0");
            while(num_str.Length<15)
            {
                num_str = "0"+num_str;
            }

            string num_str3digit = num_str.Substring(0,3);
            s = get3Digit(Convert.ToInt32(num_str3digit));
            if(!s.Equals(""))
                ret = s + " تريليون";
            num_str3digit = num_str.Substring(3,3);
            s = get3Digit(Convert.ToInt32(num_str3digit));
            if(!s.Equals(""))
            {
                if(ret.Equals(""))
                    ret = s + " ميليارد";
                else
                    ret = ret + " و " + s + " ميليارد";
            }
            num_str3digit = num_str.Substring(6,3);
            s = get3Digit(Convert.ToInt32(num_str3digit));
            if(!s.Equals(""))
            {
                if(ret.Equals(""))
                    ret = s + " ميليون";
                else
                    ret = ret + " و " + s + " ميليون";
            }
            num_str3digit = num_str.Substring(9,3);
            s = get3Digit(Convert.ToInt32(num_str3digit));
            if(!s.Equals(""))
            {
                if(ret.Equals(""))
                    ret = s + " هزار";
                else
                    ret = ret + " و " + s + " هزار";
            }
            num_str3digit = num_str.Substring(12,3);
            s = get3Digit(Convert.ToInt32(num_str3digit));
            if(!s.Equals(""))
            {
                if(ret.Equals(""))
                    ret = s;
                else
                    ret = ret + " و " + s ;
            }
            return ret;
        }
        
        /// <summary>
        /// The date is read as a yyyymmdd number: digits 0-3 are the year, 4-5 the month and 6-7
        /// the day. The result is the day in words, the month name, and the year in words.
        /// </summary>
        public static string getCharactricalOfDate(long date)
        {
            string str_date = date.ToString();
            string day = commonFunction.getCharactricalOfNumber(Convert.ToDecimal(str_date.Substring(6,2)));
            string month = null;
            // Months 1 to 12 map to the names below. Any other value leaves month null, which
            // concatenates as an empty string.
            switch(Convert.ToInt32(str_date.Substring(4,2)))
            {
                case 1:
                    month = " فروردين";
                    break;
                case 2:
                    month = " ارديبهشت";
                    break;
                case 3:
                    month = " خرداد";
                    break;
                case 4:
                    month = " تير";
                    break;
                case 5:
                    month = " مرداد";
                    break;
                case 6:
                    month = " شهريور";
                    break;
                case 7:
                    month = " مهر";
                    break;
                case 8:
                    month = " آبان";
                    break;
                case 9:
                    month = " آذر";
                    break;
                case 10:
                    month = " دي";
                    break;
                case 11:
                    month = " بهمن";
                    break;
                case 12:
                    month = " اسفند";
                    break;
            }
            string year = commonFunction.getCharactricalOfNumber(Convert.ToDecimal(str_date.Substring(0,4)));

            string prnStr = day+month+ " " +year;
            return prnStr;
        }
        
      /// <summary>
      /// Places the form against the main window's right side, left of the table layout panel.
      /// Example: a main width of 1000, a layout width of 200 and a form width of 500 give Left =
      /// 1000 - 200 - 500 - 20 = 280. A negative result is pinned to 0.
      /// </summary>
      public static void setFormPosition(Form frm)
      {
        frm.StartPosition = FormStartPosition.Manual;
        frm.MinimizeBox = false;
        if(vars.mainFormWidth - vars.tableLayoutWidth - frm.Width - 20<0)
        {
            frm.Left = 0;
        }
        else
        {
            frm.Left = vars.mainFormWidth - vars.tableLayoutWidth - frm.Width - 20;
        }
        // A form that fits below the toolbar is placed 35 pixels under it. A taller form is
        // bottom-aligned with the main window.
        if(frm.Height<vars.mainFormHeight - vars.toolBarHeight - 45)
        {
            frm.Top = vars.toolBarHeight+35;
        }
        else
        {
            frm.Top = vars.mainFormHeight - frm.Height;
        }
      }
        
        private static void SetDefaultPrinter()
        {
        }
        public static void loadDefaults()
        {
        }
        /// <summary>
        /// Builds one HelpNode per row of helpTitles, ordered by priority, with Text set to the
        /// title. Returns null rather than an empty array when the table has no rows. A non-numeric
        /// priority throws.
        /// </summary>
        public static HelpNode[] getHelpTitles()
        {
            DBAccess dt = commonFunction.getDB("helpTitles");
            dt.SetOrderBy("priority");
            System.Data.DataSet ds = dt.GetDataSet();
            if (isDataSetEmpty(ds))
              return null;
            HelpNode[] hn = new HelpNode[ds.Tables[0].Rows.Count];
            int cnt = 0;
            foreach(System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                hn[cnt] = new HelpNode();
                hn[cnt].formName = dr["formName"].ToString();
                // A database NULL arrives as DBNull rather than null, so this check only matters
                // for a null column value.
                if(dr["parentName"] == null)
                    hn[cnt].parentName = "";
                else
                	hn[cnt].parentName = dr["parentName"].ToString();
                hn[cnt].title = dr["title"].ToString();
                hn[cnt].priority = Convert.ToInt32(dr["priority"].ToString());
                hn[cnt].Text = hn[cnt].title;
                cnt++;
            }
            return hn;
        }
        /// <summary>
        /// Doubles any single quotes in subForm before building the condition, and null is treated
        /// as "". Returns "" when no row matches.
        /// </summary>
        public static string getHelpFormName(string subForm)
        {
            DBAccess dt = commonFunction.getDB("helpFormForward");
            dt.SetCondition("subform='"+(subForm ?? "").Replace("'","''")+"'");
            if(dt.GetCount()==0)
            {
                return "";
            }
            return dt.GetString("formName");
        }
        
      /// <summary>
      /// Dispatches on the database type. For Access, fileName is the target file. For SQL Express,
      /// it is a folder that receives copies of the data and log files. For SQL Server, the data
      /// files are copied into that folder after a detach, or a native backup is written to that
      /// path if the detach route fails.
      /// </summary>
      public static bool CreateBackup(string fileName)
      {
          if(ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
              {
              
                  // The temp folder under the install path is deleted and recreated, so it is
                  // always empty before the copy.
                  string tempPath = commonFunction.getInstallPath()+"temp";

              if(Directory.Exists(tempPath))
     	       {
              	Directory.Delete(tempPath,true);
     	       }
                 Directory.CreateDirectory(tempPath);
                  frmProgress pfrm = new frmProgress();
                  pfrm.progressBar1.Maximum = 3;
                  pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    pfrm.progressBar1.Value += 1;
                    // Any existing target is deleted before the database file is copied over it.
                    if(File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    pfrm.progressBar1.Value += 1;
                    
                         File.Copy(ConnectionSetting.AccessFileName,fileName,true);
                         
     	           pfrm.Close();
                         return true;
                    }catch
                    {
     	                pfrm.Close();
                         return false;
                    }
                  
              }
              if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
              {
                  string tempPath = commonFunction.getInstallPath()+"temp";
                  if(Directory.Exists(tempPath))
     	       {
                  Directory.Delete(tempPath,true);
     	       }
                  Directory.CreateDirectory(tempPath);
                  
       		 	// The shared connection string is pointed at a temporary database for the duration
       		 	// of the copy. It is put back on both the success and the failure path.
       		 	string original = SQLDB.SQL_SERVER_CONNECTION ;
                 SQLDB.SQL_SERVER_CONNECTION = 
                 "Data Source=.\\SQLEXPRESS;AttachDbFilename='"+commonFunction.getInstallPath()+"\\Temp.mdf';" +
                        "Integrated Security=True;Pooling=False;Connect Timeout=1200;User Instance=True";

            	// Reading the temp table makes SQLDB connect with the swapped string.
            	// ClearAllPooling then releases pooled connections before the data and log files
            	// are copied.
            	DBAccess tempDB = commonFunction.getDB("temp");
            	tempDB.GetDataSet();
                 SQLDB.ClearAllPooling();
                  frmProgress pfrm = new frmProgress();
                  pfrm.progressBar1.Maximum = 3;
                  pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    // An existing backup folder is removed with its contents, so the result holds
                    // only this backup's two files.
                    if(Directory.Exists(fileName))
     	            {
              	        Directory.Delete(fileName,true);
     	            }
              	    Directory.CreateDirectory(fileName);
                    pfrm.progressBar1.Value += 1;
                     File.Copy(ConnectionSetting.SQLExpressPath + "\\"
     	                           +ConnectionSetting.SQLExpressDataFileName,
     	                         fileName + "\\" +
     	                           ConnectionSetting.SQLExpressDataFileName,true);
                    pfrm.progressBar1.Value += 1;
     	             File.Copy(ConnectionSetting.SQLExpressPath + "\\"
     	                           +ConnectionSetting.SQLExpressLogFileName,
                                 fileName + "\\" +
                                   ConnectionSetting.SQLExpressLogFileName,true);
                SQLDB.SQL_SERVER_CONNECTION = original ;
                pfrm.Close();
                    return true;
                    }catch
                    {
                pfrm.Close();
                SQLDB.SQL_SERVER_CONNECTION = original;
                        return false;
                    }
                  
              }
          else if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
              {
                // The physical file list is read while still connected to the application
                // database, because it is needed after the switch to master.
                bool flag = false;
                List<string>original_phy_name = new List<string>();
                DBAccess dtFile;
                dtFile = commonFunction.getDB("sys.database_files");
                    foreach(DataRow dr in dtFile.GetDataSet().Tables[0].Rows)
                    {
                        original_phy_name.Add(dr["physical_name"].ToString());
                    }
                dtFile.Clear();
        		// The saved database name is switched to master and persisted to common.info, so
        		// later getDB calls run commands from outside the database being backed up. Each
        		// path that returns true, and the fallback path, restores and saves originalDB.
        		string originalDB = ConnectionSetting.SQLServerDatabaseName;
        		ConnectionSetting.SQLServerDatabaseName = "Master";
            	ConnectionManager cm = new ConnectionManager(commonFunction.getInstallPath()+"\\common.info");
               	cm.SaveSetting();
               	
                 string cmdStr = "";
                 bool state = true;
                 frmProgress pfrm = new frmProgress();
                 pfrm.progressBar1.Maximum = 5;
                 pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                  string tempPath = commonFunction.getInstallPath()+"temp";

              if(Directory.Exists(tempPath))
     	       {
              	Directory.Delete(tempPath,true);
     	       }
                 Directory.CreateDirectory(tempPath);
                  dtFile = commonFunction.getDB();
                try
                {
                    pfrm.progressBar1.Value += 1;
                   // Offline, detach, copy and attach run in order. Each stage runs only while
                   // state is still true, and a failed stage sends control to the backup-procedure
                   // route below.
                   dtFile.ExecuteSQL("alter database "+originalDB+ " set OFFLINE");
                }catch
                {
                    state = false;
                }
                if(state)
                try
                {
                    pfrm.progressBar1.Value += 1;
                    dtFile.ExecuteSQL("EXEC sp_detach_db '"+originalDB+ "', 'true'");
                 }catch
                 {
                    state = false;
                    // If the detach fails, the database is brought back online before the fallback
                    // route is tried.
                    dtFile.ExecuteSQL("alter database "+originalDB + " set ONLINE");
                 }
                if(state)
                try
                {
                    pfrm.progressBar1.Value += 1;
                    Directory.CreateDirectory(fileName);
                    foreach(string sstr in original_phy_name)
                    {
                         // Log files are not copied, so the backup folder holds only the data
                         // files.
                         if(sstr.ToLower().IndexOf(".ldf")==-1)
                         {
                             File.Copy(sstr,fileName + "\\" + 
                                           sstr.Substring(sstr.LastIndexOf("\\")+1),true);
                         }

                    }
                 }catch
                 {
                    state = false;
                    // When the copy fails, the database is reattached with every original file,
                    // log files included, so it is usable again before the fallback.
                    cmdStr = "exec sys.sp_attach_db "+originalDB;
                    foreach(string sstr in original_phy_name)
                    {
                        cmdStr += ",'"+sstr+"'";
                    }
                    dtFile.ExecuteSQL(cmdStr);
                 }
                if(state)
                {   
                      // On success, the attach command lists only the non-.ldf files, matching
                      // what was copied.
                      cmdStr = "exec sys.sp_attach_db "+originalDB;
                    foreach(string sstr in original_phy_name)
                    {
                       if(sstr.ToLower().IndexOf(".ldf")==-1)
                       {
                           cmdStr += ",'"+sstr+"'";
                       }
                    }
                    pfrm.progressBar1.Value += 1;
                    dtFile.ExecuteSQL(cmdStr);
                    ConnectionSetting.SQLServerDatabaseName = originalDB;
                    cm.SaveSetting();
                    flag = true;
                    pfrm.Close();
                    return true;
                }
                pfrm.Close();
                // Reached only when offline, detach or copy failed.
                if(!flag)
                {
                 // A procedure whose name ends with vars.systemName sets full recovery, backs up
                 // the database and its log to the given file, then restores it. A failure to
                 // create it is ignored, so a procedure that already exists under that name is
                 // simply used.
                 cmdStr = @"CREATE PROCEDURE CreateBackup" + vars.systemName + @"
				  @FileName nvarchar(800)
				  AS
				  BEGIN
					  alter database "+originalDB+ @" set recovery full
					  Backup Database "+originalDB + @" to disk=@FileName
					  Backup log "+originalDB + @" to disk=@FileName with norecovery
					  Restore Database "+originalDB + @" from disk=@FileName
				  END";
                DBAccess dt = commonFunction.getDB();
                try
                {
                    dt.ExecuteSQL(cmdStr);
                }catch
                {
                }
                dt.Clear();
            	if(File.Exists(fileName))
     	        {
              	    File.Delete(fileName);
     	        }
                pfrm = new frmProgress();
                 pfrm.progressBar1.Maximum = 4;
                 pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    pfrm.progressBar1.Value += 1;
                    // The database is put into EMERGENCY state before the procedure runs and
                    // returned to ONLINE afterwards.
                    dt.ExecuteSQL("alter database "+originalDB + " set EMERGENCY ");
                    pfrm.progressBar1.Value += 1;
                    // Single quotes in the path are doubled so the string literal stays intact.
                    cmdStr = @"EXEC	CreateBackup" + vars.systemName + @"  		@FileName = '"+fileName.Replace("'","''")+"'";
                    dt.ExecuteSQL(cmdStr);
                    pfrm.progressBar1.Value += 1;
                    dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    pfrm.Close();
                ConnectionSetting.SQLServerDatabaseName = originalDB;
               cm.SaveSetting();
                dt.Clear();
                    return true;
                }catch(Exception)
                {
                    pfrm.progressBar1.Maximum = 5;
                    pfrm.progressBar1.Value = 0;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set OFFLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    bool bstate = true;
                    try
                    {
                        cmdStr = @"EXEC	CreateBackup" + vars.systemName + @"  		@FileName = '"+fileName.Replace("'","''")+"'";
                        dt.ExecuteSQL(cmdStr);
                        pfrm.progressBar1.Value += 1;
                    }catch
                    {
                        bstate = false;
                    }
                    dt.Clear();
               ConnectionSetting.SQLServerDatabaseName = originalDB;
               cm.SaveSetting();
                    pfrm.Close();
                    return bstate;
                }
                }
            }
              // Reached only when the database type is none of the three handled kinds.
              return false;
      }

     /// <summary>
     /// The meaning of fileName follows the database type. For Access it is a database file copied
     /// over the live one. For SQL Express it is a folder holding the data and log files. For SQL
     /// Server it is either a .mdf or .ldf file from a detached copy, or a native backup file.
     /// </summary>
     public static bool RestoreBackup(string fileName)
     {
        if(ConnectionSetting.CurrentDatabaseType == DatabaseType.Access)
              {
                  
                 // This temp folder path has a backslash before "temp", unlike the other branches.
                 string tempPath = commonFunction.getInstallPath()+"\\temp";

              if(Directory.Exists(tempPath))
     	       {
              	 Directory.Delete(tempPath,true);
     	       }
                 Directory.CreateDirectory(tempPath);
                 
                  frmProgress pfrm = new frmProgress();
                  pfrm.progressBar1.Maximum = 3;
                  pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    String s = fileName.Substring(fileName.LastIndexOf("\\")+1);
                    File.Copy(fileName,tempPath+"\\"+s,true);
                    // The file is first copied into temp and its attributes reset to Normal, which
                    // clears a read-only flag, before it overwrites the live Access file.
                    File.SetAttributes(tempPath+"\\"+s,FileAttributes.Normal);
                    pfrm.progressBar1.Value += 1;
                    File.Copy(tempPath+"\\"+s,ConnectionSetting.AccessFileName,true);
                    pfrm.Close();
                        return true;
                    }catch
                    {
                        pfrm.Close();
                        return false;
                    }
                  
              }
              if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SQLExpress)
              {
                  string tempPath = commonFunction.getInstallPath()+"temp";
                  if(Directory.Exists(tempPath))
     	       {
              Directory.Delete(tempPath,true);
     	       }
                 Directory.CreateDirectory(tempPath);
                  
       		 	// Same connection swap and pool clearing as in CreateBackup, so the live data and
       		 	// log files can be overwritten. The original string is put back on both paths.
       		 	string original = SQLDB.SQL_SERVER_CONNECTION ;
                 SQLDB.SQL_SERVER_CONNECTION = 
                 "Data Source=.\\SQLEXPRESS;AttachDbFilename='"+commonFunction.getInstallPath()+"\\Temp.mdf';" +
                        "Integrated Security=True;Pooling=False;Connect Timeout=1200;User Instance=True";

            	DBAccess tempDB = commonFunction.getDB("temp");
            	tempDB.GetDataSet();
                 tempDB.Clear();
                 SQLDB.ClearAllPooling();
                  frmProgress pfrm = new frmProgress();
                  pfrm.progressBar1.Maximum = 3;
                  pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    pfrm.progressBar1.Value += 1;
               File.Copy(fileName + "\\"
     	           +ConnectionSetting.SQLExpressDataFileName,
     	         ConnectionSetting.SQLExpressPath + "\\" +
     	           ConnectionSetting.SQLExpressDataFileName,true);
                  
                    pfrm.progressBar1.Value += 1;
        	File.Copy(fileName + "\\" 
     	     +ConnectionSetting.SQLExpressLogFileName,
     	   ConnectionSetting.SQLExpressPath + "\\" +
     	     ConnectionSetting.SQLExpressLogFileName,true);
                SQLDB.SQL_SERVER_CONNECTION = original ;
                pfrm.Close();
                    return true;
                    }catch(Exception)
                    {
                        pfrm.Close();
                SQLDB.SQL_SERVER_CONNECTION = original ;
                        return false;
                    }
                  
              }
              else if(ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
              {
                 // The extension decides the route: .mdf or .ldf uses detach and file copy, and
                 // any other extension is treated as a native backup file.
                 String ext = fileName.Substring(fileName.LastIndexOf(".")+1);
                 if(ext.ToLower().Equals("mdf")||ext.ToLower().Equals("ldf"))
                 {
                List<string>original_phy_name = new List<string>();
                DBAccess dtFile;
                dtFile = commonFunction.getDB("sys.database_files");
                    foreach(DataRow dr in dtFile.GetDataSet().Tables[0].Rows)
                    {
                        original_phy_name.Add(dr["physical_name"].ToString());
                    }
                dtFile.Clear();
        		string originalDB = ConnectionSetting.SQLServerDatabaseName;
        		ConnectionSetting.SQLServerDatabaseName = "Master";
            	ConnectionManager cm = new ConnectionManager(commonFunction.getInstallPath()+"\\common.info");
               	cm.SaveSetting();
               	
                 bool state = true;
                 string cmdStr = "";
                  frmProgress pfrm = new frmProgress();
                  pfrm.progressBar1.Maximum = 5;
                  pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                 // newPath is the folder of the first current physical file, and every restored
                 // file is placed there. oldPath is the folder of the chosen file, and all
                 // non-.ldf files in that folder are taken, not just the one selected.
                 String newPath = original_phy_name[0].Substring(0,original_phy_name[0].LastIndexOf("\\"));
                 String oldPath = fileName.Substring(0,fileName.LastIndexOf("\\"));
                dtFile = commonFunction.getDB();
                try
                {
                    pfrm.progressBar1.Value += 1;
                   // Unlike CreateBackup, a failure to go offline or to detach returns false at
                   // once, after putting the saved database name back.
                   dtFile.ExecuteSQL("alter database "+originalDB+ " set OFFLINE");
                }catch
                {
                    state = false;
                    pfrm.Close();
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                    dtFile.Clear();
                    return false;
                }
                if(state)
                {
                try
                {
                    pfrm.progressBar1.Value += 1;
                    dtFile.ExecuteSQL("EXEC sp_detach_db '"+originalDB+ "', 'true'");
                 }catch
                 {
                    state = false;
                    dtFile.ExecuteSQL("alter database "+originalDB + " set ONLINE");
                    pfrm.Close();
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                    dtFile.Clear();
                    return false;
                 }
                }
                if(state)
                try
                {
                    pfrm.progressBar1.Value += 1;
                    List<string> new_phy_name = new List<string>();
                     // Files are copied in under a .tmp suffix first, so the current files are
                     // deleted only after every copy has succeeded.
                     foreach(string sstr in 
                             Directory.GetFiles(oldPath))
                     {
                         if(sstr.ToLower().IndexOf(".ldf")==-1)
                         {
                             new_phy_name.Add(newPath+"\\"+sstr.Substring(sstr.LastIndexOf("\\")+1));
                             File.Copy(sstr,
                                  newPath+"\\"+sstr.Substring(sstr.LastIndexOf("\\")+1)+".tmp",true);
                         }

                    }
                    // All current physical files, log files included, are deleted. The .tmp copies
                    // are then renamed into place, and the list is replaced with the new names.
                    foreach(string sstr in original_phy_name)
                     {
                          File.Delete(sstr);
                     }
                    original_phy_name.Clear();
                    foreach(string sstr in new_phy_name)
                    {
                        File.Move(sstr+".tmp",sstr);
                        original_phy_name.Add(sstr);
                    }
                 }catch
                 {
                    // The attach uses whatever the list holds at the point of failure: the old
                    // files if copying failed, or the new ones if renaming had started.
                    state = false;
                    cmdStr = "exec sys.sp_attach_db "+originalDB;
                    foreach(string sstr in original_phy_name)
                    {
                        cmdStr += ",'"+sstr+"'";
                    }
                    dtFile.ExecuteSQL(cmdStr);
                    pfrm.Close();
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                    dtFile.Clear();
                    return false;
                 }
              if(state)
                  try
                  {
                            pfrm.progressBar1.Value += 1;
                            // Only data files go into the attach command. Any log-file entry still
                            // in the list is deleted instead, with errors ignored.
                            cmdStr = "exec sys.sp_attach_db "+originalDB;
                            foreach(string sstr in original_phy_name)
                            {
                            	if(sstr.ToLower().IndexOf(".ldf")==-1)
                            	{
                                	cmdStr += ",'"+sstr+"'";
                                }else
                                {
                                    try
                                    {
                                        File.Delete(sstr);
                                    }catch
                                    {
                                    }
                                }
                            }
                    dtFile.ExecuteSQL(cmdStr);
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                    dtFile.Clear();
                    pfrm.Close();
                    return true;
                  }catch
                  {
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                    dtFile.Clear();
                    pfrm.Close();
                return false;
                  }
                  else
                {
                    // Reached when state is false at the final stage, although each earlier
                    // failure has already returned.
                    return false;
                }
              }
                else
                {
        		// Native backup route: the saved database name is switched to master and
        		// persisted, as in the detach route.
        		String originalDB = ConnectionSetting.SQLServerDatabaseName;
        		ConnectionSetting.SQLServerDatabaseName = "Master";
            	ConnectionManager cm = new ConnectionManager(commonFunction.getInstallPath()+"\\common.info");
               	cm.SaveSetting();
               	
                 
                 // Unlike the backup procedure, this one only backs up the log tail with
                 // norecovery and then restores the database from the given file.
                 string cmdStr = @"CREATE PROCEDURE RestoreBackup" + vars.systemName + @"
				  @FileName nvarchar(800)
				  AS
				  BEGIN
					  Backup log "+originalDB + @" to disk=@FileName with norecovery
					  Restore Database "+originalDB + @" from disk=@FileName
				  END";
                DBAccess dt = commonFunction.getDB();
                try
                {
                    dt.ExecuteSQL(cmdStr);
                }catch
                {
                }
                dt.Clear();
                frmProgress pfrm = new frmProgress();
                 pfrm.progressBar1.Maximum = 4;
                 pfrm.TopLevel = true;
                pfrm.Show();
                Application.DoEvents();
                try
                {
                    pfrm.progressBar1.Value += 1;
                    dt.ExecuteSQL("alter database "+originalDB + " set EMERGENCY ");
                    pfrm.progressBar1.Value += 1;
                    cmdStr = @"EXEC	RestoreBackup" + vars.systemName + @"  		@FileName = '"+fileName.Replace("'","''")+"'";
                    dt.ExecuteSQL(cmdStr);
                    pfrm.progressBar1.Value += 1;
                    dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    pfrm.Close();
                ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                dt.Clear();
                    return true;
                }catch
                {
                    // Same recovery sequence as in CreateBackup: ONLINE, OFFLINE, ONLINE with
                    // errors ignored, then one more run of the restore procedure, whose outcome is
                    // returned.
                    pfrm.progressBar1.Maximum = 5;
                    pfrm.progressBar1.Value = 0;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set OFFLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    try
                    {
                    	dt.ExecuteSQL("alter database "+originalDB + " set ONLINE ");
                    }catch
                    {
                    }
                    pfrm.progressBar1.Value += 1;
                    bool bstate = true;
                    try
                    {
                        cmdStr = @"EXEC	RestoreBackup" + vars.systemName + @"  		@FileName = '"+fileName.Replace("'","''")+"'";
                        dt.ExecuteSQL(cmdStr);
                        pfrm.progressBar1.Value += 1;
                    }catch
                    {
                        bstate = false;
                    }
                    ConnectionSetting.SQLServerDatabaseName = originalDB ;
               cm.SaveSetting();
                dt.Clear();
                    pfrm.Close();
                    return bstate;
                }
                }
              }
              // Reached only for a database type none of the branches handles.
              return false;
              
     }

        /// <summary>
        /// Check whether the database on the server can be opened
        /// with the given user name and password
        /// </summary>
        /// <param name="serverName">server name</param>
        /// <param name="user">SQL user name</param>
        /// <param name="pass">SQL password</param>
        /// <param name="dbName">database name</param>
        /// <returns>
        /// true if a connection to the database could be opened,
        /// otherwise false
        /// </returns>
        public static bool ExistSQLServerDataBase(string serverName,string user,string pass,string dbName)
        {
        	bool state;
    		System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
    		// Uses SQL authentication built by concatenating the four values. The connection is
    		// closed right after opening, so nothing stays held.
    		con.ConnectionString = 
    	    	"SERVER = "+serverName+
             	"; DATABASE = "+dbName
    	    	+"; User ID = "+user+"; Pwd = "+pass;

            try
            {
                con.Open();
                con.Close();
                state = true;
            }
            catch
            {
        		state = false;
            }
            return state;
        }

        /// <summary>
        /// Create SQL database on server
        /// </summary>
        /// <param name="dbName">database name</param>
        /// <returns>
        /// 20 if executed succcessfully
        /// 1 if can not connect to DBMS using server name, user name and password
        /// 2 if SQL commands execute failed
        /// </returns>
        public static int CreateSQLServerDataBase(string serverName,string user,string pass,string dbName)
        {
             int state=20;
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
            // Connects to master, since the target database does not exist yet.
            con.ConnectionString = 
            	"SERVER = "+serverName+
             	"; DATABASE = master"+
            	"; User ID = "+user+"; Pwd = "+pass;

            // The name is wrapped in brackets with any ] doubled, so it is always read as one
            // identifier. A null name becomes "".
            String CMD_SETTING = " CREATE DATABASE ["+(dbName ?? "").Replace("]","]]")+"]";
                System.Data.SqlClient.SqlCommand cmd = 
                new System.Data.SqlClient.SqlCommand(CMD_SETTING, con);
                // The command timeout is 1200 seconds, which allows a slow server time to create
                // the files.
                cmd.CommandTimeout = 1200;
            try
            {
                con.Open();
            }catch
            {
                state = 1;
                return state;
            }
    	    try
    	    {
    	    	cmd.ExecuteNonQuery();
                state = 20;
    	    }
    	    catch
    	    {
                state = 2;
            }
            finally
            {
                con.Close();
            }
            return state;
        }

        /// <summary>
        /// Drop SQL database on server
        /// </summary>
        /// <param name="dbName">database name</param>
        /// <returns>false if executed fail otherwise true</returns>
        public static bool DeleteSQLServerDataBase(string serverName,string user,string pass,string dbName)
        {
            bool CMD_RESULT=true;
    	    System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection();
            con.ConnectionString = 
            	"SERVER = "+serverName+
            	"; DATABASE = master"+
            	"; User ID = "+user+"; Pwd = "+pass;
            
             // Same bracket quoting as in CreateSQLServerDataBase. The drop runs from master, so
             // the connection is not inside the database being removed.
             String CMD_SETTING = " DROP DATABASE ["+(dbName ?? "").Replace("]","]]")+"]";
             System.Data.SqlClient.SqlCommand cmd = 
                new System.Data.SqlClient.SqlCommand(CMD_SETTING, con);
                cmd.CommandTimeout = 1200;
            try
            {
                con.Open();
            }catch
            {
                CMD_RESULT = false;
                return CMD_RESULT;
            }
    	    try
    	    {
    	    	cmd.ExecuteNonQuery();
                 CMD_RESULT = true;
    	    }
    	    catch
    	    {
                CMD_RESULT = false;
    	    }
            finally
            {
                con.Close();
            }
            return CMD_RESULT;
        }
        
        /// <summary>
        /// Wraps the input in fixed prefix and suffix text, hashes its UTF-8 bytes with SHA-256,
        /// and turns the digest into 64 uppercase hex characters with the dashes removed. The UTF-8
        /// bytes of that hex text are returned, 64 bytes in all.
        /// </summary>
        public static byte[] HashString(string str)
        {
        	str = "ta" + str + "sav";
            UTF8Encoding utf= new UTF8Encoding();
        	str = BitConverter.ToString(System.Security.Cryptography.SHA256.Create().ComputeHash(utf.GetBytes(str))).Replace("-", "");
        	byte[] res = utf.GetBytes(str);
        	return res;
        }
        
        /// <summary>
        /// Turns bytes back into text, so HashString's output gives back its 64-character hex
        /// string. Any apostrophe becomes a space before the text is used in SQL.
        /// </summary>
        public static string GetHashString(byte[] bytes)
        {
            UTF8Encoding utf= new UTF8Encoding();
            string str = utf.GetString(bytes);
             str = str.Replace("'", " ");
            return str;
        }
        
                /// <summary>
                /// Starts from the grid's screen origin and its right edge, minus the row header
                /// width. It subtracts the widths of displayed columns 0 through col and adds the
                /// heights of displayed rows 0 through row below the header. The result is the
                /// point at the left and bottom edges of that cell when columns run from right to
                /// left.
                /// </summary>
                public static System.Drawing.Point GetCellPoint(DataGridView dgv,int row,int col)
                {
            		System.Windows.Forms.Screen scr = 
                		System.Windows.Forms.Screen.PrimaryScreen;

    	    		System.Drawing.Point mpoint = new System.Drawing.Point(0,0);
    	    		mpoint = dgv.PointToScreen(mpoint);
                	int left = mpoint.X + dgv.Width - dgv.RowHeadersWidth;
                	for(int i=0;i<=col;i++)
                	{
                	    if(dgv.Columns[i].Displayed)
                	    	left -= dgv.Columns[i].Width;
                	}
                	mpoint.X = left;

                	int top = mpoint.Y+ dgv.ColumnHeadersHeight;
                	for(int i=0;i<=row;i++)
                	{
                	    if(dgv.Rows[i].Displayed)
                	    	top += dgv.Rows[i].Height;
                	}
                	mpoint.Y = top;
                	return mpoint;
                }

                /// <summary>
                /// With no form, the point is the control's top-left corner, moved to the right or
                /// bottom edge when asked. With a form, the form's right edge is aligned with the
                /// control's right edge, and the form goes above the control for Top or below it
                /// otherwise.
                /// </summary>
                public static System.Drawing.Point GetControlPoint(Form frm,Control control,
                        FormHorizontalPositions HorizontalPosition,FormVerticalPositions VerticalPosition)
                {
            		System.Windows.Forms.Screen scr = 
                		System.Windows.Forms.Screen.PrimaryScreen;

    	    		System.Drawing.Point mpoint = new System.Drawing.Point(0,0);
    	    		mpoint = control.PointToScreen(mpoint);
                	if(frm == null)
                	{
                	    if(HorizontalPosition == FormHorizontalPositions.Right)
                	    	mpoint.X += control.Width;
                	    if(VerticalPosition == FormVerticalPositions.Bottom)
                	    	mpoint.Y += control.Height;
                	}
                	else
                	{
                	    if(HorizontalPosition == FormHorizontalPositions.Right)
                	    	mpoint.X = mpoint.X + control.Width - frm.Width;
                	    if(VerticalPosition == FormVerticalPositions.Top)
                	    	mpoint.Y = mpoint.Y - frm.Height;
                	    else
                	    	mpoint.Y = mpoint.Y + control.Height;
                	}
                	// The point is clamped to at least 1 and at most the primary screen's
                	// working-area size, so a popup opened there starts on screen.
                	if(mpoint.X<=0)
                	    mpoint.X = 1;
                	if(mpoint.Y<=0)
                	    mpoint.Y = 1;
                	if(mpoint.X > scr.WorkingArea.Width)
                	    mpoint.X = scr.WorkingArea.Width;
                	if(mpoint.Y > scr.WorkingArea.Height)
                	    mpoint.Y = scr.WorkingArea.Height;
                	return mpoint;
                }
		private static string registryPath = "software\\microsoft\\internet explorer\\security";
        /// <summary>
        /// Starts empty. The version and security-code registry values are read and written under
        /// this key.
        /// </summary>
        public static string dbRegistryPath = "";
        public static string dbTempRegistryPath = "";
        public static string dbCenterRegistryPath = "software\\accountingcenter";
        /// <summary>
        /// Input to getSI. Changing it changes the value getSI returns.
        /// </summary>
        private static string SOFTWARE_IDENTITY_STRING="drv1";
                private static string	LAST_DATE_USE = "ld";
                private static string	LAST_TIME_USE = "lt";
                public static string DATABASE_SERVER = "ds";
                private static string DATABASE_NAME = "dn";
                private static string DATABASE_USER = "du";
                private static string DATABASE_PASSWORD = "dp";
                /// <summary>
                /// Value name under dbRegistryPath where getSecurityCode and setSecurityCode keep
                /// the code.
                /// </summary>
                private static string SECURITY_CODE = "securityCode";
                public static string CoSt = "SPZCO";
    }
}
