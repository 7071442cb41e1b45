/*
 * Synchronous SOAP client for the accounting web service. The constructor points Url at an
 * application setting. Each method packs its arguments, in parameter order, into an object array
 * and sends it through the inherited Invoke, then casts element zero of the returned array to the
 * declared result type. The methods share no state beyond the connection settings held by the base
 * SoapHttpClientProtocol.
 */
namespace SchoolAccounting.obreno
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// پراکسي وب سرويس حسابداري اداره (AccountingWebService.asmx)؛ نشاني از تنظيمات برنامه خوانده مي شود
    /// </summary>
    [WebServiceBinding(Name = "AccountingWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class AccountingWebService : SoapHttpClientProtocol
    {
        public AccountingWebService()
        {
            // The address is read once, at construction, so a changed setting only affects proxies
            // created afterwards; assigning Url later redirects just that instance.
            this.Url = Properties.Settings.Default.SchoolAccounting_obreno_AccountingWebService;
        }

        [SoapDocumentMethod("http://tempuri.org/SetDocsAsDeliverd", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void SetDocsAsDeliverd(long orgId, int fiscalYearId, int[] docNos)
        {
            // Invoke's result is discarded, so the only sign of failure is an exception, such as a
            // SoapException for a server fault.
            this.Invoke("SetDocsAsDeliverd", new object[] { orgId, fiscalYearId, docNos });
        }

        [SoapDocumentMethod("http://tempuri.org/GetSettingUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string GetSettingUrl(long orgId, string password)
        {
            // Element zero of Invoke's array holds the return value; a null response value passes
            // through as null.
            return (string)this.Invoke("GetSettingUrl", new object[] { orgId, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetOrgCertificateUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string GetOrgCertificateUrl(long orgId, string password)
        {
            return (string)this.Invoke("GetOrgCertificateUrl", new object[] { orgId, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSchoolCertificate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string GetSchoolCertificate(string recipe, long orgId, string password)
        {
            return (string)this.Invoke("GetSchoolCertificate", new object[] { recipe, orgId, password })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDocsUrls", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string[] GetDocsUrls(long orgId, string password, int fiscalYearId)
        {
            // The array is cast as a whole, so the response must deserialise to string[] or the
            // cast throws.
            return (string[])this.Invoke("GetDocsUrls", new object[] { orgId, password, fiscalYearId })[0];
        }
    }
}
