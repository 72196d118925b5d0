/*
 * Shows the agent's Windows service with its status, lets the user start or stop it, and edits the
 * appSettings of the agent's XML configuration file. The settings are read from the file on every
 * request into EditBox controls that are created in code; saving reloads the file, writes back
 * values that differ and audits them. The service grid is bound in Page_Init on postbacks and in
 * Page_Load on the first request, and it is bound again after each start or stop. The master page
 * receives the user name and turns logout on.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using BCC.Core;
using BCC.Core.Log;
using SmartCard.Services;

public partial class AgentSettings : System.Web.UI.Page
{
    #region Private Functions

    /// <summary>The signed-in user's name.</summary>
    private string UIUser
    {
        get { return Context.User.Identity.Name; }
    }

    /// <summary>The agent's configuration file (the appSetting AgentConfigFile).</summary>
    private string AgentConfigFile
    {
        // MapPath turns the appSetting's virtual path into a physical path, and both loading and
        // saving go through it.
        get { return Server.MapPath(ConfigurationManager.AppSettings["AgentConfigFile"]); }
    }

    /// <summary>
    /// Binds the agent's Windows service (the appSetting AgentServiceName) with its status; an
    /// unknown service leaves the grid empty.
    /// </summary>
    private void FillAgentService()
    {
        // A one-element array is passed, so the grid holds at most that service; ControlServices
        // reads its name back from cell 1.
        gridBCCAgent.DataSource = clsCommon.GetServices(new[] { ConfigurationManager.AppSettings["AgentServiceName"] });
        gridBCCAgent.DataBind();
    }

    /// <summary>
    /// Adds one EditBox to phEmailConfig for each appSetting of the agent's configuration file.
    /// </summary>
    private void FillSettings()
    {
        XmlDocument config = new XmlDocument();
        config.Load(AgentConfigFile);
        foreach (XmlElement setting in config.SelectNodes("/configuration/appSettings/add"))
        {
            Control box = LoadControl("~/EditBox.ascx");
            // IDs follow the current child count (setting0, setting1, …) in the document order of
            // the add elements, so a postback only maps posted text onto the same boxes if that
            // order stays the same.
            box.ID = "setting" + phEmailConfig.Controls.Count;
            phEmailConfig.Controls.Add(box);
            ((Label)box.FindControl("lblName")).Text = setting.GetAttribute("key");
            ((TextBox)box.FindControl("txtValue")).Text = setting.GetAttribute("value");
        }
    }

    private void ShowStatus(string text, bool failed)
    {
        // The Label renders its text as raw HTML, and exception messages or service output may
        // contain markup characters.
        lblStatus.Text = HttpUtility.HtmlEncode(text);
        lblStatus.Visible = true;
        errorImg.Visible = failed;
    }

    /// <summary>
    /// Starts or stops the checked services and writes the outcome to the audit log; nothing is
    /// written when nothing was checked.
    /// </summary>
    private void ControlServices(bool start)
    {
        List<string> errorList = new List<string>();
        List<string> successList = new List<string>();
        foreach (GridViewRow row in gridBCCAgent.Rows)
        {
            CheckBox chkBox = (CheckBox)row.FindControl("chkBoxService");
            // Rows without the checkbox and unchecked rows are skipped.
            if (chkBox == null || !chkBox.Checked)
                continue;
            StringBuilder text;
            // The grid HTML-encodes cell text when it binds, so the text is decoded to get the
            // real service name.
            string name = HttpUtility.HtmlDecode(row.Cells[1].Text);
            // Both calls return true on success and fill text with detail, which only the failure
            // branch uses.
            if (start ? clsCommon.StartService(name, out text) : clsCommon.StopService(name, out text))
                successList.Add(name);
            else
                errorList.Add(name + " : " + text);
        }
        // With nothing checked there is no audit entry and no status, but the grid is still bound
        // again below.
        if (errorList.Count + successList.Count > 0)
        {
            // For example, starting A (which fails) and B gives "User u has requested to start
            // services. Error in starting services : A : reason. Services started : B".
            string message = string.Format("User {0} has requested to {1} services.", UIUser, start ? "start" : "stop");
            if (errorList.Count > 0)
                message += string.Format(" Error in {0} services : {1}.", start ? "starting" : "stopping", String.Join(",", errorList));
            if (successList.Count > 0)
                message += string.Format(" Services {0} : {1}", start ? "started" : "stopped", String.Join(",", successList));
            // The outcome is kExecutionError when any service failed, even if others succeeded;
            // severity and activity status stay fixed.
            BCCEventLog.LogEvent(new BCCWebAuditEvent(
                start ? EventTransactionTypeEnumeration.BCCAGENT_001 : EventTransactionTypeEnumeration.BCCAGENT_002,
                new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                    errorList.Count > 0 ? EventOutcomeIndicatorEnumeration.kExecutionError : EventOutcomeIndicatorEnumeration.kExecutionSuccess,
                    message)));
            if (errorList.Count > 0)
                ShowStatus(String.Join("; ", errorList), true);
            UserActivityGrid.Visible = true;
        }
        // Binding again refreshes the status column, and RowDataBound checks every row again.
        FillAgentService();
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// View state is off: the settings boxes are built on every request, and on a postback the
    /// service rows too, before the posted values are loaded into them.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        if (IsPostBack)
            FillAgentService();
        FillSettings();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // On a postback Page_Init has already bound the rows, so they are only bound here on the
        // first request.
        if (!IsPostBack)
            FillAgentService();
        // The cast requires the page's master to be Template.
        Template master = (Template)Master;
        master.UIUser = UIUser;
        master.IsLogoutEnabled = true;
    }

    public void gridBCCAgent_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows have no service checkbox.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every bound row starts checked, as on BAWS.aspx.
            CheckBox chkBox = (CheckBox)e.Row.FindControl("chkBoxService");
            if (chkBox != null)
                chkBox.Checked = true;
        }
    }

    protected void btnSelectAll_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in gridBCCAgent.Rows)
            ((CheckBox)row.FindControl("chkBoxService")).Checked = true;
    }

    protected void btnDeSelectAll_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in gridBCCAgent.Rows)
            ((CheckBox)row.FindControl("chkBoxService")).Checked = false;
    }

    protected void btnStart_Click(object sender, EventArgs e)
    {
        ControlServices(true);
    }

    protected void btnStop_Click(object sender, EventArgs e)
    {
        ControlServices(false);
    }

    /// <summary>
    /// Writes the edited settings back into the agent's configuration file and audits the
    /// settings that changed.
    /// </summary>
    protected void SaveProperties_Click(object sender, EventArgs e)
    {
        // Any failure while loading, reading the boxes or saving only shows its message with the
        // error image, and nothing is audited.
        try
        {
            XmlDocument config = new XmlDocument();
            config.Load(AgentConfigFile);
            List<string> changed = new List<string>();
            // Each box is matched to every add element with the same key, so duplicate keys are
            // all updated and each is listed.
            foreach (Control box in phEmailConfig.Controls)
            {
                string key = ((Label)box.FindControl("lblName")).Text;
                string value = ((TextBox)box.FindControl("txtValue")).Text;
                foreach (XmlElement setting in config.SelectNodes("/configuration/appSettings/add"))
                    if (setting.GetAttribute("key") == key && setting.GetAttribute("value") != value)
                    {
                        setting.SetAttribute("value", value);
                        changed.Add(key + " = " + value);
                    }
            }
            // The file is saved and audited even when nothing changed, and then the list after the
            // colon is empty.
            config.Save(AgentConfigFile);
            BCCEventLog.LogEvent(new BCCWebAuditEvent(EventTransactionTypeEnumeration.BCCAGENT_003,
                new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                    EventOutcomeIndicatorEnumeration.kExecutionSuccess,
                    string.Format("User {0} has updated the agent settings : {1}", UIUser, String.Join(", ", changed)))));
            ShowStatus("Agent settings updated successfully", false);
            UserActivityGrid.Visible = true;
        }
        catch (Exception ex)
        {
            ShowStatus(ex.Message, true);
        }
    }

    #endregion
}
