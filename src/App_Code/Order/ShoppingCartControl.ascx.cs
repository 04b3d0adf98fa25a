/*
 * Displays and edits the signed-in profile's shopping cart. BindCart shows the cart lines and
 * total, or a message when the cart is empty, both on first render and after each change. Quantity
 * edits, per-line commands and checkout all change Profile.ShoppingCart and call Profile.Save
 * before rebinding, so the changes persist. Checkout groups the cart lines into one order per shop
 * and inserts each order. Only the lines of orders that were stored are removed from the cart.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriTo.BLL;
using NorriTo.Model;

namespace NorriTo.Web
{
    public class ShoppingCartControl : System.Web.UI.UserControl
    {
        protected Label lblMsg;
        protected Repeater repShoppingCart;
        protected UpdatePanel UpdatePanel2;
        protected ImageButton btnTotal;
        protected Literal ltlTotal;
        protected UpdatePanel UpdatePanel1;
        protected PlaceHolder plhTotal;
        protected Panel panFocus;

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

        /// <summary>
        /// The cart is bound here only on the first request; each postback handler rebinds it
        /// itself after changing the cart.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindCart();
            }
        }

        #region 绑定
        private void BindCart()
        {
            ICollection<CartItemInfo> cartItems = Profile.ShoppingCart.CartItems;
            if (cartItems.Count > 0)
            {
                repShoppingCart.DataSource = cartItems;
                repShoppingCart.DataBind();
                PrintTotal();

                lblMsg.Visible = false;
                plhTotal.Visible = true;
            }
            else
            {
                repShoppingCart.Visible = false;
                plhTotal.Visible = false;
                lblMsg.Visible = true;
                lblMsg.Text = "购物车里没东西了，赶紧去购物吧！";
            }
        }
        private void PrintTotal()
        {
            if (Profile.ShoppingCart.CartItems.Count > 0)
            {
                // Formatted as currency for the current culture, so 12.5 under zh-CN shows ¥12.50.
                ltlTotal.Text = Profile.ShoppingCart.Total.ToString("c");
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Each row's delete button carries the item id in its CommandArgument, which links a typed
        /// quantity to its cart line. A positive value sets the quantity, 0 removes the line, and
        /// negative or non-numeric text is ignored.
        /// </summary>
        protected void BtnTotal_Click(object sender, ImageClickEventArgs e)
        {
            TextBox txtQuantity;
            ImageButton btnDelete;

            int quantity = 0;

            foreach (RepeaterItem item in repShoppingCart.Items)
            {
                txtQuantity = (TextBox)item.FindControl("txtQuantity");
                btnDelete = (ImageButton)item.FindControl("btnDelete");

                if (int.TryParse(WebUtility.InputText(txtQuantity.Text, 10), out quantity))
                {
                    if (quantity > 0)
                        Profile.ShoppingCart.SetQuantity(int.Parse(btnDelete.CommandArgument), quantity);
                    else if (quantity == 0)
                        Profile.ShoppingCart.Remove(int.Parse(btnDelete.CommandArgument));
                }
            }

            Profile.Save();
            BindCart();
        }
        protected void CartItem_Command(object sender, CommandEventArgs e)
        {
            int itemId = int.Parse(e.CommandArgument.ToString());

            // Del removes the line, Add adds one unit, and Reduce leaves the change to the cart;
            // any other command name only saves and rebinds.
            switch (e.CommandName)
            {
                case "Del":
                    Profile.ShoppingCart.Remove(itemId);
                    break;
                case "Add":
                    Profile.ShoppingCart.Add(itemId, 1);
                    break;
                case "Reduce":
                    Profile.ShoppingCart.Reduce(itemId);
                    break;
            }

            Profile.Save();

            BindCart();
        }
        /// <summary>
        /// Groups cart lines by shop: the first line of a shop creates that shop's order from the
        /// profile's user and phone, and later lines of the same shop are appended to it. For
        /// example, lines A (shop 1), B (shop 2) and C (shop 1) give two orders: shop 1 with lines
        /// A and C, and shop 2 with line B.
        /// </summary>
        protected void Caculate_Click(object sender, EventArgs e)
        {
            NorriTo.BLL.Order orderBll = new NorriTo.BLL.Order();

            ICollection<CartItemInfo> itemsCart = Profile.ShoppingCart.CartItems;
            //不同的商店的id
            List<int> shopIds = new List<int>();
            List<OrderInfo> orders = new List<OrderInfo>();
            OrderInfo order;
            LineItemInfo lineItem;
            foreach (CartItemInfo item in itemsCart)
            {
                order = null;
                if (!shopIds.Contains(item.ShopId))
                {
                    try
                    {
                        // If building the order throws, this cart line is skipped and the shop is
                        // not recorded, so the next line of that shop tries again.
                        order = new OrderInfo(Profile.UserId, item.ShopId, DateTime.Now, Profile.UserName, 1, "无指定地点", 0, 110, 1, Profile.AccountInfo.Phone, new List<LineItemInfo>());
                        orders.Add(order);
                        shopIds.Add(item.ShopId);
                    }
                    catch { continue; }
                }
                else
                {
                    order = GetOrderInfo(orders, item.ShopId);
                }

                // Line numbers count from 1 within each order, and the total grows by Quantity ×
                // UnitCost, so 2 × 3.5 adds 7.
                lineItem = new LineItemInfo(order.Items.Count + 1, item.ItemId, item.Name, item.Quantity, item.UnitCost);

                order.Items.Add(lineItem);
                order.Total += item.Quantity * item.UnitCost;
            }

            bool failed = false;
            foreach (OrderInfo orderModel in orders)
            {
                // An insert result of 0 counts as failure: an alert is queued and that order's
                // lines stay in the cart, while the other orders still go ahead.
                if (orderBll.Insert(orderModel) == 0)
                {
                    ScriptManager.RegisterStartupScript(Page, GetType(), "写入失败", "alert('写入失败');", true);
                    failed = true;
                }
                else
                {
                    foreach (LineItemInfo line in orderModel.Items)
                        Profile.ShoppingCart.Remove(line.ItemId);
                }
            }

            Profile.Save();
            // On full success the redirect reloads the page with a GET and ends the response.
            // Otherwise the page stays to show the alert and the reduced cart.
            if (!failed)
                Response.Redirect(Request.Url.ToString());
            BindCart();
        }
        /// <summary>
        /// Returns the first order for the shop, or null when none matches.
        /// </summary>
        private OrderInfo GetOrderInfo(List<OrderInfo> list,int shopId)
        {
            foreach(OrderInfo orderModel in list)
            {
                if(orderModel.ShopId == shopId)
                    return orderModel;
            }

            return null;
        }
        #endregion
    }
}
