/*
 * Shows the shopping-cart lines for one shop and turns them into orders. The shop id comes from
 * the public shopId field if the host set it, otherwise from the id query string. Every load
 * filters the profile's cart down to that shop. complete_button_Click requires a signed-in user
 * with a bound phone and builds one order from this shop's lines. On a successful insert it
 * removes those lines and redirects to a success page. Caculate_Click instead groups the whole
 * cart into one order per shop and inserts each.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using NorriTo.BLL;
using System.Collections.Generic;
using NorriTo.Web;
using NorriTo.Model;


public class Controls_ShoppingCart : System.Web.UI.UserControl
{
    protected global::System.Web.UI.WebControls.Label LabelShopName;
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.WebControls.Repeater RepItemList;
    protected global::System.Web.UI.WebControls.Label LabelPhoneTitle;
    protected global::System.Web.UI.WebControls.Label LabelPhoneNumber;
    protected global::System.Web.UI.WebControls.Label LabelFruitMessage;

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
    /// A non-zero value set by the host takes precedence over the query string; 0 means unset.
    /// </summary>
    public int shopId;
    private Shop shop = new Shop();
    /// <summary>
    /// True only after ShoppCartDataBind finds at least one cart line for this shop, so HasItem
    /// read before Page_Load is false.
    /// </summary>
    bool hasItem = false;

    public bool HasItem
    {
        get { return hasItem; }
        set { hasItem = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        if (shopId == 0)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                try
                {
                    // A bad id ends the load without binding, leaving the labels and the repeater
                    // empty.
                    shopId = Int32.Parse(Request.QueryString["id"].ToString());
                }
                catch { return; }
            }
        }
        
        // Binding runs on postbacks too, so the list reflects the profile cart as it stands when
        // the page loads.
        ShoppCartDataBind();      
    }

    private void ShoppCartDataBind()
    {
        NorriTo.Model.ShopInfo shopInfo = shop.GetShop(shopId);
        if (shopInfo == null)
        {
            return;
        }

        // Shops 15 and 16 get a fixed message and a blank phone caption instead of the shop's
        // phone number.
        if (shopInfo.ShopId == 15 || shopInfo.ShopId ==16)
        {
            LabelFruitMessage.Text = "少年，水果我们会帮你送过来的，到了会联系你。";
            LabelPhoneTitle.Text = "   ";
        }
        else
        {
            
            LabelPhoneNumber.Text = shopInfo.Phone;
        }
        
        LabelShopName.Text = shopInfo.Name;

        IList<CartItemInfo> cartItems = new List<CartItemInfo>();

        // Profile.ShoppingCart holds lines from every shop; only lines whose ShopId equals shopId
        // are shown here.
        foreach (CartItemInfo cartItem in Profile.ShoppingCart.CartItems)
        {
            if (cartItem.ShopId == shopId)
            {
                cartItems.Add(cartItem);
            }
        }
        if (cartItems.Count > 0)
        {
            hasItem = true;
            RepItemList.DataSource = cartItems;
            RepItemList.DataBind();
        }
    }

  
    protected void complete_button_Click(object sender, EventArgs e)
    {
        decimal totalCost = 0;
        // The current URL is saved in a returnUrl cookie before either redirect below can happen.
        NorriTo.Web.WebUtility.SetCookies(Context, "returnUrl", Request.Url.ToString(), 1);
        // Response.Redirect without a second argument ends the request, so the code below runs
        // only for a signed-in user whose account has a phone.
        if (!Context.User.Identity.IsAuthenticated)
        {

            Response.Redirect("~/Account/Login.aspx?ReturnUrl="
                + HttpUtility.UrlEncode(Request.Url.ToString()));
        }
        if (string.IsNullOrEmpty(Profile.AccountInfo.Phone))
        {
            Response.Redirect("~/Account/Bind.aspx?ReturnUrl="
                 + HttpUtility.UrlEncode(Request.Url.ToString()));
        }

        // A shop id with no matching shop ends the handler with nothing ordered.
        NorriTo.Model.ShopInfo shopInfo = shop.GetShop(shopId);
        if (shopInfo == null)
        {
            return;
        }
        if (shopInfo.ShopId == 15 || shopInfo.ShopId == 16)
        {
            LabelFruitMessage.Text = "少年，水果我们会帮你送来，到的时候会联系你";
        }
        else
        {
            LabelPhoneNumber.Text = shopInfo.Phone;
        }

        LabelShopName.Text = shopInfo.Name;

        IList<CartItemInfo> cartItems = new List<CartItemInfo>();

        foreach (CartItemInfo cartItem in Profile.ShoppingCart.CartItems)
        {
            if (cartItem.ShopId == shopId)
            {
                cartItems.Add(cartItem);
                // The total is summed over the same lines; for example, 2 × 8.5 plus 1 × 3 gives
                // 20.
                totalCost += cartItem.Quantity * cartItem.UnitCost;
            }
        }
        // If this shop has no cart lines, no order is created.
        if (cartItems.Count == 0)
        {
            return;
        }

        // The order carries the profile's user id, name and phone, the current time and the summed
        // total; the remaining arguments are fixed values.
        OrderInfo newOrder = new OrderInfo(Profile.UserId,
                    shopId, DateTime.Now, Profile.UserName, 1, "无指定地点", totalCost, 110, 1, Profile.AccountInfo.Phone,new List<LineItemInfo>());
        foreach (CartItemInfo cartItem in cartItems)
        {
            // Line numbers come from the list's count before each add, so they run 0, 1, 2 and so
            // on.
            LineItemInfo lineItem = new LineItemInfo(newOrder.Items.Count,cartItem.ItemId,cartItem.Name,cartItem.Quantity,cartItem.UnitCost);
            newOrder.Items.Add(lineItem);
        }
        NorriTo.BLL.Order orderBLL = new NorriTo.BLL.Order();

        
        // An Insert result of 0 counts as failure: the cart is left untouched and a script alert
        // is written into the response.
        if (orderBLL.Insert(newOrder)==0)
        {
            Response.Write("<script>alert('结算失败');</script>");
            return;
        }
        else
        {
            foreach (CartItemInfo cartItem in cartItems)
            {
                Profile.ShoppingCart.Remove(cartItem.ItemId);
            }
            // Profile.Save writes the shortened cart back to the profile store after the inserted
            // lines are removed.
            Profile.Save();
        }
        // The buysuccess cookie is set just before the redirect, and passing true ends the request
        // there.
        NorriTo.Web.WebUtility.SetCookies(Context, "buysuccess", "success", 1);
        Response.Redirect("~/BuySuccess.aspx", true);
    }

    protected void Caculate_Click(object sender, EventArgs e)
    {
        NorriTo.BLL.Order orderBLL = new NorriTo.BLL.Order();

        ICollection<CartItemInfo> cartItems = Profile.ShoppingCart.CartItems;

        List<int> shopIdList = new List<int>();
        List<NorriTo.Model.OrderInfo> orderInfoList = new List<NorriTo.Model.OrderInfo>();

        NorriTo.Model.OrderInfo orderInfo;

        NorriTo.Model.LineItemInfo lineItemInfo;
        foreach(CartItemInfo cartItem in cartItems)
        {
            orderInfo = null;
            // shopIdList records the shops that already have an order, so each shop gets one
            // OrderInfo and its later lines are found through GetOrderInfo.
            if (!shopIdList.Contains(cartItem.ShopId))
            {
                try
                {
                    orderInfo = new NorriTo.Model.OrderInfo(Profile.UserId,
                       cartItem.ShopId, DateTime.Now, Profile.UserName, 1, "无指定地点", 0, 110, 1, Profile.AccountInfo.Phone, new List<LineItemInfo>());
                    orderInfoList.Add(orderInfo);
                    shopIdList.Add(cartItem.ShopId);
                }
                catch
                {
                    // If building the order throws, this line is skipped and the shop is not
                    // recorded, so that shop's next line tries again.
                    continue;
                } 
            }
            else
            {
                orderInfo = GetOrderInfo(orderInfoList, cartItem.ShopId); 
            }
            // Lines are numbered from 1 within each order.
            lineItemInfo = new NorriTo.Model.LineItemInfo(orderInfo.Items.Count + 1,
                cartItem.ItemId,
                cartItem.Name,
                cartItem.Quantity, 
                cartItem.UnitCost);

            orderInfo.Items.Add(lineItemInfo);
            // Each order's total starts at 0 in the constructor and grows line by line.
            orderInfo.Total += cartItem.Quantity * cartItem.UnitCost;
        }

        bool failed = false;
        foreach (NorriTo.Model.OrderInfo orderModel in orderInfoList)
        {
            // Orders are inserted independently: a failed insert keeps its lines in the cart,
            // while orders that did insert have their lines removed.
            if (orderBLL.Insert(orderModel) == 0)
            {
                Response.Write("<script>alert('写入失败');</script>");
                failed = true;
            }
            else
            {
                foreach (LineItemInfo lineItem in orderModel.Items)
                {
                    Profile.ShoppingCart.Remove(lineItem.ItemId);
                }
            }
        }

        // The profile is saved even after a failure, so the removals from successful orders are
        // kept.
        Profile.Save();
        // The redirect is skipped after any failure so that the alert script written above reaches
        // the browser.
        if (!failed)
        {
            Response.Redirect(Request.Url.ToString());
        }
    }

    /// <summary>
    /// A linear search that returns the first order for shopId, or null when none matches.
    /// </summary>
    private OrderInfo GetOrderInfo(List<OrderInfo> list,int shopId)
    {
        foreach (OrderInfo orderModel in list)
        {
            if (orderModel.ShopId == shopId)
            {
                return orderModel;
            }
        }
        return null;
    }

}
