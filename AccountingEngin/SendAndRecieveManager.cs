using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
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

        /// <summary>
        /// يک فراخواني وب سرويس؛ خطاي ارتباط يا پاسخ خطاي پايگاه در errorTitle مي ماند و مقدار پيش فرض برمي گردد
        /// </summary>
        private T Call<T>(Func<T> call)
        {
            errorTitle = "";
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                errorTitle = "خطا در ارتباط با پايگاه اينترنتي\n" + ex.Message;
                return default(T);
            }
        }

        /// <summary>
        /// نشاني فايل جداول پايه (SchoolAccountingBasicTables.zip) در پايگاه اينترنتي؛ در صورت خطا null
        /// </summary>
        public string GetBasicTableFileName(string orgCode, string password)
        {
            return Call(() => CreateService(new SchoolAccounting.obreno.AccountingWebService()).GetSettingUrl(Convert.ToInt64(orgCode), password));
        }

        /// <summary>
        /// نشاني فايل مجوز آموزشگاه (کد آموزشگاه.crt) در پايگاه اينترنتي؛ در صورت خطا null
        /// </summary>
        public string GeOrgCertificateFileName(string orgCode, string password)
        {
            return Call(() => CreateService(new SchoolAccounting.obreno.AccountingWebService()).GetOrgCertificateUrl(Convert.ToInt64(orgCode), password));
        }

        /// <summary>
        /// کد امنيتي مجوز آموزشگاه که پايگاه اداره براي مشخصات مجوز مي دهد؛ در صورت خطا علت در errorTitle مي ماند
        /// و کدي تازه و تصادفي برمي گردد که با هيچ مجوزي يکي نيست (هرگز null نيست)
        /// </summary>
        public string GetSchoolCertificateFromServer(string recipe, string orgCode, string password)
        {
            string code = Call(() => CreateService(new SchoolAccounting.obreno.AccountingWebService()).GetSchoolCertificate(recipe, Convert.ToInt64(orgCode), password));
            if (!string.IsNullOrEmpty(code))
                return code;
            if (errorTitle.Equals(""))
                errorTitle = "پايگاه اينترنتي کد مجوز را برنگرداند";
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// نشاني فايلهاي اسناد آموزشگاه در سال مالي (SchAccDocs-کد آموزشگاه-*.zip)؛ null با errorTitle خالي يعني
        /// فايلي در پايگاه نيست و با errorTitle پر يعني خطا
        /// </summary>
        public string[] GetDocsFilesName(string orgCode, string password, int fiscalYearId)
        {
            string[] urls = Call(() => CreateService(new SchoolAccounting.obreno.AccountingWebService()).GetDocsUrls(Convert.ToInt64(orgCode), password, fiscalYearId));
            return (urls == null || urls.Length == 0) ? null : urls;
        }

        /// <summary>
        /// نشاني فايل اموال آموزشگاه در پايگاه اينترنتي؛ null با errorTitle خالي يعني فايلي براي دريافت نيست
        /// </summary>
        public string GetPropertiesFileName(string orgCode, string password)
        {
            string url = Call(() => CreateService(new SchoolAccounting.obrenoProperty.PropertyWebService()).GetSchoolPropertiesUrl(Convert.ToInt64(orgCode), password));
            return (url == null || url.Equals("")) ? null : url;
        }

        /// <summary>
        /// دريافت فايل با نام داده شده در شاخه download برنامه؛ مسير فايل و در صورت خطا null
        /// </summary>
        public string DownloadFile(string url, string localName)
        {
            return Download(url, localName, null);
        }

        /// <summary>
        /// دريافت فايل با نمايش پيشرفت در progressBar؛ نام فايل از نشاني گرفته مي شود
        /// </summary>
        public string DownloadFile(string url, ProgressBar progressBar)
        {
            if (url == null)
                return null;
            return Download(url, url.Substring(url.LastIndexOf("/") + 1), progressBar);
        }

        private string Download(string url, string localName, ProgressBar progressBar)
        {
            string dir = common.commonFunction.getInstallPath() + "\\download";
            Directory.CreateDirectory(dir);
            string fileName = dir + "\\" + localName;
            InternetManager.DownLoader loader = new InternetManager.DownLoader();
            loader.ProgressBar1 = progressBar;
            loader.StartDownload(url, fileName);
            while (!loader.IsFinished)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            if (loader.HasError)
            {
                errorTitle = loader.errorText;
                return null;
            }
            return fileName;
        }
    }
}
