using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace OBLARIA.com.bradavikphotocollagemaker.webservices
{
    /// <summary>
    /// Client proxy of the maker's web service (the class a web reference generates). Each call is a SOAP
    /// request to the URL in the application settings; the service answers "OK" on success.
    /// </summary>
    [WebServiceBinding(Name = "ServicesSoap", Namespace = "http://tempuri.org/")]
    public class Services : SoapHttpClientProtocol
    {
        public Services()
        {
            Url = global::OBLARIA.Properties.Settings.Default.OBLARIA_com_bradavikphotocollagemaker_webservices_Services;
        }

        [SoapDocumentMethod("http://tempuri.org/EmailCollage")]
        public string EmailCollage(string serial, [XmlElement(DataType = "base64Binary")] byte[] data, string fileName, string email, string name, string message)
        {
            return (string)Invoke("EmailCollage", new object[] { serial, data, fileName, email, name, message })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ReportError")]
        public string ReportError(string serial, string os, string version, string message, string stackTrace)
        {
            return (string)Invoke("ReportError", new object[] { serial, os, version, message, stackTrace })[0];
        }
    }
}
