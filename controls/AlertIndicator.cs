using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BCC.Controls
{
    /// <summary>
    /// Shows a status as an image: ok for Running, error for Stopped, and the loading image for
    /// any other (pending) status.
    /// </summary>
    public class AlertIndicator : Image
    {
        public string Status
        {
            get { return (string)ViewState["Status"] ?? ""; }
            set { ViewState["Status"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Status.Equals("Running", StringComparison.OrdinalIgnoreCase))
                ImageUrl = "~/Images/ok.png";
            else if (Status.Equals("Stopped", StringComparison.OrdinalIgnoreCase))
                ImageUrl = "~/Images/error.png";
            else
                ImageUrl = "~/Images/loading.gif";
            AlternateText = Status;
            ToolTip = Status;
        }
    }
}
