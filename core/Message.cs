using System.Web;
using System.Web.UI;

namespace BCC.Core
{
    /// <summary>The icon that a message is shown with.</summary>
    public enum SystemIcons
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// A notice shown to the user at the top of a page's form.
    /// </summary>
    public class Message
    {
        private readonly string text;
        private readonly SystemIcons icon;

        public Message(string text, SystemIcons icon)
        {
            this.text = text;
            this.icon = icon;
        }

        public void AttachTo(Page page)
        {
            Control container = (Control)page.Form ?? page;
            container.Controls.Add(new LiteralControl(
                "<div class=\"message " + icon.ToString().ToLowerInvariant() + "\">" +
                HttpUtility.HtmlEncode(text) + "</div>"));
        }
    }
}
