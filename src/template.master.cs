using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
public partial class _template : System.Web.UI.MasterPage
{
    /// <summary>
    /// Empty handler; the master page does no per-request work, so content pages set their own
    /// captions and status.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
