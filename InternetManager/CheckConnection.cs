/*
 * Reports whether the machine can reach the internet. It first asks the WinINet connected-state
 * API and, only if that says no, requests a web page and treats any response as connected. A
 * static switch lets callers skip both probes and always get true.
 */
using System.Net;
using System.Runtime.InteropServices;

namespace InternetManager
{
    public class CheckConnection
    {
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// When set to false, IsConnectedToInternet returns true without probing anything.
        /// </summary>
        public static bool CheckInternetConnection = true;

        public static bool IsConnectedToInternet()
        {
            if (!CheckInternetConnection)
                return true;
            if (CheckConnection1())
            {
                return true;
            }
            if (CheckConnection2())
            {
                return true;
            }
            return false;
        }

        static bool CheckConnection1()
        {
            int desc;
            // The connection-description flags are ignored and only the returned boolean is used.
            return InternetGetConnectedState(out  desc, 0);
        }
        static bool CheckConnection2()
        {
            System.Uri Url = new System.Uri("http://www.microsoft.com");
            System.Net.WebRequest WebReq;
            System.Net.WebResponse Resp;
            WebReq = System.Net.WebRequest.Create(Url);

            // Any exception, such as a name-resolution failure or an HTTP error status, is caught
            // and reported as not connected.
            try
            {
                Resp = WebReq.GetResponse();
                Resp.Close();
                WebReq = null;
                return true;
            }
            catch
            {
                WebReq = null;
                return false;
            }
        }

    }
}
