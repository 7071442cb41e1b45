namespace common
{
    /// <summary>
    /// A product type with its scale and the account, id and code, it posts to.
    /// </summary>
    public class ProductTypeClass
    {
        public long ProductTypeId;
        public string title;
        public string itemCode;
        public long scaleId;
        public long accountId;
        public long accountCode;

    }
}
