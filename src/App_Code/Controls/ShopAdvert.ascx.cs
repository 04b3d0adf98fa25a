/*
 * Binds up to a configured number of a shop's advertisements, taking the shop from the id query
 * string and keeping only those with Priority below 5; binding happens on the first load only.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;


public class Controls_ShopAdvert : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Repeater RepAdvertData;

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

    Advertisement advert = new Advertisement();

    int shopId;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            AdvertDataBind();
        }
    }

    private void AdvertDataBind()
    {
        int advertCount = 0;
        // A missing or non-numeric ShopAdvertCount setting falls back to 5.
        if (!int.TryParse(ConfigurationManager.AppSettings["ShopAdvertCount"], out advertCount))
        {
            advertCount = 5;
        }

        // Without an id the repeater is left unbound and renders no rows; a non-numeric id returns
        // the same way.
        if (!string.IsNullOrEmpty(Request.QueryString["id"]))
        {
            try
            {
                shopId = Int32.Parse(Request.QueryString["id"]);
            }
            catch { return; }
            // The priority filter runs after the count-limited fetch, so fewer rows than
            // advertCount can show: with 5 fetched and two at priority 5 or more, three are bound.
            RepAdvertData.DataSource = advert.GetAdvertisementsByShop(shopId, advertCount, false).Where(p => p.Priority < 5);
            RepAdvertData.DataBind();
        }
    }
}
