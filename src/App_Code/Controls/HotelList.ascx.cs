/*
 * Lists the items of the shop given by the query string id, binding them into a repeater on the
 * first request only.
 */
using System;
using System.Web;
using System.Web.UI;
using NorriTo.Model;
using NorriTo.BLL;
using System.Web.UI.WebControls;

public partial class Controls_HotelList : UserControl
{
    int shopId = -1;
    Item item;
    ItemType itemType;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["id"] != null)
        {
            // int.Parse throws on a non-numeric id; a missing id leaves shopId at -1.
            shopId = int.Parse(Request.QueryString["id"]);
        }
        if (!IsPostBack)
        {
            ItemListDataBind();
        }
    }
    private void ItemListDataBind()
    {
        if (item == null)
        {
            item = new Item();
        }

        // Ids of zero or less, including the default -1, leave the repeater unbound.
        if (shopId > 0)
        {
            RepItemList.DataSource = item.GetItemsByShop(shopId);
            RepItemList.DataBind();
        }
    }
}
