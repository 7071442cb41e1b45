/*
 * Keeps menu groups, menus and per-user menu grants as three tables ("MenuGroups", "Menus",
 * "UserMenus") of a DataSet packed into one file, and answers lookups against them. No data is
 * held in memory between calls: every public method reads the whole file through DataPacker and
 * each update or delete writes the whole set back. The Update methods call IndexOfMenuGroup or
 * IndexOfMenu, which unpack the file again, so a row position found on disk is used against the
 * copy the caller has just unpacked. GetMenus(Username) joins Menus to UserMenus through the
 * DataTable overload of HasAccessToMenu, and CreateMenuForSandoogh fills the file with a fixed
 * menu set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace common
{
    public class MenuManager
    {

        /// <summary>
        /// Path of the packed file; set once by the constructor and reread by every method, so
        /// changes made by another instance show up on the next call.
        /// </summary>
        private string filename = "";

        public MenuManager(string filename)
        {
            this.filename = filename;
        }

       public int IndexOfMenuGroup(string Key)
        {
            DataSet ds = null;
            // When the file is absent ds stays null and the check below returns -1.
            if (File.Exists(filename))
            {
                try
                {
                    ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
                }
                catch
                { return -1; }
            }
            DataTable dt = null;
            if (ds != null)
            {

            }
            else
            { return -1; }
            try
            {
                dt = ds.Tables["MenuGroups"];
                if (dt == null)
                { return -1; }
            }
            catch
            { return -1; }
            // Starts at -1 so the first increment yields 0 for the first row.
            int I = -1;

            foreach (DataRow row in dt.Rows)
            {
                I++;
                if (row["Key"].ToString().Equals(Key))
                { return I; }
            }
            return -1;
        }

       /// <summary>
       /// Same search as IndexOfMenuGroup but over the Menus table; the match is on Key alone, so a
       /// Key is treated as unique across all groups.
       /// </summary>
       public int IndexOfMenu(string Key)
       {
           DataSet ds = null;
           if (File.Exists(filename))
           {
               try
               {
                   ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
               }
               catch
               { return -1; }
           }
           DataTable dt = null;
           if (ds != null)
           {

           }
           else
           { return -1; }
           try
           {
               dt = ds.Tables["Menus"];
               if (dt == null)
               { return -1; }
           }
           catch
           { return -1; }
           int I = -1;

           foreach (DataRow row in dt.Rows)
           {
               I++;
               if (row["Key"].ToString().Equals(Key))
               { return I; }
           }
           return -1;
       }


        /// <summary>
        /// Adds the group, or overwrites the Title and ToolTipText of an existing one with the same
        /// Key, then rewrites the file. A file that fails to unpack makes the call throw and is
        /// left as it was.
        /// </summary>
        public void UpdateMenuGroup(string Key, string Title, string ToolTipText)
        {
            // Unlike the Index methods, an unpack failure here is not caught, so the exception
            // reaches the caller before anything is written.
            DataSet ds = null;
            if (File.Exists(filename))
            {
                ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
            }
            DataTable dt = null;
            bool OK = false;
            if (ds != null)
            {

            }
            else
            {
                // With no file, every table starts afresh. This keeps dt non-null for the
                // insert below.
                ds = new DataSet();
                OK = true;
            }
            // OK marks that MenuGroups has to be created; it is set when there is no file or the
            // unpacked set lacks the table.
            if (!OK)
            {
                try
                {
                    // The DataSet table indexer gives null for an unknown name, which is handled
                    // the same way as a thrown exception.
                    dt = ds.Tables["MenuGroups"];
                    if (dt == null)
                    {
                        OK = true;
                    }
                }
                catch
                { OK = true; }
            }
            if (OK)
            {
                dt = new DataTable("MenuGroups");
                dt.Columns.Add("Key");
                dt.Columns.Add("Title");
                dt.Columns.Add("ToolTipText");
                ds.Tables.Add(dt);

                
            }

            // The index comes from a fresh read of the same file, so it lines up with dt's rows as
            // long as nothing changed the file in between. When the table was just created it is
            // not on disk, the search returns -1 and the row is appended.
            int I = IndexOfMenuGroup(Key);
            if (I == -1)
            {
                DataRow row = dt.NewRow();
                row["Key"] = Key;
                row["Title"] = Title;
                row["ToolTipText"] = ToolTipText;
                dt.Rows.Add(row);
            }
            else
            {
                // Writing Key again leaves it unchanged, since this row was found by that Key.
                DataRow row = dt.Rows[I];
                row["Key"] = Key;
                row["Title"] = Title;
                row["ToolTipText"] = ToolTipText;
            }

            // Writes the whole DataSet, so the other tables read from the file are kept.
            File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
        }

       /// <summary>
       /// Adds or overwrites the Menus row with this Key, creating the table or an empty set when
       /// missing. Since IndexOfMenu ignores GroupKey, passing an existing Key with another
       /// GroupKey moves that menu to the new group instead of adding a second row.
       /// </summary>
       public void UpdateMenu(string GroupKey,string Key, string Title, string ToolTipText,bool IsMenu)
       {

           DataSet ds = null;
           if (File.Exists(filename))
           {
               ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
           }
           DataTable dt = null;
           bool OK = false;
           if (ds != null)
           {

           }
           else
           {
               ds = new DataSet();
               OK = true;
           }
           if (!OK)
           {
               try
               {
                   dt = ds.Tables["Menus"];
                   if (dt == null)
                   {
                       OK = true;
                   }
               }
               catch
               { OK = true; }
           }
           if (OK)
           {
               dt = new DataTable("Menus");
               dt.Columns.Add("GroupKey");
               dt.Columns.Add("Key");
               dt.Columns.Add("Title");
               dt.Columns.Add("ToolTipText");
               dt.Columns.Add("IsMenu");
               ds.Tables.Add(dt);


           }

           int I = IndexOfMenu(Key);
           if (I == -1)
           {
               DataRow row = dt.NewRow();
               row["GroupKey"] = GroupKey;
               row["Key"] = Key;
               row["Title"] = Title;
               row["ToolTipText"] = ToolTipText;
               // Columns are untyped strings, so the flag is stored as "1" or "0";
               // GetMenus(Username) lists only rows holding "1".
               row["IsMenu"] = IsMenu ? "1" : "0";
               dt.Rows.Add(row);
           }
           else
           {
               DataRow row = dt.Rows[I];
               row["GroupKey"] = GroupKey;
               row["Key"] = Key;
               row["Title"] = Title;
               row["ToolTipText"] = ToolTipText;
               row["IsMenu"] = IsMenu ? "1" : "0";
           }

           File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
       }

       /// <summary>
       /// Grants Username access to MenuKey by appending a UserMenus row. The early return on an
       /// existing grant keeps each user and key pair to a single row, so repeated calls write
       /// nothing.
       /// </summary>
       public void UpdateUserMenu(string Username,string MenuKey)
       {
           if (HasAccessToMenu(Username, MenuKey))
           { return; }

           DataSet ds = null;
           if (File.Exists(filename))
           {
               ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
           }
           DataTable dt = null;
           bool OK = false;
           if (ds != null)
           {

           }
           else
           {
               ds = new DataSet();
               OK = true;
           }
           if (!OK)
           {
               try
               {
                   dt = ds.Tables["UserMenus"];
                   if (dt == null)
                   {
                       OK = true;
                   }
               }
               catch
               { OK = true; }
           }
           if (OK)
           {
               dt = new DataTable("UserMenus");
               dt.Columns.Add("Username");
               dt.Columns.Add("MenuKey");
               ds.Tables.Add(dt);


           }

           // No check that MenuKey exists in Menus; any key string is stored.
           DataRow row = dt.NewRow();
           row["Username"] = Username;
           row["MenuKey"] = MenuKey;
           dt.Rows.Add(row);

           File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
       }

       /// <summary>
       /// Removes the Menus row with this Key and rewrites the file; returns true whether or not a
       /// row was found. UserMenus rows naming this key are left in place.
       /// </summary>
       public bool DeleteMenu(string Key)
       {
           int I = IndexOfMenu(Key);
           if (I == -1)
           { return true; }

           // Safe to read without a File.Exists check here, because a found index means the file
           // existed and unpacked a moment ago.
           DataSet ds = DataPacker.UnpackData(File.ReadAllBytes(filename));

           // The index from IndexOfMenu is applied to this second unpack of the same file, relying
           // on the row order being identical.
           ds.Tables["Menus"].Rows.RemoveAt(I);

           File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
           return true;
       }

       /// <summary>
       /// Removes the group row and then every Menus row whose GroupKey equals Key, in one write;
       /// returns true also when the group was not found, in which case its menus are not touched.
       /// </summary>
       public bool DeleteMenuGroup(string Key)
       {
           int I = IndexOfMenuGroup(Key);
           if (I == -1)
           { return true; }

           DataSet ds = DataPacker.UnpackData(File.ReadAllBytes(filename));

           // The group's row is removed before its menus, but both happen in memory and reach the
           // file only at the single write below.
           ds.Tables["MenuGroups"].Rows.RemoveAt(I);

           // Walks backwards so RemoveAt shifts only rows already visited: with matches at 1 and 2
           // of rows 0 to 3, removing 2 then 1 leaves rows 0 and 3 in place and none is skipped.
           if (ds.Tables["Menus"] != null)
           for (int i = ds.Tables["Menus"].Rows.Count - 1; i >= 0; i--)
           {
               if (ds.Tables["Menus"].Rows[i]["GroupKey"].ToString().Equals(Key))
               {
                   ds.Tables["Menus"].Rows.RemoveAt(i);
               }
           }
           File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
           return true;
       }

       /// <summary>
       /// Removes every UserMenus row for Username. The file and the UserMenus table must exist: a
       /// missing file makes File.ReadAllBytes throw, and a missing table makes the Rows access
       /// throw on null.
       /// </summary>
       public bool DeleteUserMenus(string Username)
       {
           // The file is rewritten even when no row matched.
           DataSet ds = DataPacker.UnpackData(File.ReadAllBytes(filename));

           for (int i = ds.Tables["UserMenus"].Rows.Count - 1; i >= 0; i--)
           {
               if (ds.Tables["UserMenus"].Rows[i]["Username"].ToString().Equals(Username))
               {
                   ds.Tables["UserMenus"].Rows.RemoveAt(i);
               }
           }
           File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
           return true;
       }

       /// <summary>
       /// Removes one grant of MenuKey to Username and returns true in every completed case.
       /// Because UpdateUserMenu stores each pair once, one removal is enough; the loop stops at
       /// the first match found from the end.
       /// </summary>
       public bool DeleteUserMenu(string Username, string MenuKey)
       {
           DataSet ds = DataPacker.UnpackData(File.ReadAllBytes(filename));

           for (int i = ds.Tables["UserMenus"].Rows.Count - 1; i >= 0; i--)
           {
               if (ds.Tables["UserMenus"].Rows[i]["Username"].ToString().Equals(Username) 
                   && ds.Tables["UserMenus"].Rows[i]["MenuKey"].ToString().Equals(MenuKey)
                  )
               {
                   // The file is written only when a row was removed.
                   ds.Tables["UserMenus"].Rows.RemoveAt(i);
                   File.WriteAllBytes(filename, DataPacker.PackDataSet(ds));
                   return true;
               }
           }
           // When no grant matched, nothing is written and the result is still true.
           return true;
       }

       /// <summary>
       /// Builds one MenuGroupClass per MenuGroups row in file order.
       /// </summary>
       public MenuGroupClass[] GetGroups()
       {
           DataSet ds = null;
           if (File.Exists(filename))
           {
               try
               {
                   ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
               }
               catch
               {
               }
           }
           if (ds == null)
           {
               return null;
           }
           DataTable dt = ds.Tables["MenuGroups"];
           if (dt == null)
           { return null; }
           List<MenuGroupClass> I = new List<MenuGroupClass>();
           foreach (DataRow row in dt.Rows)
           {
               I.Add(new MenuGroupClass(row["Key"].ToString(), row["Title"].ToString(), row["ToolTipText"].ToString()));
           }
           // An empty table gives null, the same as a missing file or table, so callers test for
           // null rather than for an empty array.
           if (I.Count == 0)
           { return null; }
           return I.ToArray();
       }

       /// <summary>
       /// Reads the file and reports whether a UserMenus row pairs Username with MenuKey; any read
       /// or unpack failure, or a missing table, yields false.
       /// </summary>
       public bool HasAccessToMenu(string Username, string MenuKey)
       {
           DataSet ds = null;
           if (File.Exists(filename))
           {
               try
               {
                   ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
               }
               catch
               {
               }
           }
           if (ds == null)
           {
               return false;
           }
           DataTable dt = ds.Tables["UserMenus"];
           if (dt == null)
           { return false; }
           foreach (DataRow row in dt.Rows)
           {
               if (row["Username"].ToString().Equals(Username)
                   && row["MenuKey"].ToString().Equals(MenuKey))
               {
                   return true;
               }
               
           }
           return false;
       }

       /// <summary>
       /// Checks a caller-supplied UserMenus table rather than the file. On a match the matching
       /// row is removed from dt, so each grant row can satisfy at most one call;
       /// GetMenus(Username) passes a table unpacked just for that call, so the file is unaffected.
       /// </summary>
       public bool HasAccessToMenu(DataTable dt, string Username, string MenuKey)
       {
           if (dt == null)
           {
               return false;
           }
           if (dt.Rows == null)
           {
               return false;
           }

           for (int i = 0; i < dt.Rows.Count; i++)
           {
               if (dt.Rows[i]["Username"].ToString().Equals(Username)
                   && dt.Rows[i]["MenuKey"].ToString().Equals(MenuKey))
               {
                   // Removing the row here changes the caller's table, not the packed file, since
                   // nothing is written.
                   dt.Rows.RemoveAt(i);
                   return true;
               }

           }
           return false;
       }

       /// <summary>
       /// Lists the menus flagged "1" that Username has been granted, as MenuClass objects in Menus
       /// row order; null when the file, the Menus table or any match is missing.
       /// </summary>
       public MenuClass[] GetMenus(string Username)
       {
           DataSet ds = null;
           if (File.Exists(filename))
           {
               try
               {
                   ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
               }
               catch
               { }
           }
           if (ds == null)
           {
               return null;
           }
           DataTable dt = ds.Tables["Menus"];
           // May be null when no grants were ever saved; the overload then returns false for every
           // row and the result is null.
           DataTable dtUserMenus = ds.Tables["UserMenus"];
           if (dt == null)
           { return null; }
           List<MenuClass> I = new List<MenuClass>();
           foreach (DataRow row in dt.Rows)
           {
               // This if has no braces, so it governs only the I.Add call two lines down; rows
               // flagged "0" are skipped even when granted.
               if(row["IsMenu"].ToString().Equals("1") && HasAccessToMenu(dtUserMenus, Username, row["Key"].ToString()))

               I.Add(new MenuClass(row["GroupKey"].ToString(), row["Key"].ToString(), row["Title"].ToString(), row["ToolTipText"].ToString()));
           }
           if (I.Count == 0)
           { return null; }
           return I.ToArray();
       }

       /// <summary>
       /// Lists every Menus row regardless of IsMenu flag or user grants, with the same null
       /// results as GetMenus(Username).
       /// </summary>
       public MenuClass[] GetMenus()
       {
           DataSet ds = null;
           if (File.Exists(filename))
           {
               try
               {
                   ds = DataPacker.UnpackData(File.ReadAllBytes(filename));
               }
               catch
               { }
           }
           if (ds == null)
           {
               return null;
           }
           DataTable dt = ds.Tables["Menus"];
           if (dt == null)
           { return null; }
           List<MenuClass> I = new List<MenuClass>();
           foreach (DataRow row in dt.Rows)
           {
               I.Add(new MenuClass(row["GroupKey"].ToString(), row["Key"].ToString(), row["Title"].ToString(), row["ToolTipText"].ToString()));
           }
           if (I.Count == 0)
           { return null; }
           return I.ToArray();
       }


       /// <summary>
       /// Seeds the file with a fixed set of groups and menus and grants each menu to
       /// vars.username. Each entry goes through the Update methods, so the file is read and
       /// rewritten several times per item, and running it again overwrites titles instead of
       /// duplicating rows or grants.
       /// </summary>
       public void CreateMenuForSandoogh()
       {
           List<MenuGroupClass> groups = new List<MenuGroupClass>();

           groups.Add(new MenuGroupClass("MemberGroup", "مدیریت اعضا"));
           groups.Add(new MenuGroupClass("VamsGroup", "مدیریت وام ها"));
           groups.Add(new MenuGroupClass("EditsGroup", "اصلاحات"));
           groups.Add(new MenuGroupClass("AccountingGroup", "حسابداری"));
           groups.Add(new MenuGroupClass("SendAndRecieveGroup", "ارسال ودریافت اطلاعات"));
           groups.Add(new MenuGroupClass("BasicTablesGroup", "اطلاعات پایه"));

           // Groups are stored before the menus that refer to them by GroupKey, although nothing
           // checks that a menu's group exists.
           foreach (MenuGroupClass g in groups)
           {
               UpdateMenuGroup(g.Key, g.Title, g.ToolTipText);
           }


           // Menus in this first list are saved with IsMenu true, so GetMenus(Username) can list
           // them.
           List<MenuClass> menus = new List<MenuClass>();

           menus.Add(new MenuClass("MemberGroup", "AddMember", "ثبت عضو جدید"));
           menus.Add(new MenuClass("MemberGroup", "MembersStatics", "لیست اعضاء"));
           menus.Add(new MenuClass("MemberGroup", "RepealMembership", "لغو عضویت"));
           menus.Add(new MenuClass("MemberGroup", "ViewMemberFacture", "مشاهده صورت حساب"));
           menus.Add(new MenuClass("MemberGroup", "ChangeMemberRegion", "تغيير منطقه حقوق پرسنل"));
               
               menus.Add(new MenuClass("VamsGroup", "LoanConfirm", "درخواست وام"));
               menus.Add(new MenuClass("VamsGroup", "LoanPayeing", "پرداخت وام"));
               menus.Add(new MenuClass("VamsGroup", "PayBackCapital", "استرداد موجودی"));
               menus.Add(new MenuClass("VamsGroup", "PayedLoans", "لیست وام های پرداخت شده"));
               menus.Add(new MenuClass("VamsGroup", "ReturnCapitalsList", "ليست استرداد ها"));
               menus.Add(new MenuClass("VamsGroup", "RestoreLoanRemain", "بازسازي مانده وام ها"));

               menus.Add(new MenuClass("EditsGroup", "EditShredShare", "تغیر پاره سهم"));
               menus.Add(new MenuClass("EditsGroup", "EditLoanInallments", "تغیر قسط وام"));
               menus.Add(new MenuClass("EditsGroup", "SaveManualPayments", "ثبت واريزي به حساب صندوق"));
               menus.Add(new MenuClass("EditsGroup", "PickFromCapital", "برداشت از سرمايه"));
               menus.Add(new MenuClass("EditsGroup", "ChangePrimaryCapital", "تصحيح سرمايه اوليه اعضاء"));
               menus.Add(new MenuClass("EditsGroup", "ChangePrimaryDebtor", "تصحيح بدهي اوليه اعضاء"));
               menus.Add(new MenuClass("EditsGroup", "SetUnMemberLoanAmount", "ثبت ميزان بدهي افراد متفرقه"));

               menus.Add(new MenuClass("AccountingGroup", "AcountingNewDoc", "سند جدید"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingDocsList", "لیست اسناد"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingDocsRebuild", "بازسازی اسناد"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingSortDocs", "مرتب کردن اسناد"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingDocsError", "اشکالات اسناد"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingChequeExport", "چک هاي صادر شده"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingChequeStok", "دسته چک ها"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingTotalAndMoinBook", "دفتر کل و معین"));
               menus.Add(new MenuClass("AccountingGroup", "AcountingDailyBook", "دفتر روزنامه"));
               menus.Add(new MenuClass("AccountingGroup", "ViewBalance", "مشاهده تراز آزمایشی 4 ستونی"));

               menus.Add(new MenuClass("AccountingGroup", "BoardofDirectors", "پرداخت حق الزحمه هیئت مدیره"));
               menus.Add(new MenuClass("AccountingGroup", "CreateFirstDoc", "ایجاد اسناد افتتاحیه"));
               menus.Add(new MenuClass("AccountingGroup", "CloseFiscalYear", "بستن سال مالی و ایجاد سال مالی جدید"));
               

               menus.Add(new MenuClass("SendAndRecieveGroup", "NewResive", "دریافت اطلاعات ازسیستم حقوق"));
               menus.Add(new MenuClass("SendAndRecieveGroup", "SendForm-3", "تولید فرم 3 اعضاء"));
               menus.Add(new MenuClass("SendAndRecieveGroup", "BankFileControl", "کنترل فایل بانک"));
               menus.Add(new MenuClass("SendAndRecieveGroup", "PrintMogayerat", "چاپ مغایرت های این ماه"));
               menus.Add(new MenuClass("SendAndRecieveGroup", "SallaryRecievedFiles", "ليست فايل هاي دريافتي از سيستم حقوق"));


               menus.Add(new MenuClass("BasicTablesGroup", "AcountingFinancialYears", "سال هاي مالی"));
               menus.Add(new MenuClass("BasicTablesGroup", "AcountingAcounts", "حساب ها"));
               menus.Add(new MenuClass("BasicTablesGroup", "DefineNewPerson", "تعريف عضو جديد"));


            



           // UpdateMenu comes before UpdateUserMenu for each key, so a grant is stored only after
           // its menu row has been written.
           foreach (MenuClass m in menus)
           {
               UpdateMenu(m.GroupKey, m.Key, m.Title, m.ToolTipText,true);
               // UpdateUserMenu skips pairs already granted, so a second run adds no rows.
               UpdateUserMenu(vars.username, m.Key);
           }

           // The list is reused for the second batch of menus after the first is saved.
           menus.Clear();

           menus.Add(new MenuClass("OtherMenu", "SetRegions", "تعريف مناطق"));
               menus.Add(new MenuClass("OtherMenu", "CreateBackup", "ايجاد نسخه پشتيبان"));
               menus.Add(new MenuClass("OtherMenu", "RestoreBackup", "بازيابي نسخه پشتيبان"));
               menus.Add(new MenuClass("OtherMenu", "SetBackupPath", "تعيين مسير پيش فرض نسخه پشتيبان"));
               menus.Add(new MenuClass("OtherMenu", "ViewEvents", "مشاهده وقايع صورت گرفته"));
               menus.Add(new MenuClass("OtherMenu", "SetDatabaseConnection", "تنظيم اتصالات به بانک اطلاعاتي"));
               menus.Add(new MenuClass("OtherMenu", "VamSetting", "تنظيمات وام"));
               menus.Add(new MenuClass("OtherMenu", "AccountingSetting", "تنظيمات حسابداري"));
               menus.Add(new MenuClass("OtherMenu", "DefineHayatModire", "تعيين اعضاي هيئت مديره"));
               menus.Add(new MenuClass("OtherMenu", "ChangePassword", "تغيير کلمه عبور"));
               menus.Add(new MenuClass("OtherMenu", "UserMenuAccessSetting", "تنظيم دسترسي کاربران به منوها"));
               menus.Add(new MenuClass("OtherMenu", "UsersList", "ليست کاربران"));
               menus.Add(new MenuClass("OtherMenu", "DesignReaport", "طراحي گزارش"));



           // This batch is saved with IsMenu false: GetMenus(Username) leaves it out, while
           // GetMenus() and HasAccessToMenu still see it and the user is still granted each key.
           // Its GroupKey "OtherMenu" is not added to MenuGroups here.
           foreach (MenuClass m in menus)
           {
               UpdateMenu(m.GroupKey, m.Key, m.Title, m.ToolTipText,false);
               UpdateUserMenu(vars.username, m.Key);
           }

               


       }

   }
}
