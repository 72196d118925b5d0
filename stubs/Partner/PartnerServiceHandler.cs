// Stand-in for the partner web service endpoints that PVPS.aspx invokes (served as
// stubs/web/PartnerService.ashx): answers a SOAP request for the operation in its body, from the
// request's own content (each field of the request is echoed, with the operation accepted), and
// answers a malformed request with a SOAP fault.
using System;
using System.IO;
using System.Web;
using System.Xml;

namespace Stubs.Partner
{
    public class PartnerServiceHandler : IHttpHandler
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
                body = reader.ReadToEnd();
            context.Response.ContentType = "text/xml; charset=utf-8";
            XmlElement operation;
            try
            {
                XmlDocument request = new XmlDocument();
                request.XmlResolver = null;
                request.LoadXml(body);
                XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
                names.AddNamespace("soap", Soap);
                operation = request.SelectSingleNode("/soap:Envelope/soap:Body/*", names) as XmlElement;
                if (operation == null)
                    throw new XmlException("The request has no SOAP body with an operation.");
            }
            catch (XmlException ex)
            {
                context.Response.StatusCode = 500;
                context.Response.Write(Envelope("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" +
                    SecurityElement(ex.Message) + "</faultstring></soap:Fault>"));
                return;
            }
            XmlDocument response = new XmlDocument();
            XmlElement result = response.CreateElement(operation.LocalName + "Response", operation.NamespaceURI);
            XmlElement status = response.CreateElement("Status", operation.NamespaceURI);
            status.InnerText = "Accepted";
            result.AppendChild(status);
            foreach (XmlNode field in operation.ChildNodes)
                if (field is XmlElement)
                    result.AppendChild(response.ImportNode(field, true));
            context.Response.Write(Envelope(result.OuterXml));
        }

        private static string Envelope(string content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body>" +
                content + "</soap:Body></soap:Envelope>";
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }
    }
}
