/*
 * Declares the server controls of an information panel: a shop image, caption labels, value labels
 * for name, phone, service area, score, address and detail, and a star panel. Page_Load is empty,
 * so this class assigns no values to any of them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Controls_HotelInformation : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Image ImgShop;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label LabelShopName;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label LabelPhone;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label LabelServiceArea;
    protected global::System.Web.UI.WebControls.Label Label3;
    /// <summary>
    /// This is a Panel despite the Label prefix; in ShopsDisplay a panel with the same ID has its
    /// width set to draw a score bar.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Label_Shop_Star;
    protected global::System.Web.UI.WebControls.Label LabelScore;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Label LabelAddress;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.Label LabelShopDetail;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::ProfileCommon Profile {
        get {
            // The cast throws InvalidCastException if the current profile object is not a
            // ProfileCommon.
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

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
