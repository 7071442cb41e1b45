/*
 * Keeps the chart of accounts in a static in-memory array, filled from the Account table joined
 * with Subsidy and BankAccount, and answers lookups and filtered lists from that array. The query
 * methods shown call loadAccounts(orgId) only when the array is null, so the first caller's orgId
 * decides which organization's rows stay cached until a later load replaces them. Returned records
 * are the cached objects themselves: UpdateAccountTitle and AddToAccountList change the cache in
 * place, while SaveNewAccount only writes the database. A second cache holds autoAccountSetting
 * rows split into cost and revenue lists; CreateAutoAccounts rebuilds those rows from leaf
 * accounts and LoadAutoAccounts reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using common;
using System.Data;

namespace AccountingEngin
{
    /// <summary>
    /// All members are static, so the cached arrays and the default account ids are shared by every
    /// caller of this class.
    /// </summary>
    public class Accounts
    {
        /// <summary>
        /// Levels as loadAccounts assigns them: 1 for an account whose parentId is 0, and 2 for an
        /// account with any other parent.
        /// </summary>
        public static int MainAccountLevel = 1;
        public static int MiddleAccountLevel = 2;
        public static int FormalAccountLevel = 3;

        /// <summary>
        /// A value of -1 marks an id that has not been set. getTankhahAccounts compares against
        /// TankhahAccountId, so while it stays -1 the method matches only accounts whose id or
        /// parentId equals -1.
        /// </summary>
        public static long TankhahAccountId = -1;
        public static long MasrafiAccountId = -1;
        public static long GhayreMasrafiAccountId = -1;
        public static long Pre_year_remainAccountId = -1;
        public static long DaramadForooshAccountId = -1;
        public static long DaramadServiceAccountId = -1;
        public static long MaliatPardakhtaniAccountId = -1;
        public static long BankTamarkozDaramadAccountId = -1;
        public static long KhazaneTamarkozDaramadAccountId = -1;
        public static long RepositoryExistanceAccountId = -1;
        public static long ProductsAccountId = -1;
        public static long HesabhayeDaryaftaniAccountId = -1;
        /// <summary>
        /// The fields with positive defaults feed SearchFormItems.SelectedId in the search-setting
        /// builders below, which preselects that account in the picker.
        /// </summary>
        public static long ProductSallDefaultBankAccountId = 100;
        public static long MaliatAccountId = -1;
        public static long HoghoghAccountId = 5000;
        public static long InsuranceAccountId = -1;
        public static long InsurancePardakhtaniAccountId = -1;
        public static long SandooghAccountId = 1100;
        public static long DaramadShahrieAccountId = 9700;
        public static long TakhfifAccountId = -1;
        public static long AsnadDayaftaniAccountId = 1250;
        public static long BedehkaranAccountId = 1200;
        public static long BestankaranAccountId = 2950;

        /// <summary>
        /// Null means either no load has run yet or the last load returned no rows. Each getter
        /// treats null as a cue to call loadAccounts(orgId) before searching.
        /// </summary>
        public static AccountClass[] accounts = null;
        /// <summary>
        /// Filled by LoadAutoAccounts from rows whose isPayment is true. It stays null, rather than
        /// becoming an empty array, when there are no such rows.
        /// </summary>
        public static AutoAccountClass[] AccountsOfCost = null;
        public static AutoAccountClass[] AccountsOfRevenue = null;

        /// <summary>
        /// cond is raw SQL text placed after WHERE, and an empty string loads every row. Ordering
        /// by ParentID and then Code puts siblings in ascending code order, and
        /// getProperAccountCode depends on that when it reads the last sibling.
        /// </summary>
        public static void loadAccounts(string cond)
        {
            string ouOrInner = "";
            // For Access and SQL Server the joins read LEFT OUTER JOIN; for any other database
            // type they read LEFT JOIN.
            if (common.ConnectionSetting.CurrentDatabaseType == DatabaseType.Access || common.ConnectionSetting.CurrentDatabaseType == DatabaseType.SqlServer)
            {
                ouOrInner = "OUTER";
            }

            // The left joins keep accounts that have no Subsidy or BankAccount row, and those
            // columns come back as DBNull. An account that matches two Subsidy or BankAccount rows
            // comes back as two rows, so it gets two array entries.
            string sql = "SELECT     Account.*, BankAccount.bankName,  BankAccount.bankBranchName, BankAccount.bankAccountNo, Subsidy.ScaleID, Subsidy.[Percent]  FROM         (Account LEFT " + ouOrInner + " JOIN  Subsidy ON Account.ID = Subsidy.AccountID) LEFT " + ouOrInner + " JOIN  BankAccount ON Account.ID = BankAccount.AccountId ";
            if (!cond.Equals("")) sql = sql + " WHERE " + cond + " ";
            sql += " ORDER BY Account.ParentID, Account.Code";
            common.DBAccess db = common.commonFunction.getDB("Account");
            db.SelectSql = sql;
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();
            // The cache is cleared before the empty check, so a reload that finds no rows leaves
            // accounts null instead of keeping the old array.
            accounts = null;
            if (common.commonFunction.isDataSetEmpty(ds)) return;

            accounts = new AccountClass[ds.Tables[0].Rows.Count];
            int i = 0;
            long properties = 0;
            foreach (System.Data.DataRow drow in ds.Tables[0].Rows)
            {
                accounts[i] = new AccountClass();
                // DBNull.ToString() gives "", and Convert.ToInt64("") throws FormatException, so
                // ID, parentId, Code, MaxDebtor, MaxCreditor, Properties, accountBase and
                // accountType must hold values in every row.
                accounts[i].accountId = System.Convert.ToInt64(drow["ID"].ToString());
                accounts[i].parentId = System.Convert.ToInt64(drow["parentId"].ToString());
                accounts[i].orgId = 0;
                // A DBNull value is not a null reference, so this test passes for it. The
                // empty-string test inside is the check that maps a NULL orgId to 0.
                if (drow["orgId"] != null)
                {
                    if (!drow["orgId"].ToString().Equals(""))
                    {
                        accounts[i].orgId = System.Convert.ToInt64(drow["orgId"].ToString());
                    }
                }

                accounts[i].accountCode = System.Convert.ToInt64(drow["Code"].ToString());
                accounts[i].title = drow["title"].ToString();
                accounts[i].maxDebtor = System.Convert.ToDecimal(drow["MaxDebtor"].ToString());
                accounts[i].maxCreditor = System.Convert.ToDecimal(drow["MaxCreditor"].ToString());
                properties = System.Convert.ToInt64(drow["Properties"].ToString());
                // Only the text "1" counts as true. DBNull, "0" or any other text gives false.
                accounts[i].isInbalance = drow["IsInBalance"].ToString().Equals("1");
                accounts[i].isActive = drow["isActive"].ToString().Equals("1");
                accounts[i].isBankAccount = drow["isBankAccount"].ToString().Equals("1");
                accounts[i].accountBase = System.Convert.ToInt32(drow["accountBase"].ToString());
                accounts[i].accountType = System.Convert.ToInt32(drow["accountType"].ToString());
                accounts[i].isCost = drow["isCost"].ToString().Equals("1");
                accounts[i].isRevenue = drow["isRevenue"].ToString().Equals("1");
                accounts[i].isRecieve = drow["isRecieve"].ToString().Equals("1");
                accounts[i].isPermanent = drow["isPermanent"].ToString().Equals("1");
                accounts[i].CreateMiddleForMojtama = drow["CreateMiddleForMojtama"].ToString().Equals("1");
                accounts[i].HasMaliat = drow["HasMaliat"].ToString().Equals("1");

                // Depth is not followed here: any nonzero parentId gives MiddleAccountLevel,
                // however far the account sits below the root.
                if (accounts[i].parentId == 0) accounts[i].accountLevel = MainAccountLevel;
                else accounts[i].accountLevel = MiddleAccountLevel;

                // A NULL or empty orgId has already become 0 above, so such rows are marked
                // systemic as well.
                if (accounts[i].orgId == 0) accounts[i].isSystemic = true;
                else accounts[i].isSystemic = false;

                accounts[i].bankAccountNo = "";
                // A missing BankAccount row yields DBNull here, and ToString turns it into "", so
                // these fields end up non-null strings for every cached account.
                if (drow["bankAccountNo"] != null) accounts[i].bankAccountNo = drow["bankAccountNo"].ToString();
                accounts[i].bankAccountName = "";
                if (drow["bankName"] != null) accounts[i].bankAccountName = drow["bankName"].ToString();
                accounts[i].bankAccountBranch = "";
                if (drow["bankBranchName"] != null) accounts[i].bankAccountBranch = drow["bankBranchName"].ToString();

                accounts[i].isYarane = false;
                if (drow["ScaleID"] != null)
                {
                    if (!drow["ScaleID"].ToString().Equals(""))
                    {
                        accounts[i].isYarane = true;
                        accounts[i].yaraneScaleId = System.Convert.ToInt64(drow["ScaleID"].ToString());
                        accounts[i].yaranePercent = System.Convert.ToDouble(drow["Percent"].ToString());
                    }
                }

                accounts[0].hasChild = false;
                i++;
            }
            // This pass compares each account with every account in the array. It
            // costs n² comparisons for n accounts.
            for (int j = 0; j < accounts.Length; j++)
            {
                for (int k = 0; k < accounts.Length; k++)
                {
                    if (accounts[k].parentId.Equals(accounts[j].accountId))
                    {
                        // A parent is marked when some loaded child names it. A parentId that
                        // matches no loaded account marks nothing.
                        accounts[j].hasChild = true;
                    }
                }
            }
        }

        /// <summary>
        /// Loads this organization's accounts together with the shared ones whose orgId is 0 or
        /// NULL. For example, orgId 5 builds the condition "(orgId=5)OR(orgId=0)OR(orgId IS NULL)".
        /// </summary>
        public static void loadAccounts(long orgId)
        {
            string con = "(orgId=" + orgId + ")OR(orgId=0)OR(orgId IS NULL)";
            Accounts.loadAccounts(con);
        }

        /// <summary>
        /// Same filter with isActive=1 added. Inactive accounts then take no part in the hasChild
        /// pass, so a parent whose children are all inactive is treated as a leaf.
        /// </summary>
        public static void loadActiveAccounts(long orgId)
        {
            string con = "((orgId=" + orgId + ")OR(orgId=0)OR(orgId IS NULL))AND(isActive=1)";
            Accounts.loadAccounts(con);
        }

        /// <summary>
        /// Returns the position of the first match in the cache, or -1 when there is no match or
        /// nothing loaded. orgId is used only when the cache is null; a cache loaded for another
        /// organization is searched as it stands.
        /// </summary>
        public static int getAccountIndexById(long orgId, long accountId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return -1;
            int i = 0;
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountId.Equals(accountId))
                    return i;
                else
                    i++;
            }
            return -1;
        }

        /// <summary>
        /// Linear scan that returns the shared cached object, so changes made by the caller show up
        /// in the cache. Use DuplicateAccount for a detached copy.
        /// </summary>
        public static AccountClass getAccountById(long orgId, long accountId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountId.Equals(accountId))
                    return acc;
            }
            return null;
        }

        /// <summary>
        /// Returns the first account with this code in ParentID, Code load order. Entries added
        /// through AddToAccountList come after every loaded account.
        /// </summary>
        public static AccountClass getAccountByCode(long orgId, long accountCode)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountCode.Equals(accountCode))
                    return acc;
            }
            return null;
        }

        /// <summary>
        /// Finds the account, then scans again for its parent. The result is null both when the
        /// account is missing and when its parentId is 0, unless some account has id 0.
        /// </summary>
        public static AccountClass getParentAccountById(long orgId, long accountId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountId.Equals(accountId))
                {
                    return getAccountById(orgId, acc.parentId);
                }
            }
            return null;
        }

        /// <summary>
        /// Same as getParentAccountById, except the starting account is found by code. The parent
        /// itself is still looked up by id.
        /// </summary>
        public static AccountClass getParentAccountByCode(long orgId, long accountCode)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountCode.Equals(accountCode))
                {
                    return getAccountById(orgId, acc.parentId);
                }
            }
            return null;
        }

        /// <summary>
        /// Climbs one parent at a time until it reaches an account with parentId 0; each step costs
        /// two scans of the cache. The account and all of its ancestors must be in the cache.
        /// Otherwise myAcc becomes null and reading parentId throws NullReferenceException.
        /// </summary>
        public static AccountClass getMainParentAccountById(long orgId, long accountId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            AccountClass myAcc = getAccountById(orgId, accountId);
            while (myAcc.parentId!=0)
            {
                myAcc = getParentAccountById(orgId, myAcc.accountId);
            }
            return myAcc;
        }

        /// <summary>
        /// Same climb as getMainParentAccountById, starting from the account with this code. Every
        /// later step moves up by id.
        /// </summary>
        public static AccountClass getMainParentAccountByCode(long orgId, long accountCode)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            AccountClass myAcc = getAccountByCode(orgId, accountCode);
            while (myAcc.parentId != 0)
            {
                myAcc = getParentAccountById(orgId, myAcc.accountId);
            }
            return myAcc;
        }

        /// <summary>
        /// Filters on the level set by loadAccounts and returns null, not an empty array, when
        /// nothing matches. The result keeps cache order, so the last element has the highest code
        /// among the loaded entries at that level.
        /// </summary>
        private static AccountClass[] getAccountsByLevel(long orgId, int accountLevel)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (acc.accountLevel.Equals(accountLevel)) list.Add(acc);
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Direct children only. A parentId of 0 returns the top-level accounts, and null comes
        /// back when there are none.
        /// </summary>
        public static AccountClass[] getAccountsByParent(long orgId, long parentId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (acc.parentId.Equals(parentId)) list.Add(acc);
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Keeps only leaves flagged as bank accounts. A flagged account that has children is
        /// skipped.
        /// </summary>
        public static AccountClass[] getBankAccounts(long orgId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (!acc.hasChild)
                {
                    if (acc.isBankAccount) list.Add(acc);
                }
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Returns leaves that are the Tankhah account itself or its direct children. Grandchildren
        /// are not included.
        /// </summary>
        public static AccountClass[] getTankhahAccounts(long orgId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (acc.hasChild)
                {
                    continue;
                }
                if (acc.accountId == TankhahAccountId || acc.parentId == TankhahAccountId)
                {
                    list.Add(acc);
                }
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Compares trimmed numbers, so surrounding spaces on either side do not matter. A null
        /// bankAccountNo argument throws, while cached numbers are never null because loadAccounts
        /// sets them to at least "".
        /// </summary>
        public static AccountClass getBankAccountByNo(long orgId, string bankAccountNo)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            foreach (AccountClass acc in accounts)
            {
                if (!acc.hasChild)
                {
                    if (acc.isBankAccount)
                    {
                        if (acc.bankAccountNo.Trim().Equals(bankAccountNo.Trim()))
                            return acc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The leaf filter here is the same as in getCostAccounts and getRevenueOrRecieveAccounts:
        /// parents are skipped even when flagged, and an empty result gives null.
        /// </summary>
        public static AccountClass[] getPermanentAccounts(long orgId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (!acc.hasChild)
                {
                    if (acc.isPermanent) list.Add(acc);
                }
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        public static AccountClass[] getCostAccounts(long orgId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (!acc.hasChild)
                {
                    if (acc.isCost) list.Add(acc);
                }
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        public static AccountClass[] getRevenueOrRecieveAccounts(long orgId)
        {
            if (accounts == null)
                loadAccounts(orgId);
            if (accounts == null) return null;
            List<AccountClass> list = new List<AccountClass>();
            foreach (AccountClass acc in accounts)
            {
                if (!acc.hasChild)
                {
                    if (acc.isRevenue || acc.isRecieve) list.Add(acc);
                }
            }
            if (list.Count == 0) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Builds picker settings for leaf bank accounts. baseCondition is SQL run against the
        /// Account table, and "ID NOT IN(SELECT ParentID FROM Account)" is the database form of the
        /// !hasChild filter used in memory.
        /// </summary>
        public static SearchFormItems GetBankAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(IsBankAccount=1)AND(ID NOT IN(SELECT ParentID FROM Account))";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = ProductSallDefaultBankAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Top-level permanent accounts with type 0 and base 0 and no bank, cost, revenue or
        /// receive flag. This condition differs from the Sandoogh one only by IsPermanent=1, and
        /// the Bedehkaran builder uses exactly this same condition.
        /// </summary>
        public static SearchFormItems GetAsnadDaryaftaniAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=0)AND(ParentID=0)AND(IsBankAccount=0)AND(AccountBase=0)AND(IsPermanent=1)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = AsnadDayaftaniAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Same shape as the Asnad condition but with IsPermanent=0. The Takhfif builder below uses
        /// this identical condition and differs only in SelectedId.
        /// </summary>
        public static SearchFormItems GetSandooghAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=0)AND(ParentID=0)AND(IsBankAccount=0)AND(AccountBase=0)AND(IsPermanent=0)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = SandooghAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        public static SearchFormItems GetTakhfifAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=0)AND(ParentID=0)AND(IsBankAccount=0)AND(AccountBase=0)AND(IsPermanent=0)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = TakhfifAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Revenue leaves, with DaramadShahrieAccountId preselected.
        /// </summary>
        public static SearchFormItems GetDaramadAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(IsRevenue=1)AND(ID NOT IN(SELECT ParentID FROM Account))";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = DaramadShahrieAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Top-level permanent accounts with AccountType=1 and AccountBase=1, leaving out any
        /// account flagged as bank, cost, revenue or receive.
        /// </summary>
        public static SearchFormItems GetBestankaranAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=1)AND(ParentID=0)AND(IsBankAccount=0)AND(AccountBase=1)AND(IsPermanent=1)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = BestankaranAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        public static SearchFormItems GetBedehkaranAccountSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=0)AND(ParentID=0)AND(IsBankAccount=0)AND(AccountBase=0)AND(IsPermanent=1)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = BedehkaranAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Cost leaves restricted to AccountType=1, AccountBase=0 and non-bank accounts.
        /// </summary>
        public static SearchFormItems GetCostSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=1)AND(IsBankAccount=0)AND(AccountBase=0)AND(IsCost=1)AND(ID NOT IN(SELECT ParentID FROM Account))";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = BedehkaranAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// Leaves with AccountType=1 and AccountBase=1 and none of the bank, cost, revenue or
        /// receive flags.
        /// </summary>
        public static SearchFormItems GetInsurancePaymentedSearchSetting()
        {
            SearchFormItems ret = new SearchFormItems();
            ret.CodeField = "Code";
            ret.baseCondition = "(AccountType=1)AND(IsBankAccount=0)AND(AccountBase=1)AND(IsCost=0)AND(IsRevenue=0)AND(IsRecieve=0)AND(ID NOT IN(SELECT ParentID FROM Account))";
            ret.dgvCode = "کد حساب";
            ret.dgvTitle = "نام حساب";
            ret.isCodeNumeric = true;
            ret.lblCode = "کد حساب";
            ret.lblTitle = "نام حساب";
            ret.PKField = "ID";
            ret.SelectedId = BestankaranAccountId;
            ret.table = "Account";
            ret.titleField = "Title";
            ret.titleField2 = "";

            return ret;
        }

        /// <summary>
        /// This method and the next two all delegate to getAccountsByParent. Which level comes back
        /// depends only on the id passed in: 0 gives the top level.
        /// </summary>
        public static AccountClass[] getGeneralAccounts(long orgId)
        {
            return getAccountsByParent(orgId, 0);
        }

        public static AccountClass[] getMiddleAccounts(long orgId, long generalAccountId)
        {
            return getAccountsByParent(orgId, generalAccountId);
        }

        public static AccountClass[] getFormalAccounts(long orgId, long middleAccountId)
        {
            return getAccountsByParent(orgId, middleAccountId);
        }

        /// <summary>
        /// Proposes the next code from cached order. With no parent it takes the last level-1 code
        /// plus one: roots 1100, 1200 and 2950 give 2951, and no roots give 1. With a parent it
        /// takes the last sibling's code plus one: siblings 1101 and 1102 give 1103. With no
        /// siblings k becomes 1, and the parent's code gets "1" appended: parent 1100 gives 11001.
        /// </summary>
        public static long getProperAccountCode(long orgId,AccountClass parent)
        {
            long k = 0;
            if (parent == null)
            {
                AccountClass[] parents = getAccountsByLevel(orgId, MainAccountLevel);
                if (parents != null) k = parents[parents.Length - 1].accountCode;
                return k + 1;
            }
            else
            {
                AccountClass[] siblings = getAccountsByParent(orgId, parent.accountId);
                if (siblings != null) k = siblings[siblings.Length - 1].accountCode;
                k++;
                // k is 1 only when there are no siblings, or when the last sibling's code is 0.
                // Both cases fall through to the appended form.
                if (k > 1) return k;
                else
                {
                    string ss = parent.accountCode.ToString() + "1";
                    return System.Convert.ToInt64(ss);
                }
            }
        }

        public static bool IsUsedAccount(AccountClass account)
        {
            common.DBAccess myDb = common.commonFunction.getDB();
            // Every branch selects docRows, so the result only says whether any document row
            // references this account id.
            if (account.accountLevel.Equals(MainAccountLevel))
            {
                myDb.SetTableName("docRows");
            }
            else if (account.accountLevel.Equals(MiddleAccountLevel))
            {
                myDb.SetTableName("docRows");   
            }
            else
            {
                myDb.SetTableName("docRows");
            }
            myDb.SetCondition("accountId="+account.accountId);
            bool ret = myDb.GetCount() > 0;
            myDb.Clear();
            return ret;
        }

        /// <summary>
        /// Only accountId goes into the condition. orgId takes no part in the count.
        /// </summary>
        public static bool hasSourceAccount(long orgId,long costAccountId)
        {
            common.DBAccess myDb = common.commonFunction.getDB("AccountSource");
            myDb.SetCondition("accountId="+costAccountId);
            bool ret = myDb.GetCount() > 0;
            myDb.Clear();
            return ret;
        }

        /// <summary>
        /// Resets the field list, condition and order first, so settings left from earlier use of
        /// the same DBAccess do not leak into this insert. The caller must already have set
        /// accountId. orgId is written only when positive, and loadAccounts reads a missing orgId
        /// back as 0. Bank details and subsidy scale are not written here, only the IsSubsidy flag.
        /// The cache is left unchanged; add the record with AddToAccountList.
        /// </summary>
        public static AccountClass SaveNewAccount(AccountClass a, DBAccess db)
        {
            db.ResetFieldCount();
            db.RemoveCondition();
            db.RemoveOrderBy();

            db.AddLong("ID", a.accountId);
            db.AddLong("parentId", a.parentId);
            if (a.orgId > 0)
            {
                db.AddLong("orgId", a.orgId);
            }
            db.AddLong("Code", a.accountCode);
            db.AddString("title", a.title);
            db.AddDecimal("maxDebtor", a.maxDebtor);
            db.AddDecimal("maxCreditor", a.maxCreditor);
            db.AddBoolean("IsInBalance", a.isInbalance);
            db.AddBoolean("isBankAccount", a.isBankAccount);
            db.AddBoolean("isActive", a.isActive);
            db.AddInteger("AccountBase", a.accountBase);
            db.AddInteger("AccountType", a.accountType);
            db.AddBoolean("IsCost", a.isCost);
            db.AddBoolean("IsRevenue", a.isRevenue);
            db.AddBoolean("IsRecieve", a.isRecieve);
            db.AddBoolean("IsPermanent", a.isPermanent);
            db.AddBoolean("IsSubsidy", a.isYarane);
            db.AddBoolean("CreateMiddleForMojtama", a.CreateMiddleForMojtama);
            db.AddBoolean("HasMaliat", a.HasMaliat);
            db.AddLong("Properties", 0);
            db.Insert();
            return a;
        }

        public static AccountClass SaveNewAccount(AccountClass a)
        {
            common.DBAccess myDb = common.commonFunction.getDB("account");
            // The id comes from GetProperValue on the ID column and is stored on a before the
            // insert, so the caller's object carries the id it was saved under.
            a.accountId = myDb.GetProperValue("ID");
            AccountClass ret = SaveNewAccount(a, myDb);
            myDb.Clear();
            return ret;
        }

        /// <summary>
        /// Copies the cache into a new array with a appended at the end, whatever its parent or
        /// code. Any reference to the old array keeps the old contents. The parent's hasChild is
        /// set here because the load-time pass does not run again.
        /// </summary>
        public static void AddToAccountList(AccountClass a)
        {
            List<AccountClass> list = new List<AccountClass>();
            if (accounts != null) list.AddRange(accounts);
            list.Add(a);
            accounts = list.ToArray();
            if (a.parentId > 0)
            {
                AccountClass parent = getAccountById(a.orgId, a.parentId);
                if (parent != null) parent.hasChild = true;
            }
        }

        /// <summary>
        /// Changes the cached object first and then the database row. When the id is not in the
        /// cache, null comes back and no database write happens.
        /// </summary>
        public static AccountClass UpdateAccountTitle(long orgId, long accountId,string newTitle)
        {
            AccountClass acc = getAccountById(orgId, accountId);
            if (acc == null) return null;
            acc.title = newTitle;
            common.DBAccess db = common.commonFunction.getDB("account");
            db.SetCondition("ID=" + accountId);
            db.AddString("title", newTitle);
            db.Update();
            db.Clear();
            return acc;
        }

        /// <summary>
        /// Deletes placeholder rows whose accountId is -1, for every organization, before reading
        /// this organization's settings in rowOrder order. Rows whose account is missing from the
        /// cache or has children are dropped. The account lookups load the cache for orgId when it
        /// is empty.
        /// </summary>
        public static void LoadAutoAccounts(long orgId)
        {
            AccountsOfCost = null;
            AccountsOfRevenue = null;
            common.DBAccess db = common.commonFunction.getDB("autoAccountSetting");

            db.SetCondition("accountId=-1");
            db.Delete();

            db.SetCondition("orgId=" + orgId);
            db.SetOrderBy("rowOrder");
            System.Data.DataSet ds = db.GetDataSet();
            db.Clear();
            
            System.Collections.Generic.List<AutoAccountClass> liCost = new List<AutoAccountClass>();
            System.Collections.Generic.List<AutoAccountClass> liRev = new List<AutoAccountClass>();
            AccountsOfCost = null;
            AccountsOfRevenue = null;
            if (!common.commonFunction.isDataSetEmpty(ds))
            {
                AccountClass mainAccount, account;
                AutoAccountClass autoAccount;
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    autoAccount = new AutoAccountClass();
                    autoAccount.accountId = System.Convert.ToInt64(dr["accountId"].ToString());
                    autoAccount.detailRowTitle = dr["detailRowTitle"].ToString();
                    autoAccount.itemCode = dr["itemCode"].ToString();
                    autoAccount.itemTitle = dr["itemTitle"].ToString();
                    autoAccount.isPayment = dr["isPayment"].ToString().Equals("1");
                    account = getAccountById(orgId, autoAccount.accountId);
                    if (account == null) continue;
                    if (account.hasChild) continue;
                    // The "main" parent is only the immediate parent. A top-level account stands
                    // as its own main parent.
                    mainAccount = getParentAccountById(orgId, autoAccount.accountId);
                    if (mainAccount == null)
                    {
                        autoAccount.mainParentId = account.accountId;
                        autoAccount.mainParentTitle = account.title;
                    }
                    else
                    {
                        autoAccount.mainParentId = mainAccount.accountId;
                        autoAccount.mainParentTitle = mainAccount.title;
                    }
                    // isPayment alone decides the list: true goes to the cost list, and anything
                    // else goes to the revenue list.
                    if (autoAccount.isPayment) liCost.Add(autoAccount);
                    else liRev.Add(autoAccount);
                }
            }
            if(liCost.Count>0) AccountsOfCost = liCost.ToArray();
            if (liRev.Count > 0) AccountsOfRevenue = liRev.ToArray();
        }

        /// <summary>
        /// Reloads all accounts for the organization, including inactive ones, and deletes its
        /// existing settings. It then inserts one row per leaf, non-bank account flagged cost,
        /// receive or revenue, numbering rowOrder 1, 2, 3 in cache order.
        /// </summary>
        public static void CreateAutoAccounts(long orgId)
        {
            loadAccounts(orgId);
            if (accounts == null) return;

            common.DBAccess db = common.commonFunction.getDB("autoAccountSetting");
            db.SetCondition("(orgId=" + orgId + ")");
            db.Delete();
            // The connection stays open across the series of inserts, and db.Clear() at the end
            // releases it.
            db.KeepConnection = true;
            int i = 1;
            db.RemoveCondition();
            foreach (AccountClass a in accounts)
            {
                if (a.isBankAccount) continue;
                if (a.hasChild) continue;
                if (!a.isCost && !a.isRecieve && !a.isRevenue) continue;
                db.ResetFieldCount();
                // For example, account code 6101 gives itemCode "item_6101".
                db.AddString("itemCode", "item_"+a.accountCode.ToString());
                db.AddString("itemTitle", a.title);
                db.AddLong("accountId", a.accountId);
                // An account flagged both cost and revenue is treated as cost. It gets the
                // invoice-style title and isPayment true, so LoadAutoAccounts puts it in
                // AccountsOfCost.
                if (a.isCost)
                {
                    db.AddString("detailRowTitle", "فاکتور شماره ");
                }
                else
                {
                    db.AddString("detailRowTitle", "فيش شماره ");
                }
                db.AddInteger("rowOrder", i);
                db.AddLong("orgId", orgId);
                db.AddBoolean("isPayment", a.isCost);
                db.Insert();
                i++;
            }
            db.Clear();
        }

        /// <summary>
        /// Returns a new object with the listed fields copied, so edits to the copy leave the
        /// cached record alone. isCentralAccount is copied even though loadAccounts never sets it.
        /// </summary>
        public static AccountClass DuplicateAccount(AccountClass a)
        {
            AccountClass ret = new AccountClass();
            ret.accountBase = a.accountBase;
            ret.accountCode = a.accountCode;
            ret.accountId = a.accountId;
            ret.accountLevel = a.accountLevel;
            ret.accountType = a.accountType;
            ret.bankAccountBranch = a.bankAccountBranch;
            ret.bankAccountName = a.bankAccountName;
            ret.bankAccountNo = a.bankAccountNo;
            ret.hasChild = a.hasChild;
            ret.isActive = a.isActive;
            ret.isBankAccount = a.isBankAccount;
            ret.isCentralAccount = a.isCentralAccount;
            ret.isCost = a.isCost;
            ret.isInbalance = a.isInbalance;
            ret.isPermanent = a.isPermanent;
            ret.isRecieve = a.isRecieve;
            ret.isRevenue = a.isRevenue;
            ret.isSystemic = a.isSystemic;
            ret.isYarane = a.isYarane;
            ret.maxCreditor = a.maxCreditor;
            ret.maxDebtor = a.maxDebtor;
            ret.orgId = a.orgId;
            ret.parentId = a.parentId;
            ret.title = a.title;
            ret.yaranePercent = a.yaranePercent;
            ret.yaraneScaleId = a.yaraneScaleId;
            ret.CreateMiddleForMojtama = a.CreateMiddleForMojtama;
            ret.HasMaliat = a.HasMaliat;
            return ret;
        }
    }
}
