using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    /// <summary>
    /// The search control of the BAM page: a box for the text and a button. It is built in code and
    /// compiled with the page's class into the BAM pages assembly.
    /// </summary>
    public class controls_searchcontrol_ascx : UserControl
    {
        private readonly TextBox txtSearch = new TextBox();
        private readonly Button btnSearch = new Button();

        public controls_searchcontrol_ascx()
        {
            txtSearch.ID = "txtSearch";
            btnSearch.ID = "btnSearch";
            btnSearch.Text = "Search";
            Controls.Add(new LiteralControl("Map name: "));
            Controls.Add(txtSearch);
            Controls.Add(new LiteralControl(" "));
            Controls.Add(btnSearch);
        }

        /// <summary>The text to search for, as the user entered it.</summary>
        public string SearchText
        {
            get { return txtSearch.Text.Trim(); }
        }
    }
}
