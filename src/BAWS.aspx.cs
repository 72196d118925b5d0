using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using BCC.Core;
using BCC.Core.Log;
using SmartCard.Services;


public partial class Service : System.Web.UI.Page
{
    #region Fields

    /// <summary>The header row's checkbox; a stand-in until the header row is bound.</summary>
    protected CheckBox headerCheckbox = new CheckBox();

    /// <summary>The text that the last start or stop attempt handed back.</summary>
    protected StringBuilder errorString = new StringBuilder();

    protected List<string> errorList = new List<string>();
    protected List<string> successList = new List<string>();

    /// <summary>The signed-in user's name.</summary>
    protected string UIUser
    {
        get { return Context.User.Identity.Name; }
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// Binds the Windows services that the filter file names (one a line; its path is the
    /// appSetting ServicesFilterFile) with their status.
    /// </summary>
    private void FillServices()
    {
        gridServices.DataSource = clsCommon.GetServices(File.ReadAllLines(
            Server.MapPath(ConfigurationManager.AppSettings["ServicesFilterFile"])).Select(line => line.Trim()));
        gridServices.DataBind();
    }

    /// <summary>
    /// Shows the signed-in user and the log-out control on the master page.
    /// </summary>
    private void FillAuthenticatedUsers()
    {
        Template master = (Template)Master;
        master.UIUser = UIUser;
        master.IsLogoutEnabled = true;
    }

    /// <summary>
    /// After Start or Stop: binds the services with fresh statuses, lists the failed ones with
    /// their reasons and shows the recent-activity row.
    /// </summary>
    private void pageReFresh(object sender, GridView grid)
    {
        FillServices();
        lblError.Text = HttpUtility.HtmlEncode(String.Join("; ", errorList));
        UserActivityGrid.Visible = true;
        UserActivityGrid.DataBind();
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// On a postback the rows are bound before the posted checkbox states are loaded into them,
    /// since view state is off and Start and Stop walk those rows.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
            FillServices();
            FillAuthenticatedUsers();
        }
    }

