namespace common
{
    /// <summary>
    /// کارگاه توليدي يک آموزشگاه (جداول پايه)
    /// </summary>
    public class WorkShopeClass
    {
        public long WorkShopeId;
        public long orgId;
        public string title;
        public string itemCode;
    }
}
