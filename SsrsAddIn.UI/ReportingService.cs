/*
 * Sends the report server's CreateReport SOAP request through the .NET XML web service client,
 * which uses the URL and credentials that Engine sets before the call.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace SsrsAddIn.UI
{
    /// <summary>
    /// SOAP client of the report server's web service, ReportService2005.asmx, with only the call
    /// that Engine makes.
    /// </summary>
    [WebServiceBinding(Name = "ReportingService2005Soap", Namespace = ReportingService.ServiceNamespace)]
    class ReportingService : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        /// <summary>
        /// The literal, wrapped style sends the four arguments as child elements named Report,
        /// Parent, Overwrite and Definition inside one CreateReport element in the service
        /// namespace.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "/CreateReport", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void CreateReport(string Report, string Parent, bool Overwrite, [XmlElement(DataType = "base64Binary")] byte[] Definition)
        {
            // Invoke serializes the array in parameter order and throws a SoapException when the
            // server answers with a fault.
            Invoke("CreateReport", new object[] { Report, Parent, Overwrite, Definition });
        }
    }
}
