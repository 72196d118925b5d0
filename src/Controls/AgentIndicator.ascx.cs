/*
 * Picks a coloured 150-pixel slider image from the Status string when the control loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_AgentIndicator : System.Web.UI.UserControl
{
    private string status = "";

    /// <summary>
    /// The agent's status, shown as a coloured slider.
    /// </summary>
    public string Status
    {
        get { return status; }
        // Null is stored as empty, so ToUpper below cannot meet null, and empty ends up grey.
        set { status = value ?? ""; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        sliderImg.Width = new Unit("150px");
        // The comparison ignores case through ToUpper: "online" gives green, DOWN red, STOPPED
        // yellow, and anything else grey.
        if (Status.ToUpper() == "ONLINE")
        {
            sliderImg.ImageUrl = "~/Images/GreenSliderFull.png";
        }
        else if(Status.ToUpper() =="DOWN")
        {
            sliderImg.ImageUrl = "~/Images/RedSliderFull.png";            
        }
        else if (Status.ToUpper() == "STOPPED")
        {
            sliderImg.ImageUrl = "~/Images/YellowSliderFull.png";
        }
        else
            sliderImg.ImageUrl = "~/Images/GreySliderFull.png";
    }
}
