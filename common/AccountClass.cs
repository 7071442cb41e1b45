/*
 * Holds one account record as public fields: its identity, its place in a parent and child tree,
 * bank details, flags and numeric limits, with no behaviour of its own.
 */
namespace common
{
    public class AccountClass
    {
        public long accountId;

        /// <summary>
        /// parentId links to the parent account, but nothing here keeps it consistent with hasChild
        /// or accountLevel.
        /// </summary>
        public long parentId;
        public long orgId;
        public long accountCode;
        public string title;

        public string bankAccountNo;
        public string bankAccountName;
        public string bankAccountBranch;
        public long Properties;
        public bool isInbalance;
        public bool isActive;
        public bool hasChild;
        public bool isBankAccount;

        public bool isCost;
        public bool isRevenue;

        public int accountBase;
        public int accountType;
        public int accountLevel;
        public bool isSystemic;
        public bool isPermanent;
        public bool IsSubsidy;
        public bool isRecieve;
        public bool CreateMiddleForMojtama;
        public bool HasMaliat;
        public bool isYarane;
        public long yaraneScaleId;
        /// <summary>
        /// This is a double, unlike the decimal limits below.
        /// </summary>
        public double yaranePercent;
        public bool isCentralAccount;

        public decimal maxDebtor;
        public decimal maxCreditor;


    }
}
