// A stand-in for a Reporting Services report server, not the real one. It answers the one web
// service call that the add-in makes, CreateReport of ReportService2005.asmx, and serves a
// published report at its browser address. Its catalog is kept as folders and files under a
// directory: the report /Folder/Name is the file Folder/Name there.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace ReportServer
{
    public class Server
    {
        const string ServiceNamespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        private HttpListener _listener = new HttpListener();

        private string _catalog;

        public Server(int port, string catalog)
        {
            _catalog = catalog;
            _listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        /// <summary>Usage: ReportServer.exe PORT CATALOG-DIRECTORY</summary>
        public static void Main(string[] args)
        {
            new Server(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("Report server stand-in at http://localhost:{0}/ReportServer, catalog {1}", args[0], Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                try
                {
                    HttpListenerRequest request = context.Request;
                    if (request.HttpMethod == "POST" && request.Url.AbsolutePath.EndsWith("/ReportService2005.asmx"))
                        CreateReport(request, context.Response);
                    else if (request.HttpMethod == "GET" && request.Url.Query.StartsWith("?/"))
                        GetReport(Uri.UnescapeDataString(request.Url.Query.Substring(2)), context.Response);
                    else
                        Reply(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// Stores the definition as Parent/Report. A parent folder that is not in the catalog, or a
        /// definition that is not XML, gets the server's SOAP fault and nothing is stored.
        /// </summary>
        void CreateReport(HttpListenerRequest request, HttpListenerResponse response)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("rs", ServiceNamespace);
            XmlNode call = envelope.SelectSingleNode("//rs:CreateReport", ns);
            string report = call.SelectSingleNode("rs:Report", ns).InnerText;
            string parent = call.SelectSingleNode("rs:Parent", ns).InnerText;
            byte[] definition = Convert.FromBase64String(call.SelectSingleNode("rs:Definition", ns).InnerText);

            string folder = Path.Combine(_catalog, parent.Trim('/'));
            string fault = null;
            if (!parent.StartsWith("/"))
                fault = "The path of the item '" + parent + "' is not valid. The full path must be less than 260 characters long, must start with slash; other restrictions apply.";
            else if (!Directory.Exists(folder))
                fault = "The item '" + parent + "' cannot be found.";
            else
            {
                try
                {
                    // This checks only that the definition is well-formed XML, whereas the real
                    // server also validates it against the report definition schema and faults on
                    // a document such as <Foo/>.
                    new XmlDocument().Load(new MemoryStream(definition));
                }
                catch (XmlException ex)
                {
                    fault = "The report definition is not valid. Details: " + ex.Message;
                }
            }

            if (fault == null)
            {
                // Overwrite is never read, so an existing report is replaced either way, whereas
                // the real service, given Overwrite false, answers with a fault saying the item
                // already exists.
                File.WriteAllBytes(Path.Combine(folder, report), definition);
                Reply(response, 200, "text/xml", Envelope("<CreateReportResponse xmlns=\"" + ServiceNamespace + "\" />"));
            }
            else
                Reply(response, 500, "text/xml", Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(fault) + "</faultstring></soap:Fault>"));
        }

        /// <summary>Returns the stored definition of the report at the path /Folder/Name.</summary>
        void GetReport(string itemPath, HttpListenerResponse response)
        {
            string file = Path.Combine(_catalog, itemPath.Trim('/'));
            // The stored definition itself is returned, where the real server's URL access renders
            // the report for the browser.
            if (File.Exists(file))
                Reply(response, 200, "text/xml", File.ReadAllBytes(file));
            else
                Reply(response, 404, "text/plain", Encoding.UTF8.GetBytes("The item '/" + itemPath + "' cannot be found."));
        }

        static byte[] Envelope(string body)
        {
            return Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
        }

        static void Reply(HttpListenerResponse response, int status, string contentType, byte[] bytes)
        {
            response.StatusCode = status;
            response.ContentType = contentType + "; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
