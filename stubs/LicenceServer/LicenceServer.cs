// Stands in for the licence web service (service.php, the SOAP service that
// BELNOLIO.License.net.belnolio.external.LicensService calls). It answers on loopback and ALWAYS
// refuses: validateApplication answers no licence (a nil result) and registerUserInformation
// answers an error text. It holds no licences and can make none.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace LicenceServer
{
    public class LicenceServer : IDisposable
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string ServiceNs = "net.belnolio.licens";

        readonly HttpListener listener = new HttpListener();
        Thread thread;

        /// <param name="prefix">e.g. http://127.0.0.1:8731/</param>
        public LicenceServer(string prefix)
        {
            Prefix = prefix;
            listener.Prefixes.Add(prefix);
        }

        public string Prefix { get; }

        /// <summary>The service address to put in licenseservers.txt.</summary>
        public string ServiceUrl => Prefix + "licens/service/service.php";

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                try { Answer(ctx); }
                catch (Exception e) { Console.Error.WriteLine(e); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string status = "200 OK";
            string body;
            try
            {
                var doc = new XmlDocument();
                using (var rd = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    doc.LoadXml(rd.ReadToEnd());
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("s", SoapNs);
                var call = doc.SelectSingleNode("/s:Envelope/s:Body/*", ns) as XmlElement;
                string op = call?.LocalName;
                string appname = Text(call, "app", "appname");
                string orgnr = Text(call, "auth", "orgnr");
                Console.WriteLine("{0} {1} app={2} orgnr={3}", DateTime.Now, op, appname, orgnr);
                switch (op)
                {
                    case "validateApplication":
                        body = Result(op, null);
                        break;
                    case "registerUserInformation":
                        body = Result(op, string.Format("Ingen licens finns för {0} på organisationsnummer {1}.", appname, orgnr));
                        break;
                    default:
                        status = "500 Internal Server Error";
                        body = Fault("Client", "Okänd metod: " + op);
                        break;
                }
            }
            catch (XmlException e)
            {
                status = "500 Internal Server Error";
                body = Fault("Client", "Felaktigt SOAP-anrop: " + e.Message);
            }
            ctx.Response.StatusCode = int.Parse(status.Substring(0, 3));
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            var bytes = new UTF8Encoding(false).GetBytes(body);
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Text(XmlElement call, string part, string field)
        {
            if (call == null) return null;
            foreach (XmlNode p in call.ChildNodes)
                if (p.LocalName == part)
                    foreach (XmlNode f in p.ChildNodes)
                        if (f.LocalName == field) return f.InnerText;
            return null;
        }

        static string Envelope(string inner)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"" + SoapNs + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<soap:Body>" + inner + "</soap:Body></soap:Envelope>";
        }

        static string Result(string op, string value)
        {
            string ret = value == null
                ? "<return xsi:nil=\"true\" />"
                : "<return>" + System.Security.SecurityElement.Escape(value) + "</return>";
            return Envelope("<" + op + "Response xmlns=\"" + ServiceNs + "\">" + ret + "</" + op + "Response>");
        }

        static string Fault(string code, string text)
        {
            return Envelope("<soap:Fault><faultcode>soap:" + code + "</faultcode><faultstring>" +
                System.Security.SecurityElement.Escape(text) + "</faultstring></soap:Fault>");
        }
    }
}
