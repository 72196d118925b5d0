using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Hosting;

namespace BCC.Core
{
    /// <summary>
    /// Posts SOAP requests to web services.
    /// </summary>
    public static class WSMessageSender
    {
        /// <summary>
        /// Posts the request and returns the response to show. When the service answers with a
        /// SOAP fault, the request and the fault are written into the fault log folder (the
        /// appSetting FaultLogFolder) and the two files are named through the out parameters.
        /// An endpoint that does not answer throws.
        /// </summary>
        public static string SendPostSOAP(string url, string request, out string response,
            out string faultLogFileRequest, out string faultLogFileResponse)
        {
            faultLogFileRequest = string.Empty;
            faultLogFileResponse = string.Empty;
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml; charset=utf-8";
            webRequest.Headers.Add("SOAPAction", "\"\"");
            byte[] body = Encoding.UTF8.GetBytes(request);
            using (Stream stream = webRequest.GetRequestStream())
                stream.Write(body, 0, body.Length);
            try
            {
                using (WebResponse webResponse = webRequest.GetResponse())
                    response = Read(webResponse);
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                response = Read(ex.Response);
                if (response.IndexOf("Fault>", StringComparison.Ordinal) < 0)
                    throw;
                string folder = ConfigurationManager.AppSettings["FaultLogFolder"];
                folder = folder.StartsWith("~") ? HostingEnvironment.MapPath(folder) : folder;
                Directory.CreateDirectory(folder);
                string stamp = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                faultLogFileRequest = Path.Combine(folder, stamp + "_request.xml");
                faultLogFileResponse = Path.Combine(folder, stamp + "_response.xml");
                File.WriteAllText(faultLogFileRequest, request);
                File.WriteAllText(faultLogFileResponse, response);
            }
            return response;
        }

        private static string Read(WebResponse webResponse)
        {
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
