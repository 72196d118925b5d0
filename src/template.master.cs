/*
 * Two master page classes; content pages use Template to set the signed-in user's name and to show
 * or hide logout.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using System.Data.SqlClient;
public partial class _template : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}

public partial class Template : System.Web.UI.MasterPage
{
    public bool 
        IsLogoutEnabled
    {
        get
        {
            // The getter reads only the button, while the setter also sets the panel.
            return btnLogout.Visible;
        }
        set
        {
            // The logout button and the user information panel are shown or hidden together.
            btnLogout.Visible = value;
            UserInformation.Visible = value;
        }
    }

    public string
        UIUser
    {
        get
        {
            // The name is held in the lblUserName label inside UserInformation, so it is hidden
            // together with logout.
            return ((Label)UserInformation.FindControl("lblUserName")).Text;
        }
        set
        {
            ((Label)UserInformation.FindControl("lblUserName")).Text = value;
        }
    }

    #region EventHandlers
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion
}
