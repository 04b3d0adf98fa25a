/*
 * Renders a list of shops handed in through DataSource. For each shop row it draws the shop's
 * average comment score as a star bar and as a text rating. GetShopUrlByShopId maps a shop's type
 * to the page that shows it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;
using NorriTo.Model;
public class Controls_ShopsDisplay : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Repeater Rep_Shop_List;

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

    public int ShopTypeId;
    /// <summary>
    /// Overwritten with each row's score during binding, so after binding it holds the last row's
    /// score.
    /// </summary>
    public float itemScore = 50;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

        }
    }

    public object DataSource
    {
        get { return Rep_Shop_List.DataSource; }
        // Assigning binds immediately; reading returns the repeater's current data source.
        set { Rep_Shop_List.DataSource = value; Rep_Shop_List.DataBind(); }
    }



    protected void Rep_Shop_List_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        Comment comment = new Comment();
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {

            Label LabelShopScore = e.Item.FindControl("Label_Shop_Score") as Label;
            Panel panelShopScore = e.Item.FindControl("Label_Shop_Star") as Panel;

            NorriTo.Model.ShopInfo shopInfo = (NorriTo.Model.ShopInfo)e.Item.DataItem;
            // The average is looked up by the shop id together with the "shop" kind.
            itemScore = comment.GetAvgScore(shopInfo.ShopId, "shop");
            // The bar is scaled so that a score of 5 gives 115: a score of 4 gives 4 / 5 × 115 =
            // 92, which is rounded to a whole number and parsed as 92 pixels.
            float width = (itemScore / 5)*115;
            panelShopScore.Width = System.Web.UI.WebControls.Unit.Parse(width.ToString("0"));
            // The "0.#" format keeps at most one decimal, so 4 shows as "4" and 3.5 as "3.5",
            // followed by the suffix.
            LabelShopScore.Text = string.Format("{0}星",itemScore.ToString("0.#"));

        }
    }

    public string GetShopUrlByShopId(int shopId)
    {
        string str = "";
        Shop shop = new Shop();
        NorriTo.Model.ShopInfo shopInfo = shop.GetShop(shopId);

        // Types 1 and 2 both map to Shop, 3 to Medium, 4 to Life and 5 to Hotel; any other type
        // leaves the prefix empty and gives ".aspx?id=…". For example, shop 8 of type 3 gives
        // Medium.aspx?id=8.
        if (shopInfo.ShopTypeId == 1)
        {
            str = "Shop";
        }
        if (shopInfo.ShopTypeId == 2)
        {
            str = "Shop";
        }
        if (shopInfo.ShopTypeId == 3)
        {
            str = "Medium";
        }
        if (shopInfo.ShopTypeId == 4)
        {
            str = "Life";
        }
        if (shopInfo.ShopTypeId == 5)
        {
            str = "Hotel";
        }

        str = str + ".aspx?id=" + shopId.ToString();

        return str;
    }
}
