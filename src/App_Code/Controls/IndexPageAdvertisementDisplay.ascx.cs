/*
 * Shows up to six advertisement images in fixed slots. Assigning Advertisments records the first
 * entry's shop type and at once copies each entry's Image into Image1 to Image6 in list order.
 * Title is kept in view state so it survives postbacks, while the other settings are plain fields
 * that a host must set on every request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class Controls_IndexPageAdvertisementDisplay : System.Web.UI.UserControl
{
    protected Image Image1;
    protected Image Image2;
    protected Image Image3;
    protected Image Image4;
    protected Image Image5;
    protected Image Image6;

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

    string titleUrl = "";
    string sideBarColor = "";
    /// <summary>
    /// Indexed by shop type id, so type 4 gives "Life"; index 0 holds "none".
    /// </summary>
    public string[] shopFlagName = { "none", "Shop", "Shop", "Medium", "Life", "Hotel" };
    private string title = "未指定标题";
    public int shopType;
    public string SideBarColor
    {
        set
        {
            sideBarColor = value;
        }

        get { return this.sideBarColor; }
    }
    public string TitleUrl
    {
        set
        {
            titleUrl = value;
        }
        get { return this.titleUrl; }
    }

    public string Title
    {
        get { return this.title; }
        set
        {
            this.title = value;
            // Writing view state here, together with the restore in Page_Load, brings a title set
            // on the first request back on postbacks.
            this.ViewState["Title"] = this.title;
        }
    }

    IList<NorriTo.Model.AdvertisementInfo> advertisements;
    public IList<NorriTo.Model.AdvertisementInfo> Advertisments
    {
        get { return this.advertisements; }
        set
        {
            this.advertisements = value;
            // For an empty list, shopType keeps its default of 0.
            if (advertisements.Count > 0)
                shopType = advertisements[0].ShopTypeId;
            AdvertisementDataBind();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The first load stores the current title; a postback puts the stored title back in place
        // of the field's default.
        if (ViewState["Title"] == null)
            ViewState["Title"] = Title;
        else
            Title = ViewState["Title"].ToString();
    }
    private void AdvertisementDataBind()
    {
        // With fewer than six ads, the first missing index throws and the exception is swallowed.
        // For example, three ads fill Image1 to Image3, and the later slots keep their markup
        // URLs.
        try
        {
            Image1.ImageUrl = advertisements[0].Image;
            Image2.ImageUrl = advertisements[1].Image;
            Image3.ImageUrl = advertisements[2].Image;
            Image4.ImageUrl = advertisements[3].Image;
            Image5.ImageUrl = advertisements[4].Image;
            Image6.ImageUrl = advertisements[5].Image;
        }
        catch { }
    }
}
