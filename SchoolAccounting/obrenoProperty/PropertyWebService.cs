/*
 * Synchronous SOAP client for the property web service. Its single operation sends the
 * organisation id and password and returns element zero of the response, cast to string.
 */
namespace SchoolAccounting.obrenoProperty
{
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// پراکسي وب سرويس اموال اداره (PropertyWebService.asmx)؛ نشاني از تنظيمات برنامه خوانده مي شود
    /// </summary>
    [WebServiceBinding(Name = "PropertyWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class PropertyWebService : SoapHttpClientProtocol
    {
        public PropertyWebService()
        {
            // Read at construction; later changes to the setting do not reach existing instances.
            this.Url = Properties.Settings.Default.SchoolAccounting_obrenoProperty_PropertyWebService;
        }

        [SoapDocumentMethod("http://tempuri.org/GetSchoolPropertiesUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string GetSchoolPropertiesUrl(long orgId, string password)
        {
            return (string)this.Invoke("GetSchoolPropertiesUrl", new object[] { orgId, password })[0];
        }
    }
}
