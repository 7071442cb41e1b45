/*
 * Loads sales from the database as SallClass objects, each with its item rows, pending receipts
 * and completed receipts, and also loads treasury deposit and withdrawal records. getSalles
 * fetches four DataSets up front through one DBAccess object, then for each sale calls the three
 * private extractors. Each extractor takes the rows matching that sale's id from a shared DataSet
 * and removes them, so later sales scan fewer rows. The single-record getters call a list method
 * with an ID condition and return its first element or null. The list methods return null rather
 * than an empty array when nothing is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace SchoolAccounting
{
    public class SallManager
    {
        public string errorTitle = "";
        public SallManager()
        {
        }       

        /// <summary>
        /// Scans the first table for rows whose sallId text equals sallId.ToString() and builds one
        /// SallRowClass per match, resolving its product through BasicTables. Matched rows are then
        /// removed from ds, so the DataSet passed in is changed. Returns null for an empty DataSet
        /// or when no row matches.
        /// </summary>
        private common.SallRowClass[] GetSallRows(DataSet ds, long sallId)
        {
            if (common.commonFunction.isDataSetEmpty(ds))
                return null;
            List<common.SallRowClass> sallRows = new List<common.SallRowClass>();
            common.SallRowClass row;
            // Matched row indexes are collected here and removed after the loop, because removing
            // rows from the collection inside the foreach would break its enumeration.
            List<int> del = new List<int>();
            int idx = -1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                idx++;
                if (!dr["sallId"].ToString().Equals(sallId.ToString()))
                    continue;
                row = new common.SallRowClass();
                row.amount = Convert.ToDouble(dr["amount"].ToString());
                row.price = Convert.ToDecimal(dr["price"].ToString());
                row.productId = Convert.ToInt64(dr["productId"].ToString());
                row.SallId = sallId;
                // The position returned by BasicTables.findProduct is used directly as an index
                // into BasicTables.products.
                row.product = BasicTables.products[BasicTables.findProduct(row.productId)];
                sallRows.Add(row);
                del.Add(idx);
            }
            if (del.Count > 0)
            {
                // Removal runs from the highest index down so earlier indexes stay valid: with del
                // = [1, 3], row 3 goes first, then row 1, whereas removing 1 first would shift the
                // old row 3 to index 2.
                for (int i = del.Count - 1; i >= 0; i--)
                {
                    ds.Tables[0].Rows.RemoveAt(del[i]);
                }
            }
            if (sallRows.Count > 0)
                return sallRows.ToArray();
            return null;
        }
        /// <summary>
        /// Same match-and-consume pattern as GetSallRows, but for receipts of the sale. Returns
        /// null on an empty DataSet or no match.
        /// </summary>
        private common.SallRecieveClass[] GetSallRecieves(DataSet ds,long sallId)
        {
            if (common.commonFunction.isDataSetEmpty(ds))
                return null;
            List<common.SallRecieveClass> sallRecieves = new List<common.SallRecieveClass>();
            common.SallRecieveClass row;
            List<int> del = new List<int>();
            int idx = -1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                idx++;
                if (!dr["sallId"].ToString().Equals(sallId.ToString()))
                    continue;
                row = new common.SallRecieveClass();
                row.amount = Convert.ToDecimal(dr["amount"].ToString());
                row.docId = Convert.ToInt64(dr["docId"].ToString());
                row.docNo = Convert.ToInt32(dr["docNo"].ToString());
                row.FishNo = dr["FishNo"].ToString();
                // Only the text "1" counts as true; "0", an empty value or any other text gives
                // false.
                row.isFinalize = dr["isFinalize"].ToString().Equals("1");
                row.isRecieved = dr["isRecieved"].ToString().Equals("1");
                row.RecieveDate = Convert.ToInt64(dr["RecieveDate"].ToString());
                // RecieveType code 1 maps to Naghd, 2 to Cheque and 3 to Rent; any other code
                // leaves recieveType at its default value.
                if (Convert.ToInt32(dr["RecieveType"].ToString()) == 2)
                    row.recieveType = common.RecieveType.Cheque;
                else if (Convert.ToInt32(dr["RecieveType"].ToString()) == 1)
                    row.recieveType = common.RecieveType.Naghd;
                else if (Convert.ToInt32(dr["RecieveType"].ToString()) == 3)
                    row.recieveType = common.RecieveType.Rent;
                row.SallRecieveID = Convert.ToInt64(dr["ID"].ToString());
                row.sallId = sallId;
                sallRecieves.Add(row);
                del.Add(idx);
            }
            if (del.Count > 0)
            {
                for (int i = del.Count - 1; i >= 0; i--)
                {
                    ds.Tables[0].Rows.RemoveAt(del[i]);
                }
            }
            if (sallRecieves.Count > 0)
                return sallRecieves.ToArray();
            return null;
        }
        /// <summary>
        /// Same match-and-consume pattern for completed receipts, with no flags or receipt type.
        /// Returns null on an empty DataSet or no match.
        /// </summary>
        private common.SallRecieveDoneClass[] GetSallRecievesDone(DataSet ds,long sallId)
        {
            if (common.commonFunction.isDataSetEmpty(ds))
                return null;
            List<common.SallRecieveDoneClass> sallRecieves = new List<common.SallRecieveDoneClass>();
            common.SallRecieveDoneClass row;
            List<int> del = new List<int>();
            int idx = -1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                idx++;
                if (!dr["sallId"].ToString().Equals(sallId.ToString()))
                    continue;
                row = new common.SallRecieveDoneClass();
                row.amount = Convert.ToDecimal(dr["amount"].ToString());
                row.docId = Convert.ToInt64(dr["docId"].ToString());
                row.docNo = Convert.ToInt32(dr["docNo"].ToString());
                row.FishNo = dr["FishNo"].ToString();
                row.RecieveDate = Convert.ToInt64(dr["RecieveDate"].ToString());
                row.SallRecieveDoneID = Convert.ToInt64(dr["ID"].ToString());
                row.sallId = sallId;
                sallRecieves.Add(row);
                del.Add(idx);
            }
            if (del.Count > 0)
            {
                for (int i = del.Count - 1; i >= 0; i--)
                {
                    ds.Tables[0].Rows.RemoveAt(del[i]);
                }
            }
            if (sallRecieves.Count > 0)
                return sallRecieves.ToArray();
            return null;
        }
        /// <summary>
        /// cond is a raw SQL WHERE fragment on Salles and is placed into the query text as given.
        /// An empty string loads all sales. Returns null when no sale is found.
        /// </summary>
        public common.SallClass[] getSalles(string cond)
        {
            common.DBAccess da = common.commonFunction.getDB("SalleRows");
            string tmp = "";
            // With a non-empty cond, sale rows are limited by a subquery to sales that meet the
            // same condition; with an empty cond, tmp stays empty and no limit is built.
            if (!cond.Equals(""))
            {
                tmp = "(sallId IN(SELECT ID FROM Salles WHERE " + cond + "))";
            }
            // Sale rows are ordered by sallId.
            da.SetOrderBy("sallId");
            da.SetCondition(tmp);
            DataSet salleRow = da.GetDataSet();
            // Receipts are joined to Docs to pick up DocNo, which the extractors read as docNo.
            string sql = "SELECT     SalleRecieves.*, Docs.DocNo  FROM         Docs INNER JOIN  SalleRecieves ON Docs.docID = SalleRecieves.docId ";
            da.SelectSql = sql;
            DataSet salleRecieve = da.GetDataSet();
            sql = "SELECT     SalleRecievesDone.*, Docs.DocNo  FROM         Docs INNER JOIN  SalleRecievesDone ON Docs.docID = SalleRecievesDone.docId ";
            da.SelectSql = sql;
            DataSet salleRecieveDone = da.GetDataSet();
            sql = "SELECT     Salles.*, Docs.DocNo  FROM         Docs INNER JOIN  Salles ON Docs.docID = Salles.docId ";
            da.SelectSql = sql;
            // Condition and ordering are set again before the main query, so the sales list uses
            // cond and comes back sorted by sallDate.
            da.SetCondition(cond);
            da.SetOrderBy("sallDate");
            DataSet ds = da.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                da.Clear();
                return null;
            }
            // The result array is sized to the row count, and ind fills it in query order.
            common.SallClass[] salles = new common.SallClass[ds.Tables[0].Rows.Count];
            int ind = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                salles[ind] = new common.SallClass();
                salles[ind].ClientID = Convert.ToInt64(dr["ClientID"].ToString());
                salles[ind].docId = Convert.ToInt64(dr["docId"].ToString());
                salles[ind].docNo = Convert.ToInt32(dr["docNo"].ToString());
                salles[ind].IsFinalized = dr["IsFinalized"].ToString().Equals("1");
                salles[ind].sallDate = Convert.ToInt64(dr["sallDate"].ToString());
                salles[ind].sallId = Convert.ToInt64(dr["ID"].ToString());
                salles[ind].sallNo = Convert.ToInt64(dr["sallNo"].ToString());
                // The three extractors consume rows from the shared DataSets built above, so each
                // sale's call leaves fewer rows for the sales after it.
                salles[ind].sallRecieves = GetSallRecieves(salleRecieve, salles[ind].sallId);
                salles[ind].sallRecievesDone = GetSallRecievesDone(salleRecieveDone, salles[ind].sallId);
                salles[ind].sallRows = GetSallRows(salleRow, salles[ind].sallId);
                ind++;

            }
            da.Clear();
            return salles;
        }
        /// <summary>
        /// Builds a table-qualified condition, e.g. sallId 5 gives "Salles.ID=5", and returns the
        /// first sale found or null.
        /// </summary>
        public common.SallClass getSall(long sallId)
        {
            string cond = "Salles.ID=" + sallId;
            common.SallClass[] _res = getSalles(cond);
            if (_res == null)
                return null;
            return _res[0];
            
        }
        #region Brocasting _ Vari & DaryaftAzKhazane
        /// <summary>
        /// Loads deposit records joined to Docs, sorted by IssueDate. amount is not read from
        /// VarizBeKhazane but taken from Docs.DebtorSum through the alias. Returns null when no row
        /// is found.
        /// </summary>
        public common.VarizBeKhazaneClass[] getVarizBeKhazanes(string cond)
        {
            string sql = " SELECT     VarizBeKhazane.*, Docs.DocNo, Docs.DebtorSum AS amount  FROM         Docs INNER JOIN  VarizBeKhazane ON Docs.docID = VarizBeKhazane.docId ";
            common.DBAccess da = common.commonFunction.getDB("VarizBeKhazane");
            da.SelectSql = sql;
            da.SetCondition(cond);
            da.SetOrderBy("VarizBeKhazane.IssueDate");
            DataSet ds  = da.GetDataSet();
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                da.Clear();
                return null;
            }
            // One array slot is filled per row in query order; chequeId must parse as a number for
            // every row.
            common.VarizBeKhazaneClass[] vari = new common.VarizBeKhazaneClass[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vari[i] = new common.VarizBeKhazaneClass();
                vari[i].ID = Convert.ToInt64(dr["ID"].ToString());
                vari[i].IssueDate = Convert.ToInt64(dr["IssueDate"].ToString());
                vari[i].FishNo = dr["FishNo"].ToString();
                vari[i].chequeId = Convert.ToInt64(dr["chequeId"].ToString());
                vari[i].docId = Convert.ToInt64(dr["docId"].ToString());
                vari[i].docNo = Convert.ToInt32(dr["docNo"].ToString());
                vari[i].amount = Convert.ToDecimal(dr["amount"].ToString());
                i++;
            }
            da.Clear();
            return vari;
        }

        /// <summary>
        /// For ID 7 the condition is "ID=7". Returns the first record found or null.
        /// </summary>
        public common.VarizBeKhazaneClass getVarizBeKhazane(long ID)
        {
            string cond = "ID=" + ID;
            common.VarizBeKhazaneClass[] _res = getVarizBeKhazanes(cond);
            if (_res == null)
                return null;
            return _res[0];
        }

        /// <summary>
        /// Loads withdrawal records joined to Docs, sorted by IssueDate. Unlike the deposit query,
        /// amount comes from the DaryaftAzKhazane table's own column. Returns null when no row is
        /// found.
        /// </summary>
        public common.DaryaftAzKhazaneClass[] getDaryaftAzKhazanes(string cond)
        {
            string sql = " SELECT     DaryaftAzKhazane.*, Docs.DocNo  FROM         Docs INNER JOIN  DaryaftAzKhazane ON Docs.docID = DaryaftAzKhazane.docId ";
            common.DBAccess da = common.commonFunction.getDB("DaryaftAzKhazane");
            da.SelectSql = sql;
            da.SetCondition(cond);
            da.SetOrderBy("DaryaftAzKhazane.IssueDate");
            DataSet ds = da.GetDataSet();
            // Clear is called right after the fetch, so the empty-result branch needs no separate
            // call.
            da.Clear();
            if (common.commonFunction.isDataSetEmpty(ds))
            {
                
                return null;
            }
            common.DaryaftAzKhazaneClass[] vari = new common.DaryaftAzKhazaneClass[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vari[i] = new common.DaryaftAzKhazaneClass();
                vari[i].ID = Convert.ToInt64(dr["ID"].ToString());
                vari[i].IssueDate = Convert.ToInt64(dr["IssueDate"].ToString());
                vari[i].FishNo = dr["FishNo"].ToString();
                vari[i].docId = Convert.ToInt64(dr["docId"].ToString());
                vari[i].docNo = Convert.ToInt32(dr["docNo"].ToString());
                vari[i].amount = Convert.ToDecimal(dr["amount"].ToString());
                i++;
            }
            return vari;
        }

        /// <summary>
        /// For ID 7 the condition is "ID=7". Returns the first withdrawal found or null.
        /// </summary>
        public common.DaryaftAzKhazaneClass getDaryaftAzKhazane(long ID)
        {
            string cond = "ID=" + ID;
            common.DaryaftAzKhazaneClass[] _res = getDaryaftAzKhazanes(cond);
            if (_res == null)
                return null;
            return _res[0];
        }
        #endregion
    }
}
