/*
 * Loads an XML configuration text from a remote agent into an editable text area, lets users
 * validate and send it back, load a template, and view status links and an adapter list. Page_Load
 * points the agent at the configured URL and timeout on every request, then on the first request
 * only clears the message area, builds the status links for Administrator or Auditor users and
 * fills the configuration and adapter list. The submit and save handlers share one sequence: show
 * a progress message, trim and parse the text, send it to the agent, then report the result. They
 * report through lblError, the two images and the upError panel, and they keep the three buttons'
 * enabled state in step.
 */
#region Using Statement
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.IO;
using System.Xml;

using BCC.Core.Domains;
#endregion

public partial class DeploymentConfiguration : System.Web.UI.Page
{
    #region private data member/properties
    /// <summary>
    /// A new agent is created with each page instance, so Page_Load must set its Timeout and Url
    /// before any click handler uses it; ASP.NET runs Page_Load before postback event handlers.
    /// </summary>
    private BonusTalkAgent.BonusTalkAgent agent = new BonusTalkAgent.BonusTalkAgent();
    #endregion


    #region Protected Functions

    //Function to make Grid row clickable
    protected void GridViewRowClick(object sender, GridViewRowEventArgs e)
    {
        // Only data rows get the pointer cursor and tooltip; header and footer rows pass through
        // to the link building below.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes["onmouseover"] = "this.style.cursor='pointer';";
            e.Row.ToolTip = "Click row to view details";
        }
        // Every call builds a new placeholder with one anchor per data row then in
        // UserActivityGrid: cell 3 is the href and cell 2 the text. Placeholders added by earlier
        // calls stay in linkButtonGroup.
        PlaceHolder ph = new PlaceHolder();
        for (int i = 0; i < UserActivityGrid.Rows.Count; ++i)
        {
            if (UserActivityGrid.Rows[i].RowType == DataControlRowType.DataRow)
            {
                ph.Controls.Add(new LiteralControl(
                 string.Format(@"<a href='{0}' target='_blank'>{1}</a> ",
                     UserActivityGrid.Rows[i].Cells[3].Text,
                     UserActivityGrid.Rows[i].Cells[2].Text)
                ));
                // A separator follows each data row except the last index; with 3 rows, rows 0 and
                // 1 get one and row 2 does not.
                if ((i + 1) < UserActivityGrid.Rows.Count)
                    ph.Controls.Add(new LiteralControl("&nbsp;&nbsp;"));
            }
        }
        linkButtonGroup.Controls.Add(ph);
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // The error image is shown and the buttons disabled before the work starts, so the
            // XmlException branch below inherits that image state.
            lblError.Visible = true;
            errorImg.Visible = true;
            okImg.Visible = false;
            submit.Enabled = false;
            enableDisableLinks(false);
            lblError.ForeColor = System.Drawing.Color.Black;
            lblError.Text = "Configuration is being updated...... Please wait until process completed";
            lblError.DataBind();
            upError.Update();
            // A browser posts back the indentation that Mono renders before the text; XML allows none before its declaration.
            configXmlText.Text = configXmlText.Text.TrimStart();
            // The parsed document is only used as a check and then discarded. With XmlResolver set
            // to null, no external resources are fetched, and malformed text throws XmlException
            // before the agent is called.
            StringReader reader = new StringReader(configXmlText.Text);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(reader);
            // Request.UserHostAddress is passed along with the text. The appended tag means the
            // text sent differs from the text that was just parsed.
            agent.ExecuteUpdateConfig(configXmlText.Text + "<BR/>", Request.UserHostAddress); // This additional <br>is being added to resolve the missing linebreak issue
            
