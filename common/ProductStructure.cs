/*
 * Declares a product record, with its type, scale, workshop and document links, and a small scale
 * record.
 */
namespace common
{
    public class ProductClass
    {
        public long productId;
        public long ProductTypeId;
        public string ProductTypeTitle;
        public string itemCode;
        /// <summary>
        /// Quantities are double while price is decimal, so they round differently.
        /// </summary>
        public double amount;
        public decimal price;
        public long scaleId;
        public string scaleTitle;
        public long WorkShopeId;
        public string WorkShopeTitle;
        public long BuildDate;
        public long docId;
        public int docNo;
        public double outputAmount;
    }
    public class ScaleClass
    {
        public long scaleId;
        public string title;
        public string itemCode;
    }
}
