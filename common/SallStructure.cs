/*
 * SallClass holds a Sall header with three arrays of SallRowClass, SallRecieveClass and
 * SallRecieveDoneClass entries. Each child carries its own sallId, and nothing here keeps those
 * ids matching the header.
 */
namespace common
{
    public class SallRowClass
    {
        public long SallId;
        public long productId;
        public double amount;
        public decimal price;
        /// <summary>
        /// Holds the product object beside productId, and nothing ties the two together, so either
        /// may be set alone.
        /// </summary>
        public ProductClass product;
    }
    public class SallRecieveClass
    {
        public long SallRecieveID;
        public long sallId;
        public RecieveType recieveType;
        public decimal amount;
        public string FishNo;
        public long RecieveDate;
        public long docId;
        public int docNo;
        public bool isFinalize;
        public bool isRecieved;
    }
    public class SallRecieveDoneClass
    {
        public long SallRecieveDoneID;
        public long sallId;
        public decimal amount;
        public string FishNo;
        public long RecieveDate;
        public long docId;
        public int docNo;
    }
    public class SallClass
    {
        public long sallId;
        public long sallNo;
        public long sallDate;
        public long ClientID;
        public bool IsFinalized;
        public long docId;
        public int docNo;
        /// <summary>
        /// These arrays are null until assigned.
        /// </summary>
        public SallRowClass[] sallRows;
        public SallRecieveClass[] sallRecieves;
        public SallRecieveDoneClass[] sallRecievesDone;

    }
}
