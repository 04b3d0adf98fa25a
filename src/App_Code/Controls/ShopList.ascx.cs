/*
 * Lists enabled shops chosen by optional school and shop-type filters, and draws each shop's
 * average comment score as a star bar and a label. ShopDataBind picks the query on the first
 * request, and the repeater's ItemDataBound handler then fetches each row's score.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriTo.Model;

public partial class Controls_ShopList : UserControl
{
    /// <summary>
    /// Overwritten with each row's score during binding, so afterwards it holds the last row's
    /// value.
    /// </summary>
    public float itemScore = 50.0f;
    int schoolId = -1;
    int shopTypeId = -1;
    private NorriTo.BLL.Shop shop;
    private NorriTo.BLL.Comment comment;

    public int SchoolId
    {
        get { return schoolId; }
        set { schoolId = value; }
    }

    public int ShopTypeId
    {
        get { return shopTypeId; }
        set { shopTypeId = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ShopDataBind();
        }
    }
    private void ShopDataBind()
    {
        if (shop == null)
        {
            shop = new NorriTo.BLL.Shop();
        }
        IList<ShopInfo> source;
        // A negative value means that filter is off; with neither filter set, shops of area 1 are
        // listed.
        if (schoolId < 0 && shopTypeId < 0)
        {
            source = shop.GetShopsByArea(1);
        }
        else if (schoolId < 0)
        {
            source = shop.GetShopByType(shopTypeId);
        }
        else if (shopTypeId < 0)
        {
            source = shop.GetShopByServiceArea(schoolId);
        }
        else
        {
            source = shop.GetShopByServiceAreaAndType(schoolId, shopTypeId);
        }

        List<ShopInfo> filteredSource = new List<ShopInfo>();
        foreach (var item in source)
        {
            if (item.Enable)
            {
                filteredSource.Add(item);
            }
        }
        // PanelItemIsNull is hidden only when at least one enabled shop remains.
        if (filteredSource.Count > 0)
        {
            PanelItemIsNull.Visible = false;
            Rep_Shop_List.DataSource = filteredSource;
            Rep_Shop_List.DataBind();
        }
    }
    protected void Rep_Shop_List_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (comment == null)
        {
            comment = new NorriTo.BLL.Comment();
        }
        // Header, footer and separator rows carry no shop and are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label label = e.Item.FindControl("Label_Shop_Score") as Label;
            Panel panel = e.Item.FindControl("Label_Shop_Star") as Panel;
            ShopInfo shopInfo = (ShopInfo)e.Item.DataItem;
            itemScore = comment.GetAvgScore(shopInfo.ShopId,"shop");
            // The bar width scales a score from 0 to 5 onto 115 units, so a score of 4 gives 92;
            // Unit.Parse of a bare number yields pixels.
            float width = (itemScore/5.0f)*115.0f;
            panel.Width = Unit.Parse(width.ToString("0"));
            // Shows at most one decimal, so 3.75 appears as 3.8星.
            label.Text = string.Format("{0}星",itemScore.ToString("0.#"));
        }
    }
}
