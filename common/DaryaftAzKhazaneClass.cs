/*
 * Holds a dated amount with a FishNo, linked to a document by id and number.
 */
namespace common
{
    public class DaryaftAzKhazaneClass
    {
        public long ID;
        public long IssueDate;
        public string FishNo;
        public long docId;
        public int docNo;
        public decimal amount;
    }
}