            errorImg.Visible = false;
            okImg.Visible = true;
            lblError.Text = "Configuration updated successfully";
            submit.Enabled = true;
            enableDisableLinks(true);
            lblError.DataBind();
            upError.Update();
        }
        catch (System.Xml.XmlException exp)
        {
            // This branch leaves errorImg visible and okImg hidden, as set at the start of the
            // try.
            lblError.ForeColor = System.Drawing.Color.Red;
            lblError.Text = "Please recheck the Configuration file contents, invalid XML: " + exp.Message;
            submit.Enabled = true;
            enableDisableLinks(true);
            lblError.DataBind();
            upError.Update();
        }
        catch (Exception exp)
        {
            // If updating the controls itself fails, the fallback combines both messages. It
            // re-enables no buttons and skips the panel update.
            try
            {
                errorImg.Visible = true;
                okImg.Visible = false;
                submit.Enabled = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = exp.Message;
                enableDisableLinks(true);
                lblError.DataBind();
                upError.Update();
                return;
            }

            catch (Exception e1)
            {
                lblError.Visible = true;
                errorImg.Visible = true;
                okImg.Visible = false;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = exp.Message + " Inner Exception: " + e1.Message;
            }
        }
    }

    /// <summary>
    /// The list is bound and shown only when the first table has rows. With an empty table, a
    /// status containing "ERROR" is shown to Administrators only. With no tables, nothing is shown.
    /// </summary>
    private void PopulateAdapterDetails()
    {
        string status;
        DataSet adapters = agent.ExecuteGetAdapterList(out status);
        if (adapters.Tables.Count > 0)
        {
            if (adapters.Tables[0].Rows.Count > 0)
            {
                adapterList.DataSource = adapters;
                adapterList.DataBind();
                adapterPanel.Visible = true;
            }
            else if (status.Contains("ERROR"))
            {
                if(Context.User.IsInRole(Core.Administrator))
                    setErrorMessage(status);
            }
        }
    }

    /// <summary>
    /// All three buttons start disabled and are re-enabled only for Administrators when the agent
    /// returns non-empty text. An empty string leaves the text area panels as they were.
    /// </summary>
    private void PopulateConfiguration()
    {
        string configXml;
        bool isXmlConfigFound=false;
        submit.Enabled = false;
        save.Enabled = false;
        template.Enabled = false;
        configXml = agent.ExecuteGetConfig();
        if (configXml != "")
        {
            configXmlText.Text = configXml;
            pXmlConfig.Visible = true;
            upTextArea.Visible = true;
            configXmlText.DataBind();
            if (Context.User.IsInRole(Core.Administrator))
            {
                enableDisableLinks(true);
                submit.Enabled = true;
                save.Enabled = true;                
                template.Enabled = true;
            }
            isXmlConfigFound = true;

        }
        if (isXmlConfigFound)
        {
            upTextArea.Update();
        }
    }


    /// <summary>
    /// Enables or disables submit, save and template together.
    /// </summary>
    private void enableDisableLinks(bool isEnabled) 
    {
    
        save.Enabled = isEnabled;
        template.Enabled = isEnabled;
        submit.Enabled = isEnabled;
    }
    
    /// <summary>
    /// Unlike the click handlers, this does not call upError.Update, so the message appears only
    /// where the error panel is rendered as part of the normal response.
    /// </summary>
    private void setErrorMessage(string message)
    {
        lblError.Visible = true;
        errorImg.Visible = true;
        okImg.Visible = false;
        lblError.ForeColor = System.Drawing.Color.Red;
        lblError.Text = message;
        lblError.DataBind();

    }
    /// <summary>
    /// Passing true requests the Web Auth Services status and false the Service Broker status. Each
    /// link's URL is read from the "URL" column of the first row of the first table.
    /// </summary>
    private void PopulateFrameworkLinks()
    {
        try
        {
            DataSet WebAuthServicesStatus = agent.ExecuteGetStatus(true);
            DataSet ServiceBrokerStatus = agent.ExecuteGetStatus(false);

            LinkButton link;

            link = new LinkButton();
            link.ID = "WebAuthServicesStatus";
            link.Text = "Get Web Auth Services Status";
            // The client script opens a popup and returns false, which stops the LinkButton from
            // posting back.
            link.OnClientClick = "var wnWebAuthServicesStatus = window.open('" + WebAuthServicesStatus.Tables[0].Rows[0]["URL"].ToString() + "','WebAuthServicesStatus','status=1,toolbar=0,width=700,height=500,scrollbars=1,resizable=1,left=100,top=100'); wnWebAuthServicesStatus.focus();return false;";
            link.CssClass = "linkConfig";
            link.ToolTip = "Click to view Web Auth Services status";
            linkButtonGroup.Controls.Add(new LiteralControl(" "));
            linkButtonGroup.Controls.Add(link);



            // If reading the second URL throws, the first link has already been added and stays on
            // the page. The exception message is shown only to Administrators.
            link = new LinkButton();
            link.ID = "ServiceBrokerStatus";
            link.Text = "Get Service Broker Status";
            link.OnClientClick = "winMachineStatus = window.open('" + ServiceBrokerStatus.Tables[0].Rows[0]["URL"] + "','ServiceBrokerStatus','status=1,toolbar=0,width=700,height=500,scrollbars=1,resizable=1,left=100,top=100'); winMachineStatus.focus();return false;";
            link.CssClass = "linkConfig";
            link.ToolTip = "Click to view Service Broker status ";
            linkButtonGroup.Controls.Add(new LiteralControl(" "));

            linkButtonGroup.Controls.Add(link);

            linkButtonGroup.Controls.Add(new LiteralControl("  &nbsp;"));
        }
        catch (Exception ex)
        {
            if (Context.User.IsInRole(Core.Administrator))
            setErrorMessage(ex.Message);
        }

    }
    #endregion

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Convert.ToInt32 returns 0 for a missing (null) setting and throws FormatException for
        // non-numeric text. These settings are applied on postbacks too, because the agent is new
        // on each request.
        agent.Timeout = System.Convert.ToInt32(Core.GetAppSetting("WebServiceTimeouts"));
        agent.Url = Core.GetAppSetting("BCCServiceURL");
        // On postbacks the text area keeps the posted text rather than being refilled from the
        // agent.
        if (!Page.IsPostBack)
        {
            lblError.Visible = false;
            errorImg.Visible = false;
            okImg.Visible = false;
            lblError.Text = "";
            lblError.DataBind();
          // Status links are limited to these two roles. The configuration and adapter list below
          // are loaded for every user, but editing is enabled only for Administrators.
          if (Context.User.IsInRole(Core.Administrator) || Context.User.IsInRole(Core.Auditor))
            {
                upError.Update();
                PopulateFrameworkLinks();
            }

            PopulateConfiguration();
            PopulateAdapterDetails();
        }
    }
    #endregion

    #region Additional Controls
    /// <summary>
    /// Save 
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Same sequence as btnSubmit_Click, except the three buttons are set one by one instead of
        // through enableDisableLinks.
        try
        {
            lblError.Visible = true;
            errorImg.Visible = true;
            okImg.Visible = false;
            submit.Enabled = false;
            save.Enabled = false;
            template.Enabled = false;
            lblError.ForeColor = System.Drawing.Color.Black;
            lblError.Text = "Configuration is being updated...... Please wait until process completed";
            lblError.DataBind();
            upError.Update();
            // A browser posts back the indentation that Mono renders before the text; XML allows none before its declaration.
            configXmlText.Text = configXmlText.Text.TrimStart();
            StringReader reader = new StringReader(configXmlText.Text);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(reader);
            agent.ExecuteUpdateConfig(configXmlText.Text + "<BR/>", Request.UserHostAddress); // This additional <br>is being added to resolve the missing linebreak issue
          
            errorImg.Visible = false;
            okImg.Visible = true;
            lblError.Text = "Configuration updated successfully";
            submit.Enabled = true;
            save.Enabled = true;
            template.Enabled = true;
            lblError.DataBind();
            upError.Update();
        }
        catch (System.Xml.XmlException exp)
        {
            // As with submit, the error image set at the start stays visible.
            lblError.ForeColor = System.Drawing.Color.Red;
            lblError.Text = "Please recheck the Configuration file contents, invalid XML: " + exp.Message;           
            submit.Enabled = true;
            save.Enabled = true;
            template.Enabled = true;
            lblError.DataBind();
            upError.Update();
        }
        catch (Exception exp)
        {
            // The inner catch shows both messages but leaves the buttons disabled and does not
            // refresh upError.
            try
            {
                errorImg.Visible = true;
                okImg.Visible = false;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = exp.Message;
                submit.Enabled = true;
                save.Enabled = true;
                template.Enabled = true;
                lblError.DataBind();
                upError.Update();
                return;
           }
            
            catch (Exception e1)
            {
                lblError.Visible = true;
                errorImg.Visible = true;
                okImg.Visible = false;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = exp.Message + " Inner Exception: " + e1.Message;
            }
        }
    }

    /// <summary>
    /// Template 
    /// </summary>
    protected void btnTemplate_Click(object sender, EventArgs e)
    {
        // Replaces the editor text with the agent's template. Nothing is stored until the user
        // submits or saves it.
        try
        {
            lblError.ForeColor = System.Drawing.Color.Black;
            errorImg.Visible = false;
            okImg.Visible = false;
            configXmlText.Text = agent.ExecuteGetTemplate();
            lblError.Visible = false;
            upTextArea.Update();
        }
        catch (Exception exp)
        {
            // On failure upTextArea is not refreshed, so the previous text stays in the editor.
            lblError.Visible = true;
            errorImg.Visible = true;
            lblError.ForeColor = System.Drawing.Color.Red;
            lblError.Text = exp.Message;
        }
    }    
  
   
    #endregion


}
