using BCC.Core;
public partial class AgentSettings : System.Web.UI.Page
{
}
