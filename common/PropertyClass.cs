namespace common
{
    /// <summary>
    /// يک قلم اموال آموزشگاه (جدول Propertys) با عنوان نوع و واحد آن
    /// </summary>
    public class PropertyClass
    {
        public long ID;
        public long PropertyTypeId;
        public string PropertyTypeTitle = "";
        public string ScaleTitle = "";
        public long LabelNumber;
        public TakingTypes TakingTypeId;
        public long TakingDate;
        public decimal BuyPrice;
        public bool IsMasrafi;
        public long AnalyzePrice;
        public float Amount;
        public string OtherDescribtion = "";
        public string Comment = "";
        public PropertyStates StateId;
        public long SchoolId;
        public long PersonId;
        public long SallPrice;
        public string field1 = "", field2 = "", field3 = "", field4 = "", field5 = "", field6 = "", field7 = "", field8 = "";
        public string field1_2 = "", field5_2 = "";
    }

    /// <summary>
    /// نحوه تحصيل اموال؛ مقدار همان کد ستون Propertys.TakingTypeId است
    /// </summary>
    public enum TakingTypes
    {
    }
}
