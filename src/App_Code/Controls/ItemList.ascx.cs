/*
 * Lists the active items of the shop named by the id query string, split into hot items and the
 * rest. Page_Load parses the id. A bad value redirects to an error page and a missing one to the
 * home page. Binding then runs on the first load only. It keeps items whose Status is true, sends
 * Hot items to an image repeater and the others to a plain repeater, and hides each list's
 * empty-message panel only when that list has rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriTo.BLL;
using System.Collections.Generic;
using NorriTo.Model;

public class Controls_ItemList : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Repeater RepImgItemList;
    protected global::System.Web.UI.WebControls.Panel PanelHotItemIsNull;
    protected global::System.Web.UI.WebControls.Repeater RepItemList;
    protected global::System.Web.UI.WebControls.Panel PanelItemIsNull;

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

    /// <summary>
    /// -1 means no shop was parsed; binding skips any value at or below 0, so id=0 or a negative id
    /// leaves both empty panels visible.
    /// </summary>
    int shopId=-1;

    public string shopType = "";
    
    Item item;

    ItemType itemType;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["id"] != null)
        {
            try
            {
                // A non-numeric or out-of-range id throws here and sends the request to the error
                // page.
                shopId = int.Parse(Request.QueryString["id"].ToString());
            }
            catch
            {
                Response.Redirect("~/ErrorPage/PageNotFound.aspx");
            }
        }
        else
        {
            Response.Redirect("~/Default.aspx");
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
   
        if (shopId>0)
        {
            IList<ItemInfo> all_items = item.GetItemsByShop(shopId);
            List<ItemInfo> items = new List<ItemInfo>();
            foreach (ItemInfo itemInfo in all_items)
            {
                // Items with Status false are dropped before the hot/cold split, so they appear in
                // neither list.
                if (itemInfo.Status == true)
                {
                    items.Add(itemInfo);
                }
            }
            // 设置热销菜单

            if (items.Count > 0)
            {
                // Example: active items A (Hot), B and C give one image row and two list rows;
                // with no hot items the image repeater stays unbound and PanelHotItemIsNull stays
                // visible.
                List<ItemInfo> hot_items = items.Where(p => p.Hot == true).ToList();
                if (hot_items.Count > 0)
                {
                    PanelHotItemIsNull.Visible = false;
                    RepImgItemList.DataSource = hot_items;
                    RepImgItemList.DataBind();
                }

                List<ItemInfo> cold_items = items.Where(p => p.Hot == false).ToList();
                if (cold_items.Count > 0)
                {
                    PanelItemIsNull.Visible = false;
                    RepItemList.DataSource = cold_items;
                    RepItemList.DataBind();
                }             
            }
        }
    }
}
