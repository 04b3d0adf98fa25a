/*
 * Shows the notice of the shop named by the id query string, trimmed of surrounding whitespace.
 * With no id a fixed placeholder text is shown. When the id does not parse or reading the notice
 * throws, the exception is swallowed and Notice keeps its markup text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;

using NorriTo.Web;
using NorriTo.Model;

public class Controls_SharePanel : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Label Notice;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::ProfileCommon Profile {
        get {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }

    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    Shop shop = new Shop();
    int shopId;
    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!string.IsNullOrEmpty(Request.QueryString["id"]))
        {
            try
            {
                // This runs on every request, postbacks included, so the notice is read again each
                // time.
                shopId = Int32.Parse(Request.QueryString["id"]);
               
                Notice.Text = shop.GetShop(shopId).Notice.Trim();              
            }
            catch { }
        }
        else
        {
            Notice.Text = "暂无公告";
        }

    }
}
