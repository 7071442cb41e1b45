namespace common
{
    /// <summary>
    /// يک مجموعه امضاء کنندگان آموزشگاه (جدول Signer) از تاريخ شروع آن؛ نام و سمت خالي يعني امضاء کننده اي در آن محل نيست
    /// </summary>
    public class SignerClass
    {
        public long ID;
        public long orgId;
        public long StartDate;
        public string Name1 = "", Post1 = "";
        public string Name2 = "", Post2 = "";
        public string Name3 = "", Post3 = "";
        public string Name4 = "", Post4 = "";
        public string Name5 = "", Post5 = "";
    }
}
