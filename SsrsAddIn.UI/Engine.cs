using System.IO;
using System.Net;

namespace SsrsAddIn.UI
{
    static class Engine
    {
        /// <summary>
        /// Publishes the report file to the server's web service into the target folder, replacing
        /// a report of the same name. A failure throws, and the caller reports it.
        /// </summary>
        internal static bool Deploy(string reportFile, string webServiceUrl, string targetFolder)
        {
            ReportingService service = new ReportingService();
            service.Url = webServiceUrl + "/ReportService2005.asmx";
            service.Credentials = CredentialCache.DefaultCredentials;

            byte[] definition = File.ReadAllBytes(reportFile);
            service.CreateReport(Path.GetFileNameWithoutExtension(reportFile), "/" + targetFolder, true, definition);
            return true;
        }

        /// <summary>
        /// The address at which the server shows the published report in a browser.
        /// </summary>
        internal static string GetReportUrl(string reportFile, string webServiceUrl, string targetFolder)
        {
            return webServiceUrl + "?/" + targetFolder + "/" + Path.GetFileNameWithoutExtension(reportFile);
        }
    }
}
