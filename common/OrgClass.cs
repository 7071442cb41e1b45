/*
 * Holds an org's descriptive and contact fields. Every field has an initializer, so strings start
 * empty rather than null and numbers start at zero.
 */
namespace common
{
    public class OrgClass
    {
        public long ID = 0;
        public string RegionName = "";
        public string Name = "";
        public string Gender = "";
        public string LevelName = "";
        public string SchoolTypeName = "";
        public string Password = "";
        public string Manager = "";
        public long SecurityCode = 0;
        public int IsMojtama = 0;
        public long ManagerId = 0;
        public string ManagerMobile = "";
        public string AccountantMobile = "";
    }
}
