/*
 * Shows one item chosen by the query string id and lets the visitor toggle it in their profile
 * favorites or go back to its shop's page. Page_Load rebinds on every request, postbacks included,
 * so the item field is already filled when the button handlers read the Item property. Bad ids and
 * unknown items redirect to the not-found page.
 */
using System;
using NorriTo.BLL;
using NorriTo.Model;
using System.Web.UI.WebControls;
public partial class Controls_ItemDetail : System.Web.UI.UserControl
{
    NorriTo.BLL.Item items;
    NorriTo.Model.ItemInfo item;

    /// <summary>
    /// Set true in ItemDataBind only for items whose shop type, compared case-insensitively, is
    /// shop, market or life.
    /// </summary>
    public bool showAddToCart = false;

    /// <summary>
    /// 商品信息
    /// </summary>
    public ItemInfo Item 
    {
        get 
        {
            // Loads from the query string id only when ItemDataBind has not already filled the
            // field.
            if (item == null) 
            {
                int itemId = 0;
                try
                {
                    itemId = int.Parse(Request.QueryString["id"].ToString());
                }
                catch
                {
                    Response.Redirect("~/ErrorPage/PageNotFound.aspx");
                    return null;
                }
                if (items == null)
                {
                    items = new Item();                
                }
                else 
                {
                    Response.Redirect("~/ErrorPage/PageNotFound.aspx");
                }
                item = items.GetItem(itemId);            
            }
            return item;
        }        
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ItemDataBind();
    }

    private void ItemDataBind()
    {
        // When the id parameter is absent, itemId stays 0 and GetItem is asked for item 0.
        int itemId = 0;
        if (Request.QueryString["id"] != null)
        {
            try
            {
                itemId = int.Parse(Request.QueryString["id"].ToString());
            }
            catch 
            {
                Response.Redirect("~/ErrorPage/PageNotFound.aspx");
                return;
            }
        }
        if (items == null)
        {
            items = new Item();
        }

        item = items.GetItem(itemId);

        if (item != null)
        {
            ItemImage.ImageUrl = item.Image;
            LabelItemName.Text = item.Name;            
            // Prices get the yuan sign appended, so a price of 12.5 shows as 12.5元.
            LabelItemListPrice.Text = string.Format("{0}元", item.ListPrice);
            LabelItemUnitCost.Text = string.Format("{0}元", item.UnitPrice);
            LabelItemDescn.Text = item.Descn;
            if (item.ShopType.ToLower().Equals("shop") || item.ShopType.ToLower().Equals("market") || item.ShopType.ToLower().Equals("life"))
            {
                showAddToCart = true;
            }

            // The button caption reflects the current favorite state, which the click handler
            // flips.
            if (Profile.FavoriteList.Has(item.Id))
            {
                Button_Add_To_Favorite.Text = "已收藏";
            }
            else
            {
                Button_Add_To_Favorite.Text = "加入收藏";
            }
        }
        else 
        {
            Response.Redirect("~/ErrorPage/PageNotFound.aspx");
        }
    }

    protected void Button_Add_To_Favorite_Click(object sender, EventArgs e)
    {
        // When Add reports false the id is removed instead, so each click toggles membership; the
        // profile is then saved and the page reloaded so the caption updates.
        if (!Profile.FavoriteList.Add(Item.Id))
        {
            Profile.FavoriteList.Remove(Item.Id);
        }
        Profile.Save();
        Response.Redirect(Request.Url.ToString());
    }
    protected void BackToShop_Click(object sender, EventArgs e)
    {
        NorriTo.BLL.Shop shopBLL = new NorriTo.BLL.Shop();
        NorriTo.Model.ShopInfo shopInfo= shopBLL.GetShop(Item.ShopId);
        string url = "";
        // Type ids 1 and 2 share Shop.aspx, while 3, 4 and 5 each have their own page; the shop id
        // is passed on as the id parameter.
        switch (shopInfo.ShopTypeId)
        {
            case 1:
            case 2:
                url = "Shop.aspx";
                break;
            case 3:
                url = "Medium.aspx";
                break;
            case 4:
                url = "Life.aspx";
                break;
            case 5:
                url = "Hotel.aspx";
                break;
        }
        url = url + "?id=" + shopInfo.ShopId;
        Response.Redirect(url);
    }

}
