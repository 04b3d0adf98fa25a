/*
 * Renders one order for printing. Setting Order binds its line items to the repeater, and the
 * first bound row also fills the header with the shop link, buyer name and phone. The shop is
 * found by looking up the first line item's item and then that item's ShopId. Each row shows its
 * own line total.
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

namespace NorriTo
{
    public class Controls_OrderPrintDisplay : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.HyperLink ShopLink;
        protected global::System.Web.UI.WebControls.Label UserLink;
        protected global::System.Web.UI.WebControls.Label Phone;
        protected global::System.Web.UI.WebControls.Repeater OrderRepeater;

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

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private Shop shop = new Shop();
        private Item item = new Item();
        private OrderInfo order = new OrderInfo();
        /// <summary>
        /// Starts true and is never set back, so the header comes from the first row bound in this
        /// control's life; assigning Order a second time keeps the first header.
        /// </summary>
        private bool isFirst = true;
        private bool showShopNav;
        private bool showUserNav;

        public bool ShowShopNav
        {
            get { return this.showShopNav; }
            set { this.showShopNav = value; }
        }
        public bool ShowUserNav
        {
            get { return this.showUserNav; }
            set { this.showUserNav = value; }
        }

        public OrderInfo Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
                // The value must be non-null; its Items feed the repeater, and the ItemDataBound
                // handler reads ReceiverName and Phone from this same field while binding.
                this.OrderRepeater.DataSource = order.Items;
                this.OrderRepeater.DataBind();
            }
        }

        protected void OrderRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label labelTotalPrice = e.Item.FindControl("TotalPrice") as Label;

                LineItemInfo lineItem = (LineItemInfo)e.Item.DataItem;
                // The two lookups run only for the first row, not for every line.
                if (isFirst)
                {
                    ItemInfo item = this.item.GetItem(lineItem.ItemId);
                    ShopInfo shop = this.shop.GetShop(item.ShopId);

                    this.ShopLink.Text = shop.Name;
                    // Example: ShopId 12 links to ~/Shop.aspx?id=12, which the HyperLink resolves
                    // against the application root.
                    this.ShopLink.NavigateUrl = "~/Shop.aspx?id=" + shop.ShopId;

                    this.UserLink.Text = string.Format("购买人：{0}", order.ReceiverName);
                    this.Phone.Text = string.Format("电话：{0}", order.Phone);
                    isFirst = false;
                }
                // Line total is unit price times quantity; for example, 2.5 × 3 gives 7.5,
                // formatted with the current culture.
                labelTotalPrice.Text = (lineItem.UnitPrice * lineItem.Quantity).ToString();
            }
        }

    }
}
