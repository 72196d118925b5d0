using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

namespace BCC.Tests
{
    /// <summary>
    /// Starts the site with start.sh when it is not already answering, and stops what it started.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const string SiteUrl = "http://127.0.0.1:8080/";
        public static readonly string Root = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location), "..", ".."));
        private readonly bool started;

        public SiteFixture()
        {
            if (Answers())
                return;
            Run("start.sh", "--no-build");
            started = true;
        }

        private static bool Answers()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                    return client.GetAsync(SiteUrl + "Default.aspx").Result.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void Run(string script, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, script) + " " + arguments)
            {
                UseShellExecute = false
            }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(script + " failed with exit code " + process.ExitCode);
            }
        }

        public void Dispose()
        {
            if (started)
                Run("stop.sh", "");
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>
    /// The authStore database of the started site, for arranging and checking test data.
    /// </summary>
    public static class AuthStore
    {
        public static string PathOf(string database = "authStore.db")
        {
            return Path.Combine(SiteFixture.Root, "src", "App_Data", database);
        }

        public static object Scalar(string sql, params object[] nameValuePairs)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + PathOf()))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                    command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>Adds a user with that password (and optionally an organisation unit) and returns its name.</summary>
        public static string CreateUser(string password, bool approved = true, bool withOrganizationUnit = false)
        {
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string id = Guid.NewGuid().ToString();
            string salt = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            Scalar("INSERT INTO aspnet_Users (UserId, UserName, LoweredUserName) VALUES (@id, @name, @name)",
                "@id", id, "@name", name);
            Scalar("INSERT INTO aspnet_Membership (UserId, Password, PasswordSalt, IsApproved, LastLoginDate) " +
                "VALUES (@id, @hash, @salt, @approved, '2026-10-01 12:30:00')",
                "@id", id, "@hash", Stubs.Security.AuthStoreMembershipProvider.Hash(salt, password), "@salt", salt,
                "@approved", approved ? 1 : 0);
            if (withOrganizationUnit)
            {
                Scalar("INSERT INTO OrganizationUnits (Name) VALUES (@name)", "@name", name);
                Scalar("INSERT INTO OrganizationUnitUsers (UserId, OrganizationID) " +
                    "SELECT @id, OrganizationID FROM OrganizationUnits WHERE Name = @name", "@id", id, "@name", name);
            }
            return name;
        }
    }

    /// <summary>
    /// Drives the site as a browser does: keeps cookies, and posts a page's form back with its
    /// fields.
    /// </summary>
    public class Browser
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly HttpClient client;

        public string Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
            client.Timeout = TimeSpan.FromMinutes(5);
        }

        public string Get(string path)
        {
            return GetAbsolute(SiteFixture.SiteUrl + path);
        }

        public string GetAbsolute(string url)
        {
            return Keep(client.GetAsync(url).Result);
        }

        /// <summary>Posts the current page's form with its fields, the given fields and the event target.</summary>
        public string PostBack(IDictionary<string, string> fields, string eventTarget = "", string eventArgument = "")
        {
            return Keep(Send(fields, eventTarget, eventArgument));
        }

        /// <summary>
        /// Posts the current page's form back, as PostBack does, and returns the response as it is.
        /// Like a browser, it posts every text, password and hidden input with its rendered value,
        /// each checked checkbox, each select's selected option and each textarea's rendered text
        /// less the newline that opens it, in the order of the page. A given field replaces the
        /// rendered one; a null value leaves it out (an unchecked checkbox).
        /// </summary>
        public HttpResponseMessage Send(IDictionary<string, string> fields, string eventTarget, string eventArgument = "")
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match element in Regex.Matches(Html, "<input [^>]*>|<select [^>]*>(?<options>.*?)</select>|" +
                "<textarea [^>]*>(?<text>.*?)</textarea>", RegexOptions.Singleline))
            {
                string name = Attribute(element.Value, "name"), type = Attribute(element.Value, "type");
                Match option = Regex.Match(element.Groups["options"].Value, "<option [^>]*selected=\"selected\"[^>]*>");
                if (name == null || Attribute(element.Value, "disabled") != null)
                    continue;
                if (element.Groups["text"].Success)
                    form[name] = Regex.Replace(HttpUtility.HtmlDecode(element.Groups["text"].Value), "^\n", "");
                else if (element.Groups["options"].Success && option.Success)
                    form[name] = Attribute(option.Value, "value");
                else if (type == "text" || type == "password" || type == "hidden")
                    form[name] = Attribute(element.Value, "value") ?? "";
                else if (type == "checkbox" && Attribute(element.Value, "checked") != null)
                    form[name] = Attribute(element.Value, "value") ?? "on";
            }
            form["__EVENTTARGET"] = eventTarget;
            form["__EVENTARGUMENT"] = eventArgument;
            foreach (KeyValuePair<string, string> field in fields)
                if (field.Value == null)
                    form.Remove(field.Key);
                else
                    form[field.Key] = field.Value;
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return client.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(form)).Result;
        }

        private static string Attribute(string tag, string name)
        {
            Match attribute = Regex.Match(tag.Substring(0, tag.IndexOf('>')), "\\s" + name + "=\"([^\"]*)\"");
            return attribute.Success ? HttpUtility.HtmlDecode(attribute.Groups[1].Value) : null;
        }

        /// <summary>Clicks the LinkButton (a __doPostBack link) of the current page whose name ends with the suffix.</summary>
        public string Click(string suffix)
        {
            string target = Regex.Matches(Html, "__doPostBack\\(&#39;([^&]*)&#39;").Cast<Match>()
                .Select(m => m.Groups[1].Value).First(name => name.EndsWith(suffix, StringComparison.Ordinal));
            return PostBack(new Dictionary<string, string>(), target);
        }

        /// <summary>The name of the current page's form field whose name ends with the given suffix.</summary>
        public string Field(string suffix)
        {
            return Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value)
                .First(name => name.EndsWith(suffix, StringComparison.Ordinal));
        }

        private string Keep(HttpResponseMessage response)
        {
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, (int)response.StatusCode + " " + Url + "\n" + Html);
            return Html;
        }

        /// <summary>The user that this browser last signed in as.</summary>
        public string UserName { get; private set; }

        /// <summary>A browser signed in as a new user, on the given page.</summary>
        public static Browser SignedInTo(string page)
        {
            Browser browser = new Browser();
            browser.SignIn(AuthStore.CreateUser("Right#2026"), "Right#2026");
            browser.Get(page);
            return browser;
        }

        public string SignIn(string user, string password)
        {
            UserName = user;
            Get("Default.aspx");
            return PostBack(new Dictionary<string, string>
            {
                { Field("myLogin$UserName"), user },
                { Field("myLogin$Password"), password },
                { Field("myLogin$LoginButton"), "Log In" }
            });
        }
    }
}
