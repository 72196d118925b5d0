/*
 * Code-behind for a login page that also holds a change-password panel. On load it shows a notice
 * after registration and moves the session's stored menu item up to its parent. Before a login it
 * records the organization unit's last access date, and after a failed login it picks the failure
 * text and syncs lockout to the membership store. The password flow goes BtnChangePwd_Click (opens
 * the panel), then ChangePassword_Click (cancels the control's own change, checks config limits,
 * calls the adapter, sets passwordChangeAttempted), then Page_PreRender, which copies the failure
 * text into lblStatus.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BCC.Core;

public partial class Default : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// Only the exact value "adduser" shows the notice; any other or missing value shows
		// nothing.
		if((Request.QueryString["message"] != null) && (Request.QueryString["message"] == "adduser"))
			new Message(StringResources.AddUserAfterRegisterMessage, SystemIcons.Information).AttachTo(Page);
		
		// Each load replaces the stored item with its parent; with no item stored, the session is
		// left as is.
		MenuItem menuItem = Session["MenuItem"] as MenuItem;
		if (menuItem != null)
			Session["MenuItem"] = menuItem.Parent;
	}

	protected void Login_OnLoggingIn(object sender, LoginCancelEventArgs e)
	{
		try
		{
			// Lookup or update failures go to the exception manager and do not stop the login.
			OrganizationUnit org = OrganizationUnit.GetOrganizationUnitByLogin(myLogin.UserName);

			if (org != null)
			{
			    DateTime lastActivity = UserFacade.GetLastLoginActivityDate(myLogin.UserName);
                // DateTime.MinValue stands for no recorded activity, so no access date is written.
                if (lastActivity != DateTime.MinValue)
					UpdatePartnerLastLogin(org, myLogin.UserName, lastActivity);				
			}
		}
		catch (Exception ex)
		{
            Bootstrapper.ExceptionManager.Process(ex, false);
		}
	}

	protected void UpdatePartnerLastLogin(OrganizationUnit org, string username, DateTime logindt) {
		it.cylano.bcc.businesslogic.OrganizationUnit.SetLastAccessDate(org.OrganizationID, logindt);
	}	

	protected void Login_OnLoginError(object sender, EventArgs e)
	{
		string lockLogin = ConfigurationManager.AppSettings["LockLoginAttempts"];
		if (lockLogin != null)
		{
			if (lockLogin == "1")
			{
				User user = UserFacade.Instance.User;
				if (user != null)
				{
					// At three or more failed attempts, an unapproved account is reported through
					// the exception manager and shown the locked text; an approved one gets the
					// attempts warning.
					if (user.FailedPasswordAttemptCount >= 3)
					{
                        if (!user.IsApproved)
                        {
                            ErrorMessage errorMessageEmail = new ErrorMessage();
                            errorMessageEmail.SetException = new Exception("LOGIN ATTEMPT FOR USER " + myLogin.UserName);

                            Bootstrapper.ExceptionManager.Process(errorMessageEmail.SetException, false);

                            myLogin.FailureText = StringResources.UserHasBeenLocked;
                        }
                        else
						    myLogin.FailureText = StringResources.LoginAttempts;
					}

					// The lock flag is copied to the membership user and saved; this text replaces
					// any set just above.
					if (user.IsLockedOut)
					{
						IMembershipUser membershipUser = MembershipUserAdapter.MembershipUser(user);
						membershipUser.IsLockedOut = user.IsLockedOut;
						MembershipUserAdapter.UpdateUser(membershipUser);
						myLogin.FailureText = StringResources.UserHasBeenLocked;
					}
				}
			}
		}
	}

	protected void BtnChangePwd_Click(object sender, EventArgs e)
	{
		// Clears the previous outcome so a reopened panel starts without old status or failure
		// text.
		lblStatus.Visible = false;
		changePwdPanel.Visible = true;
		ChPwd.ChangePasswordFailureText = "";
		ChPwd.CssClass = "";
	}

    protected void ChangePassword_Click(object sender, LoginCancelEventArgs e)
    {
		// Cancelling keeps the control from changing the password itself; every check and the
		// change run below.
		e.Cancel = true;
		// View state is off, so the panel opened by BtnChangePwd_Click must be shown again to
		// report the outcome (see Page_PreRender).
		changePwdPanel.Visible = true;
		passwordChangeAttempted = true;

		User user = UserFacade.Instance.User;

		if (user != null)
		{
			IMembershipUser membershipUser = MembershipUserAdapter.MembershipUser(user);

			string oldPwd = ChPwd.CurrentPassword;
			string newPwd = ChPwd.NewPassword;

			string minLen = ConfigurationSettings.AppSettings["MinRequiredPasswordLength"];
			// Convert.ToInt32 turns a missing setting into 0, which puts no limit on the minimum.
			if (newPwd.Length < Convert.ToInt32(minLen))
			{
				ChPwd.ChangePasswordFailureText = StringResources.PasswordIsTooShort;
				ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
				return;
			}

			string maxLen = ConfigurationSettings.AppSettings["MaxRequiredPasswordLength"];
			if (newPwd.Length > Convert.ToInt32(maxLen))
			{
				ChPwd.ChangePasswordFailureText = StringResources.PasswordIsTooLong;
				ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
				return;
			}

			int minNumPar = Convert.ToInt32(ConfigurationSettings.AppSettings["MinRequiredNonAlphanumericCharacters"]);

			int specialChars = 0;
			// For example, "ab#1!" counts 2 non-alphanumeric characters, so it passes when the
			// setting is 2 or less.
			foreach (char ch in newPwd)
				if (!char.IsLetterOrDigit(ch))
					specialChars++;

			if (specialChars < minNumPar)
			{
				ChPwd.ChangePasswordFailureText = StringResources.ErrorSpecialCharPassword;
				ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
				return;
			}

			if (newPwd == oldPwd)
			{
				ChPwd.ChangePasswordFailureText = StringResources.PasswordNonUsedAsyncLogin;
				ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
				return;
			}

			try
			{
				// On success the redirect ends the request; a false result or an exception leaves
				// failure text for Page_PreRender.
				bool changed = MembershipUserAdapter.ChangePassword(membershipUser.UserName, oldPwd, newPwd);

				if (!changed)
				{
					ChPwd.ChangePasswordFailureText = StringResources.PasswordChanged;
					ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
				}
				else
					Response.Redirect("~/Default.aspx?message=1");
			}
			catch (Exception ex)
			{
				Bootstrapper.ExceptionManager.Process(ex, false);

				ChPwd.ChangePasswordFailureText = StringResources.PasswordChangedDenied;
				ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
			}
		}
		else
		{
			ChPwd.ChangePasswordFailureText = StringResources.ErrorChangePassword;
			ChPwd.CssClass = "ResszUgehwwgr7PrbQlzHedllkRtlugqlt989h4n4y-g5u5-3394-8400-3m4516k8091i";
		}
    }

	/// <summary>
	/// Only ChangePassword_Click sets this flag; each request has a new page instance, so it starts
	/// false.
	/// </summary>
	private bool passwordChangeAttempted;

	// The ChangePassword control shows no failure text for a cancelled change, so the text that
	// ChangePassword_Click left is shown in lblStatus.
	protected void Page_PreRender(object sender, EventArgs e)
	{
		if (passwordChangeAttempted)
		{
			lblStatus.Text = ChPwd.ChangePasswordFailureText;
			lblStatus.Visible = true;
		}
	}

	protected void CancelButton_Click(object sender, EventArgs e)
	{
		// Only the panel is hidden; the failure text stays until BtnChangePwd_Click clears it.
		changePwdPanel.Visible = false;
	}
}
