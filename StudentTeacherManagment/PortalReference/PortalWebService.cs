/*
 * Client proxy that sends school data files to a SOAP portal service through
 * SoapHttpClientProtocol.Invoke. The constructor takes the endpoint from the program settings.
 * Each of the three upload methods sends the same four values: user name, integer password, school
 * id and the file bytes. Each returns the first element of the Invoke result as a string.
 */
namespace StudentTeacherManagment.PortalReference
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// پراکسي وب سرويس پرتال اولياء و کارکنان (PortalWebService.asmx)؛ نشاني از تنظيمات برنامه خوانده مي شود.
    /// هر متد يک فايل XML را براي آموزشگاه مي فرستد و پاسخ سرويس ("Ok"، "Invalid User"، ...) را برمي گرداند
    /// </summary>
    [WebServiceBinding(Name = "PortalWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class PortalWebService : SoapHttpClientProtocol
    {
        public PortalWebService()
        {
            // Every call made on this instance goes to this Url unless it is changed after
            // construction.
            this.Url = global::SchoolAccounting.Properties.Settings.Default.StudentTeacherManagment_PortalReference_PortalWebService;
        }

        [SoapDocumentMethod("http://tempuri.org/UploadStudentsBill", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string UploadStudentsBill(string Username, int HashedPassword, long SchoolId, [XmlElement(DataType = "base64Binary")] byte[] xmlFile)
        {
            // Invoke gets the operation name and the arguments in parameter order. The XmlElement
            // attribute sends the byte array as base64, and element 0 of the returned array is the
            // service reply.
            return (string)this.Invoke("UploadStudentsBill", new object[] { Username, HashedPassword, SchoolId, xmlFile })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UploadStudentsCheques", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string UploadStudentsCheques(string Username, int HashedPassword, long SchoolId, [XmlElement(DataType = "base64Binary")] byte[] xmlFile)
        {
            return (string)this.Invoke("UploadStudentsCheques", new object[] { Username, HashedPassword, SchoolId, xmlFile })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UploadEmployeesBill", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string UploadEmployeesBill(string Username, int HashedPassword, long SchoolId, [XmlElement(DataType = "base64Binary")] byte[] xmlFile)
        {
            return (string)this.Invoke("UploadEmployeesBill", new object[] { Username, HashedPassword, SchoolId, xmlFile })[0];
        }
    }
}