    /// <summary>
    /// Fill the GridView when system is loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Grid and user label are filled only on the first request; the page has view state turned
        // off, so postbacks keep the checkbox states the browser posts but get no rebound rows
        // from this handler.
        if (!IsPostBack)
        {
            FillServices();
            FillAuthenticatedUsers();
        }
    }

    /// <summary>
    /// RowDataBound event to implement the functionality of 'Check All','Uncheck All' checkbox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void gridServices_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // The header row is bound before any data row, so the services to list are counted
            // in the data source, not in Rows.
            if (((DataTable)gridServices.DataSource).Rows.Count == 0)
            {
                headerCheckbox.Enabled = false;
                btnSelectAll2.Enabled = false;
                btnDeselectAll2.Enabled = false;
            } 
            else
            {
                // headerCheckbox is replaced by the header's own control here; data rows bound
                // afterwards read its ClientID, so this must run before them.
                headerCheckbox = (CheckBox)e.Row.Cells[0].FindControl("headerCBox");
                if (headerCheckbox != null)
                {
                    headerCheckbox.Checked = true;
                    headerCheckbox.Enabled = true;
                    // The header click passes true and each row click passes false to the same
                    // script, with the header's client id as the first argument.
                    headerCheckbox.Attributes["onclick"] = "javascript:setCheckBoxState('" + headerCheckbox.ClientID + "', 'chkBoxService','col0',true);";
                }
                btnSelectAll2.Enabled = true;
                btnDeselectAll2.Enabled = true;
            }
        }
        else if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every bound row starts checked and enabled, so Start or Stop with no change acts on
            // every listed service.
            CheckBox chkBoxRowService = (CheckBox)e.Row.Cells[0].FindControl("chkBoxService");
            if (chkBoxRowService != null)
            {
                chkBoxRowService.Checked = true;
                chkBoxRowService.Enabled = true;
                chkBoxRowService.Attributes["onclick"] = "javascript:setCheckBoxState('" + headerCheckbox.ClientID + "', 'chkBoxService','col0',false);";
            }
        }
    }

    /// <summary>
    /// Check all services in the list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelectAll_Click(object sender, EventArgs e)
    {
        // The cast assumes every row holds chkBoxService; a row without it would throw here,
        // whereas the start and stop loops skip such rows.
        foreach (GridViewRow gridViewRow in gridServices.Rows)
        {
            ((CheckBox)gridViewRow.FindControl("chkBoxService")).Checked = true; 
        }
        headerCheckbox.Checked = true;
    }

    /// <summary>
    /// Uncheck all services in the list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDeSelectAll_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gridViewRow in gridServices.Rows)
        {
            ((CheckBox)gridViewRow.FindControl("chkBoxService")).Checked = false;
        }
        headerCheckbox.Checked = false;
    }

    /// <summary>
    /// Stop the selected services and write the outcome to the audit log
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnStop_Click(object sender, EventArgs e)
    {
        // Clearing the shared error buffer and both lists keeps names from an earlier request out
        // of this one.
        errorString.Length = 0;
        errorList.Clear();
        successList.Clear();
        foreach (GridViewRow grvr in gridServices.Rows)
        {
            CheckBox chkBox = (CheckBox)grvr.FindControl("chkBoxService");
            if (chkBox != null)
            {
                if (chkBox.Checked)
                {
                    // Column 1 holds the ServiceName field, which is passed as the service to
                    // stop.
                    if (!clsCommon.StopService(grvr.Cells[1].Text, out errorString))
                    {
                        errorList.Add(grvr.Cells[1].Text + " : " + errorString.ToString());
                        lblError.Visible = true;
                        errorImg.Visible = true;
                    }
                    else
                    {
                        successList.Add(grvr.Cells[1].Text);
                        // A success leaves the error image shown for an earlier failure.
                        errorImg.Visible = errorList.Count > 0;
                    }

                }
            }
        }
        // An audit entry is written whenever a service was attempted; errorString holds only
        // what the last call returned, and a clean stop may return none.
        if (errorList.Count + successList.Count > 0)
        {
            //For OCF Auditlog
            if (errorList.Count > 0 && successList.Count > 0)
            {
                // Mixed outcome: failed names with their messages come first, then stopped names,
                // all comma-joined.
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                           EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_008,
                           new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                           EventOutcomeIndicatorEnumeration.kExecutionError,
                           string.Format("User {0} has requested to stop services.Error in stopping services : {1}. Services stopped : {2}", UIUser, String.Join(",", errorList), String.Join(",", successList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
            else if (successList.Count == 0 && errorList.Count > 0)
            {
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                           EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_008,
                           new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                           EventOutcomeIndicatorEnumeration.kExecutionError,
                           string.Format("User {0} has requested to stop services.Error in stopping services : {1}", UIUser, String.Join(",", errorList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
            else
            {
                // Reached when errorList is empty, so this entry reports only successes with
                // kExecutionSuccess.
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                           EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_008,
                           new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                           EventOutcomeIndicatorEnumeration.kExecutionSuccess,
                           string.Format("User {0} has requested to stop services.Services stopped : {1}", UIUser, String.Join(",",successList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
        }

        // Runs whether or not anything was stopped, so the grid is refreshed after every Stop
        // click.
        pageReFresh(sender, gridServices);
    
    }

    /// <summary>
    /// Start the checked services and write the outcome to the audit log; it follows btnStop_Click
    /// step for step, with SMARTCARDCTRLPANEL_007 as the transaction type.
    /// </summary>
    protected void btnStart_Click(object sender, EventArgs e)
    {
        errorString.Length = 0;
        errorList.Clear();
        successList.Clear();
         foreach (GridViewRow grvr in gridServices.Rows)
        {
            CheckBox chkBox = (CheckBox)grvr.FindControl("chkBoxService");
            if (chkBox != null)
            {
                if (chkBox.Checked)
                {
                    if (!clsCommon.StartService(grvr.Cells[1].Text, out errorString))
                    {
                        errorList.Add(grvr.Cells[1].Text + " : " + errorString.ToString());
                        lblError.Visible = true;
                        errorImg.Visible = true;
                    }
                    else
                    {
                        successList.Add(grvr.Cells[1].Text);
                        errorImg.Visible = errorList.Count > 0;
                    }
                }
            }
        }
        // Same rule as for stopping: an entry whenever a service was attempted.
        if (errorList.Count + successList.Count > 0)
        {
            //For OCF Auditlog
            if (errorList.Count > 0 && successList.Count > 0)
            {
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                          EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_007,
                          new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                          EventOutcomeIndicatorEnumeration.kExecutionError,
                          string.Format("User {0} has requested to start services. Error in starting services : {1}. Services started : {2} ", UIUser, String.Join(",", errorList), String.Join(",", successList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
            else if (successList.Count == 0 && errorList.Count > 0)
            {
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                          EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_007,
                          new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                          EventOutcomeIndicatorEnumeration.kExecutionError,
                          string.Format("User {0} has requested to start services. Error in starting services : {1}", UIUser, String.Join(",", errorList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
            else
            {
                BCCWebAuditEvent workflowEvent = new BCCWebAuditEvent(
                          EventTransactionTypeEnumeration.SMARTCARDCTRLPANEL_007,
                          new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                          EventOutcomeIndicatorEnumeration.kExecutionSuccess,
                          string.Format("User {0} has requested to start services. Services started : {1}", UIUser, String.Join(",",successList))));
                BCCEventLog.LogEvent(workflowEvent);
            }
        }
         // Refreshes the grid after every Start click, including when no service was checked.
         pageReFresh(sender, gridServices);
    }
    #endregion
}
