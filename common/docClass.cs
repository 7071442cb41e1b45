namespace common
{
    /// <summary>
    /// يک سند حسابداري (جدول docs) با رديفهاي آن؛ DocManager آن را مي خواند و ذخيره مي کند
    /// </summary>
    public class docClass
    {
        public long docId = -1;
        public int docNo;
        public long orgId;
        public int fiscalYearId;
        public long issueDate;
        public string title = "";
        public decimal debtorSum;
        public decimal creditorSum;
        public docRowClass[] docRows = new docRowClass[0];
    }

    /// <summary>
    /// يک رديف سند (جدول docRows) و سهم منابع آن (جدول DocRowSources)
    /// </summary>
    public class docRowClass
    {
        public long docRowId = -1;
        public long accountId;
        public decimal debtor;
        public decimal creditor;
        public int rowOrder;
        public bool isCheque;
        public docRowAccountSourceClass[] docRowAccountSources;
    }
}
