/*
 * Code-behind for a user bar made of a login view and an image; all its content comes from markup,
 * and a host page can set currentPage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Controls_UserBarControl : System.Web.UI.UserControl
{
    protected LoginView lgnView;
    protected HtmlImage Img1;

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

    public int currentPage;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
