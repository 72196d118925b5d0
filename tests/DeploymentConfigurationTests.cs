using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BCC.Tests
{
    /// <summary>
    /// Putting the class in the Site collection makes xUnit run it one test at a time with the
    /// other tests of that collection, so the shared store file is not written concurrently.
    /// </summary>
    [Collection("Site")]
    public class DeploymentConfigurationTests
    {
        private static readonly string ConfigFile = Path.Combine(SiteFixture.Root, "stubs", "web", "App_Data", "DeploymentConfiguration.xml");

        private static Browser SignedIn(string role)
        {
            // Each call creates a fresh user, so lock-out counts and role rows never carry over
            // between sign-ins.
            string user = AuthStore.CreateUser("Right#2026");
            // The insert joins on the role name, so a name with no matching aspnet_Roles row adds
            // no membership rather than failing; null gives a user with no roles.
            if (role != null)
                AuthStore.Scalar("INSERT INTO aspnet_UsersInRoles (UserId, RoleId) SELECT u.UserId, r.RoleId " +
                    "FROM aspnet_Users u, aspnet_Roles r WHERE u.UserName = @user AND r.RoleName = @role", "@user", user, "@role", role);
            Browser browser = new Browser();
            browser.SignIn(user, "Right#2026");
            // The page is loaded here so that Html and later postbacks start from DC.aspx.
            browser.Get("DC.aspx");
            return browser;
        }

        // Without xml, the configuration goes back as the page rendered it.
        private static string Save(Browser browser, string link, string xml = null)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            if (xml != null)
                fields[browser.Field("$configXmlText")] = xml;
            // The event target is the control's full name inside the left content placeholder, for
            // example ctl00$leftContentPlaceHolder$save.
            return browser.PostBack(fields, "ctl00$leftContentPlaceHolder$" + link);
        }

        // Runs the test and puts the stand-in's stored configuration back afterwards.
        private static void KeepingConfiguration(System.Action test)
        {
            // null records that no file existed, so the finally block deletes any file the test
            // created rather than writing an empty one.
            string saved = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null;
            try
            {
                test();
            }
            finally
            {
                if (saved == null)
                    File.Delete(ConfigFile);
                else
                    File.WriteAllText(ConfigFile, saved);
            }
        }

        [Fact]
        public void ViewShowsConfigurationAdaptersAndStatusLinksByRole()
        {
            // An Administrator sees the escaped XML, the adapter table, both status links and a
            // submit button that posts back.
            string html = SignedIn("Administrator").Html;
            Assert.Contains("&lt;DeploymentConfiguration", html);
            Assert.Contains(">SOAP</td>", html);
            Assert.Contains("http://127.0.0.1:8081/Status.aspx?service=WebAuthServices", html);
            Assert.Contains("http://127.0.0.1:8081/Status.aspx?service=ServiceBroker", html);
            Assert.Contains("ServiceBroker status", new Browser().GetAbsolute("http://127.0.0.1:8081/Status.aspx?service=ServiceBroker"));
            Assert.Contains("$submit&#39;", html);

            // An Auditor still gets the status links, but ASP.NET renders the three buttons with
            // the aspNetDisabled class.
            html = SignedIn("Auditor").Html;
            Assert.Contains("Status.aspx?service=ServiceBroker", html);
            Assert.Contains("&lt;DeploymentConfiguration", html);
            Assert.Contains("_submit\" class=\"aspNetDisabled", html);
            Assert.Contains("_save\" class=\"aspNetDisabled", html);
            Assert.Contains("_template\" class=\"aspNetDisabled", html);

            // A user with no role can read the configuration but gets no status links.
            html = SignedIn(null).Html;
            Assert.Contains("&lt;DeploymentConfiguration", html);
            Assert.DoesNotContain("Status.aspx", html);
            Assert.Contains("_submit\" class=\"aspNetDisabled", html);
        }

        [Fact]
        public void SaveStoresTheConfigurationAndListsItInTheChangeHistory()
        {
            KeepingConfiguration(() =>
            {
                Browser browser = SignedIn("Administrator");
                Assert.Contains("&lt;?xml version=", browser.Html);
                // Posting without xml sends back the XML the page rendered, so the stored file
                // must still begin with its declaration.
                string html = Save(browser, "save");
                Assert.Contains("Configuration updated successfully", html);
                Assert.Contains("_okImg\"", html);
                Assert.StartsWith("<?xml version=", File.ReadAllText(ConfigFile));
                Assert.Contains("Configuration updated successfully", Save(browser, "save", "<Config>\n  <Saved>1</Saved>\n</Config>"));
                Assert.Contains("&lt;Saved&gt;1&lt;/Saved&gt;", browser.Get("DC.aspx"));
                Assert.Equal("<Config>\n  <Saved>1</Saved>\n</Config>" + System.Environment.NewLine, File.ReadAllText(ConfigFile));
                // The agent logs an audit event for each update, and the change history shows it
                // together with the client address.
                Assert.Contains("Deployment configuration updated on", browser.Html);
                Assert.Contains("from 127.0.0.1", browser.Html);

                Assert.Contains("Configuration updated successfully", Save(browser, "submit", "<Config><Applied/></Config>"));
                Assert.Contains("&lt;Applied/&gt;", browser.Get("DC.aspx"));
                // The template link only loads the template into the box. The next Save without
                // xml then submits that template in place of <Applied/>.
                browser.PostBack(new Dictionary<string, string>(), "ctl00$leftContentPlaceHolder$template");
                Assert.Contains("&lt;DeploymentConfiguration&gt;", browser.Html);
                Assert.DoesNotContain("&lt;Applied/&gt;", browser.Html);
                Assert.Contains("Configuration updated successfully", Save(browser, "submit"));
            });
        }

        [Fact]
        public void InvalidXmlIsRefusedAndAFailedUpdateIsShownAsAFailure()
        {
            KeepingConfiguration(() =>
            {
                Browser browser = SignedIn("Administrator");
                // The file is read before the refused save so the test can check that the refusal
                // leaves the store untouched.
                string before = File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null;
                Assert.Contains("Please recheck the Configuration file contents, invalid XML: ", Save(browser, "save", "<Config><Open></Config>"));
                Assert.Equal(before, File.Exists(ConfigFile) ? File.ReadAllText(ConfigFile) : null);

                // The agent service cannot write its store and answers with a SOAP fault.
                File.Delete(ConfigFile);
                // With a directory at the file's path, the agent's File.WriteAllText fails with an
                // access-denied error. That error becomes a SOAP fault, and both save and submit
                // must show it as a failure.
                Directory.CreateDirectory(ConfigFile);
                try
                {
                    foreach (string link in new[] { "save", "submit" })
                    {
                        string html = Save(browser, link, "<Config/>");
                        Assert.Contains("is denied", html);
                        Assert.Contains("_errorImg\"", html);
                        Assert.DoesNotContain("_okImg\"", html);
                    }
                }
                finally
                {
                    // The inner finally runs first, so the outer KeepingConfiguration can then
                    // write or delete a plain file at that path.
                    Directory.Delete(ConfigFile);
                }
            });
        }
    }
}
