/*
 * Shows one shop's details for the id in the query string. These are its name, description,
 * address and phone, a comma-joined list of served school names, the average star score with
 * comment count, and optionally the ship time. The Shop, Comment and Address business objects are
 * created on first bind. Binding runs only on the first request, so showShippingTime must be set
 * before Page_Load to have any effect. ShopImgUrl returns the shop image path made relative to the
 * application.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Controls_ShopDetail : System.Web.UI.UserControl
{
    protected Label LabelShopName;
    protected Label Label3;
    protected Panel Label_Shop_Star;
    protected Label LabelScore;
    protected Label Label2;
    protected Label LabelServiceArea;
    protected Label Label7;
    protected Label LabelShipTime;
    protected Label Label4;
    protected Label LabelPhone;
    protected Label Label5;
    protected Label LabelAddress;
    protected Label Label6;
    protected Label LabelShopDetail;

    private NorriTo.BLL.Shop shop;
    private NorriTo.BLL.Comment comment;
    private NorriTo.BLL.Address address;
    /// <summary>
    /// Stays -1 without an id parameter, which skips binding; a non-numeric id makes int.Parse
    /// throw in Page_Load.
    /// </summary>
    private int shopId = -1;
    private string shopImgUrl;
    public bool showShippingTime;
    protected ProfileCommon Profile
    {
        get
        {
            return (ProfileCommon)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    public string ShopImgUrl
    {
        get { return urlconvertor(this.shopImgUrl); }
        set { this.shopImgUrl = value; }
    }
    //URL转换成相对地址
    private string urlconvertor(string imageUrl)
    {
        if (imageUrl != null)
        {
            string path = Server.MapPath(HttpContext.Current.Request.ApplicationPath);
            string url = imageUrl.Replace(path, "");
            url = url.Replace("\\", "/");
            return url.Replace("~/", "");
        }
        return null;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["id"] != null)
        {
            shopId = int.Parse(Request.QueryString["id"].Trim());
        }
        if (!IsPostBack)
        {
            ShopDataBind();
        }
    }

    private void ShopDataBind()
    {
        if (shopId > 0)
        {
            if (this.shop == null)
                this.shop = new NorriTo.BLL.Shop();
            if (this.comment == null)
                this.comment = new NorriTo.BLL.Comment();
            if (this.address == null)
                this.address = new NorriTo.BLL.Address();

            NorriTo.Model.ShopInfo shopInfo = shop.GetShop(shopId);

            // The image path is recorded before the null check so that ShopImgUrl yields null for
            // a missing shop.
            shopImgUrl = shopInfo == null ? null : shopInfo.Image;
            // The ship-time labels are shown or hidden even when the shop record is missing.
            if (showShippingTime)
            {
                this.Label7.Visible = true;
                this.LabelShipTime.Visible = true;
            }
            else
            {
                this.Label7.Visible = false;
                this.LabelShipTime.Visible = false;
            }
            if (shopInfo == null)
                return;
            this.LabelShopName.Text = shopInfo.Name;
            this.LabelShopDetail.Text = shopInfo.Description;
            this.LabelAddress.Text = shopInfo.Address;
            this.LabelPhone.Text = shopInfo.Phone;
            LabelServiceArea.Text = "";
            bool first = true;
            // Names are joined with a full-width comma, so schools A, B and C give "A，B，C".
            foreach (int addressId in shopInfo.Schools)
            {
                NorriTo.Model.AddressInfo tmpAddress = address.GetAddress(addressId);

                if (first)
                    first = false;
                else
                    LabelServiceArea.Text += "，";
                LabelServiceArea.Text += tmpAddress.Name;
            }
            float score = comment.GetAvgScore(shopId, "shop");
            LabelShipTime.Text = string.Format("{0}分钟", comment.GetShopShipTime(shopId).ToString("0"));
            int count = comment.GetCommentsByType(shopId, "shop").Count;
            // The "0.#" format drops a zero decimal, so an average of 4 with 8 comments shows
            // "4星(8人评价)".
            LabelScore.Text = score.ToString("0.#") + "星(" + count + "人评价)";
            // The star bar width scales the 0 to 5 average to 0 to 115 pixels, so 4.0 gives 92.
            Label_Shop_Star.Width = (int)(score / 5d * 115d);
        }
    }

}
