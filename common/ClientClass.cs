/*
 * Holds a client's id, title and code, with a phone and an address.
 */
namespace common
{
    public class ClientClass
    {
        public long ClientId;
        public string title;
        public string itemCode;
        public string phone;
        public string address;

    }
}
