/*
 * Checks the partner web service page (PVPS.aspx). Picking a service from the list fills in its
 * sample request and endpoint, and invoking sends the request and shows the answer HTML-encoded.
 * Choose and Invoke post the page back the way a user would. Folder points into the site's
 * App_Data, where the tests count stored messages and read fault logs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BCC.Tests
{
    [Collection("Site")]
    public class PartnerWebServiceTests
    {
        private const string Endpoint = "http://127.0.0.1:8081/PartnerService.ashx?service=";

        /// <summary>
        /// Posts the list's new value with the list itself as event target, as an auto-postback
        /// select does.
        /// </summary>
        private static string Choose(Browser browser, string service)
        {
            string list = browser.Field("$dListServices");
            return browser.PostBack(new Dictionary<string, string> { { list, service } }, list);
        }

        /// <summary>
        /// A null endpoint keeps the one the page rendered for the chosen service; any other value
        /// replaces it.
        /// </summary>
        private static string Invoke(Browser browser, string request, string endpoint = null)
        {
            Dictionary<string, string> fields = new Dictionary<string, string> { { browser.Field("$inpRequest"), request } };
            if (endpoint != null)
                fields[browser.Field("$endPoint")] = endpoint;
            return browser.PostBack(fields, "ctl00$leftContentPlaceHolder$submit");
        }

        private static string Folder(string name)
        {
            return Path.Combine(SiteFixture.Root, "src", "App_Data", name);
        }

        [Fact]
        public void ChoosingAServiceShowsItsRequestAndInvokingItShowsTheAnswer()
        {
            Browser browser = Browser.SignedInTo("PVPS.aspx");
            Assert.Equal(5, browser.Html.Split(new[] { "<option " }, 0).Length - 1);
            Assert.Contains("value=\"" + Endpoint + "TransferFirstPartySafeAccount\"", browser.Html);
            // The list value and the endpoint differ: choosing SafeAccountAccess6 gives an
            // endpoint ending in SafeAccountAccess.
            string html = Choose(browser, "SafeAccountAccess6");
            Assert.Contains("urn:partners:safeaccount:v6", html);
            Assert.Contains("value=\"" + Endpoint + "SafeAccountAccess\"", html);
            Assert.Contains("value=\"" + Endpoint + "PayPortionToRegistrar\"", Choose(browser, "PayPortionToRegistrar"));

            // Counts the stored messages first, so the check below holds whether the folder is new
            // or already holds files; one invoke must add exactly one.
            int kept = Directory.Exists(Folder("Messages/PayPortionToRegistrar")) ? Directory.GetFiles(Folder("Messages/PayPortionToRegistrar")).Length : 0;
            string request = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<PayPortionToRegistrar xmlns=\"urn:partners:registrar\"><RegistrarId>R-99</RegistrarId></PayPortionToRegistrar></soap:Body></soap:Envelope>";
            html = Invoke(browser, request);
            Assert.Contains("&lt;PayPortionToRegistrarResponse xmlns=&quot;urn:partners:registrar&quot;&gt;&lt;Status&gt;Accepted&lt;/Status&gt;&lt;RegistrarId&gt;R-99&lt;/RegistrarId&gt;", html);
            Assert.Equal(kept + 1, Directory.GetFiles(Folder("Messages/PayPortionToRegistrar")).Length);
        }

        [Fact]
        public void MalformedRequestShowsTheFaultAndLogsItAndADeadEndpointShowsTheException()
        {
            Browser browser = Browser.SignedInTo("PVPS.aspx");
            // An envelope cut off after <Broken> is malformed, so the service answers with a SOAP
            // fault.
            string html = Invoke(browser, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><Broken>");
            Assert.Contains("soap:Fault", html);
            Assert.Contains("faultcode", html);
            // Reads the request log that sorts last by name, and finds its response log by
            // swapping the suffix.
            string log = Directory.GetFiles(Folder("FaultLogs"), "*_request.xml").OrderBy(f => f).Last();
            Assert.Contains("<Broken>", File.ReadAllText(log));
            Assert.Contains("<faultstring>", File.ReadAllText(log.Replace("_request.xml", "_response.xml")));

            html = Invoke(browser, "<x/>", "http://127.0.0.1:9/nothing");
            Assert.Contains("System.Net.WebException", html);
        }
    }
}
