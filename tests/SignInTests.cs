/*
 * Checks signing in and changing a password through the login page (Default.aspx). Most tests make
 * their own user with AuthStore.CreateUser and use a new Browser for each attempt, so no cookie
 * carries between tries and failure counts are kept by the server per user. The Failed,
 * LoginAttempts and Locked constants are the page texts the tests look for. ChangePasswordTests
 * drives the change-password form reached from the login page's changePwd link.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace BCC.Tests
{
    [Collection("Site")]
    public class SignInTests
    {
        private const string Failed = "Your login attempt was not successful";
        private const string LoginAttempts = "Several sign-in attempts have failed";
        private const string Locked = "Your account has been locked";

        // The change-password form names the signed-in user.
        private static string SignedInAs(Browser browser)
        {
            browser.Get("Default.aspx");
            return browser.Click("$changePwd");
        }

        [Fact]
        public void SignInSetsTheOrganisationUnitsLastAccessDateAndGuardsPages()
        {
            // Asking for a guarded page without signing in lands on the login page with a
            // ReturnUrl query.
            Browser browser = new Browser();
            browser.Get("BAWS.aspx");
            Assert.EndsWith("/Default.aspx", browser.Url.AbsolutePath);
            Assert.Contains("ReturnUrl", browser.Url.Query);

            string user = AuthStore.CreateUser("Start#2026", withOrganizationUnit: true);
            browser.SignIn(user, "Start#2026");
            Assert.DoesNotContain(Failed, browser.Html);
            Assert.Contains("value=\"" + user + "\"", SignedInAs(browser));
            // The unit's LastAccessDate must equal the LastLoginDate that CreateUser writes for
            // the user, compared to the second.
            Assert.Equal("2026-10-01 12:30:00", Convert.ToDateTime(AuthStore.Scalar(
                "SELECT LastAccessDate FROM OrganizationUnits WHERE Name = @name", "@name", user)).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        [Fact]
        public void SeededAccountSignsInAndAWrongPasswordIsRefused()
        {
            Assert.Contains(Failed, new Browser().SignIn(AuthStore.CreateUser("Right#2026"), "not-the-password"));
            Browser browser = new Browser();
            // CreateUser does not make the partner account, so it must already be in the site's
            // database. Signing in with it lands on BAWS.aspx.
            browser.SignIn("partner", "Partner#2026");
            Assert.EndsWith("/BAWS.aspx", browser.Url.AbsolutePath);
            Assert.Contains(">partner</span>", browser.Html);
            Assert.Contains("value=\"partner\"", SignedInAs(browser));
        }

        [Fact]
        public void RepeatedFailuresWarnThenLockTheAccount()
        {
            string user = AuthStore.CreateUser("Right#2026");
            string[] texts = new string[5];
            // Five wrong tries, each from a new browser. The second still shows only the failure,
            // the third and fourth warn, and the fifth says locked; after that even the right
            // password is refused.
            for (int i = 0; i < texts.Length; i++)
                texts[i] = new Browser().SignIn(user, "wrong");
            Assert.Contains(Failed, texts[1]);
            Assert.DoesNotContain(LoginAttempts, texts[1]);
            Assert.Contains(LoginAttempts, texts[2]);
            Assert.Contains(LoginAttempts, texts[3]);
            Assert.Contains(Locked, texts[4]);
            Assert.Contains(Locked, new Browser().SignIn(user, "Right#2026"));
        }

        [Fact]
        public void AnUnapprovedUserIsToldItIsLockedAfterThreeFailures()
        {
            // Because the account is not approved, it reports locked on the third wrong try, not
            // the fifth.
            string user = AuthStore.CreateUser("Right#2026", approved: false);
            new Browser().SignIn(user, "wrong");
            new Browser().SignIn(user, "wrong");
            Assert.Contains(Locked, new Browser().SignIn(user, "wrong"));
        }

        [Fact]
        public void AddUserMessageIsShown()
        {
            // The message query selects the account-created text on the login page.
            Assert.Contains("Your account has been created", new Browser().Get("Default.aspx?message=adduser"));
        }
    }

    [Collection("Site")]
    public class ChangePasswordTests
    {
        /// <summary>
        /// Opens the change-password form from the login page and posts all four boxes plus the
        /// button, with the new password in both the new and confirm boxes. Returns the resulting
        /// page.
        /// </summary>
        private static string Change(Browser browser, string user, string oldPassword, string newPassword)
        {
            browser.Get("Default.aspx");
            browser.Click("$changePwd");
            return browser.PostBack(new Dictionary<string, string>
            {
                { browser.Field("ChangePasswordContainerID$UserName"), user },
                { browser.Field("ChangePasswordContainerID$CurrentPassword"), oldPassword },
                { browser.Field("ChangePasswordContainerID$NewPassword"), newPassword },
                { browser.Field("ChangePasswordContainerID$ConfirmNewPassword"), newPassword },
                { browser.Field("ChangePasswordContainerID$ChangePasswordPushButton"), "Change Password" }
            });
        }

        // Nobody is signed in: the browser posts the sign-in form's user box too, empty.
        [Fact]
        public void ValidChangeRedirectsAndTheNewPasswordSignsIn()
        {
            string user = AuthStore.CreateUser("Old#pass1");
            Browser browser = new Browser();
            Change(browser, user, "Old#pass1", "New#pass2");
            // A valid change ends on a URL whose query is ?message=1, and afterwards only the new
            // password signs in.
            Assert.Equal("?message=1", browser.Url.Query);
            Assert.DoesNotContain("not successful", new Browser().SignIn(user, "New#pass2"));
            Assert.Contains("not successful", new Browser().SignIn(user, "Old#pass1"));
        }

        [Fact]
        public void PasswordRulesRefuseTheChangeWithTheirTexts()
        {
            string user = AuthStore.CreateUser("Old#pass1");
            Browser browser = new Browser();
            browser.SignIn(user, "Old#pass1");
            // One rule per line: "a#1" is too short, the 21-character password is too long,
            // "Abcdefgh1" has no special character, an unchanged password is refused, and so is a
            // wrong current password.
            Assert.Contains("The new password is too short.", Change(browser, user, "Old#pass1", "a#1"));
            Assert.Contains("The new password is too long.", Change(browser, user, "Old#pass1", "Abcdefghij#klmnopqrst"));
            Assert.Contains("not contain enough special characters", Change(browser, user, "Old#pass1", "Abcdefgh1"));
            Assert.Contains("must differ from the current password", Change(browser, user, "Old#pass1", "Old#pass1"));
            Assert.Contains("the current password is not correct", Change(browser, user, "Wrong#pass", "New#pass2"));
            // The wrong current password counts as one failed attempt, not two.
            Assert.Equal(1, Convert.ToInt32(AuthStore.Scalar("SELECT m.FailedPasswordAttemptCount FROM aspnet_Membership m " +
                "JOIN aspnet_Users u ON u.UserId = m.UserId WHERE u.UserName = @user", "@user", user)));
            // None of the refused changes took effect and one failure does not lock the account,
            // so the old password still signs in.
            Assert.DoesNotContain("not successful", new Browser().SignIn(user, "Old#pass1"));
        }
    }
}
