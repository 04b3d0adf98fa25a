/*
 * A search box that sends the trimmed, URL-encoded keywords to the search results page; blank
 * input does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Controls_SearchControl : System.Web.UI.UserControl
{
    protected TextBox KeyWords;
    protected ImageButton SiteSearchButton;

    protected global::ProfileCommon Profile
    {
        get { return (global::ProfileCommon)Context.Profile; }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)(Context.ApplicationInstance);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Unnamed_Click(object sender, ImageClickEventArgs e)
    {
        if (KeyWords.Text.Trim() == "") return;
        // For example, " tea cup " redirects to ~/SearchResult.aspx?keywords=tea+cup.
        Response.Redirect("~/SearchResult.aspx?keywords=" + Server.UrlEncode(KeyWords.Text.Trim()));
    }
}
