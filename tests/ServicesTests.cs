/*
 * Checks the services pages (BAWS.aspx and AAS.aspx): listing services with their status, checking
 * rows, stopping and starting them, the audit text shown under Recent activity, and the agent
 * settings form. Each test runs inside WithServices, which writes the state file the site reads
 * and then puts the old one back, so tests start from a given state whatever their order. Act
 * repeats a user's checkbox clicks and link click. Row cuts one service's row out of the page for
 * status checks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BCC.Tests
{
    [Collection("Site")]
    public class ServicesTests
    {
        /// <summary>
        /// The state file lies beside the auth database in App_Data. It must already exist, because
        /// WithServices reads it before writing.
        /// </summary>
        private static readonly string StateFile = AuthStore.PathOf("WindowsServices.state");

        // Runs the test with the service control stand-in in a known state, and puts the
        // previous state back afterwards.
        private static void WithServices(string state, System.Action test)
        {
            string saved = File.ReadAllText(StateFile);
            File.WriteAllText(StateFile, state);
            try
            {
                test();
            }
            finally
            {
                File.WriteAllText(StateFile, saved);
            }
        }

        /// <summary>
        /// Five services, one per line as name=state. PrintSpooler is never listed, so the pages
        /// show only the other four.
        /// </summary>
        private const string Known = "IntegrationHostInstance=Running\nIntegrationIsolatedHost=Running\n" +
            "EnterpriseSingleSignOn=Running\nRuleEngineUpdateService=Stopped\nPrintSpooler=Running\n";

        // Unchecks every row, checks the services and clicks the link, as a user does in the browser.
        private static string Act(Browser browser, string link, params string[] services)
        {
            // Every service checkbox starts as null, which makes Send drop it even if the page
            // rendered it checked.
            Dictionary<string, string> boxes = System.Text.RegularExpressions.Regex.Matches(browser.Html, "name=\"([^\"]*chkBoxService)\"")
                .Cast<System.Text.RegularExpressions.Match>().ToDictionary(box => box.Groups[1].Value, box => (string)null);
            foreach (string service in services)
            {
                // The checkbox name is the last name attribute before the service's name cell, so
                // the box must come before that cell in its row. For a service that is not on the
                // page, IndexOf returns -1 and Substring throws.
                string before = browser.Html.Substring(0, browser.Html.IndexOf(">" + service + "</td>"));
                string box = before.Substring(before.LastIndexOf("name=\"") + 6);
                boxes[box.Substring(0, box.IndexOf('"'))] = "on";
            }
            return browser.PostBack(boxes, "ctl00$leftContentPlaceHolder$" + link);
        }

        /// <summary>
        /// Runs from the service's name cell to the end of its row, so the status text and images
        /// after the name are included. The service must be on the page.
        /// </summary>
        private static string Row(string html, string service)
        {
            int start = html.IndexOf(">" + service + "</td>");
            return html.Substring(start, html.IndexOf("</tr>", start) - start);
        }

        [Fact]
        public void ListsTheServicesOfTheFilterFileWithTheirStatus()
        {
            WithServices(Known, () =>
            {
                string html = Browser.SignedInTo("BAWS.aspx").Html;
                Assert.Contains("Images/ok.png", Row(html, "IntegrationHostInstance"));
                Assert.Contains(">Stopped<", Row(html, "RuleEngineUpdateService"));
                Assert.Contains("Images/error.png", Row(html, "RuleEngineUpdateService"));
                Assert.DoesNotContain("PrintSpooler", html);
                // Rows render a setCheckBoxState click handler.
                Assert.Contains("onclick=\"javascript:setCheckBoxState(&#39;", html);
                Browser browser = Browser.SignedInTo("BAWS.aspx");
                // Deselect all clears every box, even the one this request checked.
                Assert.DoesNotContain("chkBoxService\" checked", Act(browser, "btnDeselectAll2", "RuleEngineUpdateService"));
                // Select all checks the four listed services.
                Assert.Equal(4, Act(browser, "btnSelectAll").Split(new[] { "chkBoxService\" checked" }, 0).Length - 1);
            });
            // With only the unlisted service in the state, there is nothing to show, so the page
            // gives the filter-file message.
            WithServices("PrintSpooler=Running\n", () =>
                Assert.Contains("Unable to find Windows services. Check the Filter file.", Browser.SignedInTo("BAWS.aspx").Html));
        }

        [Fact]
        public void StopsAndStartsTheCheckedServicesWithAuditEntries()
        {
            WithServices(Known, () =>
            {
                Browser browser = Browser.SignedInTo("BAWS.aspx");
                string html = Act(browser, "btnStop", "IntegrationHostInstance", "IntegrationIsolatedHost");
                Assert.Contains(">Stopped<", Row(html, "IntegrationHostInstance"));
                Assert.Contains(">Stopped<", Row(html, "IntegrationIsolatedHost"));
                Assert.Contains(">Running<", Row(html, "EnterpriseSingleSignOn"));
                Assert.Contains("Recent activity", html);
                // The audit texts are matched exactly, including the spacing after "services.".
                Assert.Contains("User " + browser.UserName + " has requested to stop services.Services stopped : IntegrationHostInstance,IntegrationIsolatedHost", html);

                html = Act(browser, "btnStart2", "IntegrationHostInstance", "IntegrationIsolatedHost");
                Assert.Contains(">Running<", Row(html, "IntegrationHostInstance"));
                Assert.Contains("User " + browser.UserName + " has requested to start services. Services started : IntegrationHostInstance,IntegrationIsolatedHost", html);
            });
        }

        [Fact]
        public void FailuresShowTheirReasonAndTheAuditTextForEachOutcome()
        {
            WithServices(Known, () =>
            {
                Browser browser = Browser.SignedInTo("BAWS.aspx");
                // Starting a service that is already running fails and shows the error image and
                // the reason.
                string html = Act(browser, "btnStart", "EnterpriseSingleSignOn");
                Assert.Contains("_errorImg\"", html);
                Assert.Contains("User " + browser.UserName + " has requested to start services. Error in starting services : EnterpriseSingleSignOn : Cannot start service EnterpriseSingleSignOn", html);

                // This stop partly fails: RuleEngineUpdateService is already stopped and fails,
                // while EnterpriseSingleSignOn stops, and both outcomes appear in one audit text.
                html = Act(browser, "btnStop", "EnterpriseSingleSignOn", "RuleEngineUpdateService");
                Assert.Contains("Error in stopping services : RuleEngineUpdateService : Cannot stop service RuleEngineUpdateService", html);
                Assert.Contains(". Services stopped : EnterpriseSingleSignOn", html);

                // Counts the audit rows, then stops with nothing checked. The count must not
                // change, so an empty request writes no entry.
                int entries = System.Convert.ToInt32(AuthStore.Scalar("SELECT COUNT(*) FROM aspnet_WebEvent_Events"));
                Act(browser, "btnDeselectAll");
                Act(browser, "btnStop");
                Assert.Equal(entries, System.Convert.ToInt32(AuthStore.Scalar("SELECT COUNT(*) FROM aspnet_WebEvent_Events")));
            });
        }
    
        [Fact]
        public void AgentServiceStopsAndStartsWithAuditEntries()
        {
            // The agent page reads the same state file, here holding only the agent service.
            WithServices("ControlCenterAgent=Running\n", () =>
            {
                Browser browser = Browser.SignedInTo("AAS.aspx");
                Assert.Contains(">Running<", Row(browser.Html, "ControlCenterAgent"));
                string html = Act(browser, "btnStop", "ControlCenterAgent");
                Assert.Contains(">Stopped<", Row(html, "ControlCenterAgent"));
                Assert.Contains("User " + browser.UserName + " has requested to stop services. Services stopped : ControlCenterAgent", html);
                html = Act(browser, "btnStart2", "ControlCenterAgent");
                Assert.Contains(">Running<", Row(html, "ControlCenterAgent"));
                Assert.Contains("Recent activity", html);
                Assert.Contains("User " + browser.UserName + " has requested to start services. Services started : ControlCenterAgent", html);

                // Same check as in the test above, limited to audit rows with this event code.
                int entries = System.Convert.ToInt32(AuthStore.Scalar("SELECT COUNT(*) FROM aspnet_WebEvent_Events WHERE EventCode = 100604"));
                Assert.DoesNotContain("chkBoxService\" checked", Act(browser, "btnDeselectAll"));
                Act(browser, "btnStart");
                Assert.Equal(entries, System.Convert.ToInt32(AuthStore.Scalar("SELECT COUNT(*) FROM aspnet_WebEvent_Events WHERE EventCode = 100604")));
            });
        }

        [Fact]
        public void AgentSettingsAreWrittenIntoItsConfigurationFile()
        {
            // The settings are saved into this config file, so it is copied first and written back
            // in finally, whatever the test does.
            string file = AuthStore.PathOf("ControlCenterAgent.exe.config");
            string saved = File.ReadAllText(file);
            try
            {
                Browser browser = Browser.SignedInTo("AAS.aspx");
                Assert.Contains("value=\"localhost\"", browser.Html);
                // Going by the audit text below, setting1 and setting2 are the SMTP server and
                // port fields.
                browser.PostBack(new Dictionary<string, string>
                {
                    { browser.Field("setting1$txtValue"), "mail.example.org" },
                    { browser.Field("setting2$txtValue"), "2525" }
                }, "ctl00$leftContentPlaceHolder$lnkSaveEmailProp");
                Assert.Contains("Agent settings updated successfully", browser.Html);
                Assert.Contains("has updated the agent settings : SmtpServer = mail.example.org, SmtpPort = 2525", browser.Html);
                Assert.Contains("key=\"SmtpPort\" value=\"2525\"", File.ReadAllText(file));
                // Reloading reads the settings back: the new server shows, and "60" must still be
                // rendered.
                browser.Get("AAS.aspx");
                Assert.Contains("value=\"mail.example.org\"", browser.Html);
                Assert.Contains("value=\"60\"", browser.Html);
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }
    }
}
