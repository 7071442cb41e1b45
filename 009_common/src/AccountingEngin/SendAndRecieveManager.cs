using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Web.Services.Protocols;
using SchoolAccounting.Properties;

namespace AccountingEngin
{
    /// <summary>
    /// ارسال و دريافت اطلاعات از وب سرويسهاي اداره؛ خطاي آخرين فراخواني در errorTitle مي ماند
    /// </summary>
    public class SendAndRecieveManager
    {
        public string errorTitle = "";

        /// <summary>
        /// تنظيمات پراکسي برنامه را به پراکسي وب سرويس مي دهد
        /// </summary>
        private T CreateService<T>(T service) where T : HttpWebClientProtocol
        {
            if (Settings.Default.UseProxyServer)
            {
                WebProxy proxy = new WebProxy(Settings.Default.ProxyServer, Settings.Default.ProxyPort);
                if (!Settings.Default.ProxyUser.Equals(""))
                    proxy.Credentials = new NetworkCredential(Settings.Default.ProxyUser, Settings.Default.ProxyPassword);
                service.Proxy = proxy;
            }
            return service;
        }

        /// <summary>
        /// اسناد دريافت شده (جدول docs فايل اسناد) را در پايگاه اداره تحويل شده ثبت مي کند
        /// </summary>
        public void SetDocsAsDeliverd(DataTable docs)
        {
            errorTitle = "";
            if (docs == null || docs.Rows.Count == 0)
                return;
            List<int> docNos = new List<int>();
            foreach (DataRow dr in docs.Rows)
                docNos.Add(Convert.ToInt32(dr["DocNo"].ToString()));
            try
            {
                CreateService(new SchoolAccounting.obreno.AccountingWebService()).SetDocsAsDeliverd(
                    Convert.ToInt64(docs.Rows[0]["OrgID"].ToString()), Convert.ToInt32(docs.Rows[0]["FiscalYearID"].ToString()), docNos.ToArray());
            }
            catch (Exception ex)
            {
                errorTitle = "خطا در ارتباط با پايگاه اينترنتي\n" + ex.Message;
            }
        }
    }
}
