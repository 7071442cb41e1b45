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
            this.Url = Properties.Settings.Default.SchoolAccounting_obreno_AccountingWebService;
        }

        [SoapDocumentMethod("http://tempuri.org/SetDocsAsDeliverd", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void SetDocsAsDeliverd(long orgId, int fiscalYearId, int[] docNos)
        {
            this.Invoke("SetDocsAsDeliverd", new object[] { orgId, fiscalYearId, docNos });
        }
    }
}
