/*
 * Renders one order. Assigning Order binds its line items to the repeater at once, and each row is
 * given its line total as it binds. On the first row only, the item's shop is looked up to fill
 * the shop link, and the buyer name and phone header are filled too. The isFirst flag means the
 * header always shows the shop of the first line.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace NorriTo
{
    public class Controls_OrderDisplay : System.Web.UI.UserControl
    {
        protected HyperLink ShopLink;
        protected Label UserLink;
        protected Label Phone;
        protected Repeater OrderRepeater;

        NorriTo.BLL.Shop shop = new NorriTo.BLL.Shop();
        NorriTo.BLL.Item item = new NorriTo.BLL.Item();
        NorriTo.Model.OrderInfo order = new NorriTo.Model.OrderInfo();

        /// <summary>
        /// True until the first row has filled the header. It is reset only by a new control
        /// instance, so assigning Order twice in one request keeps the first header.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Maps a shop type id to the page used in the shop link, so type 3 leads to
        /// "~/Medium.aspx?id=…".
        /// </summary>
        private string[] shopFlagName = { "none", "Shop", "Shop", "Medium", "Life", "Hotel" };

        protected global::ProfileCommon Profile
        { get { return (global::ProfileCommon)Context.Profile; } }
        protected global::ASP.global_asax ApplicationInstance { get { return (global::ASP.global_asax)(Context.ApplicationInstance); } } 

        public bool ShowShopNav
        {
            get { return showShopNav; }
            set { showShopNav = value; }
        }

        public bool ShowUserNav
        {
            get { return showUserNav; }
            set { showUserNav = value; }
        }

        public NorriTo.Model.OrderInfo Order
        {
            get { return order; }
            set 
            { 
                // Binding happens inside the setter, so ItemDataBound runs for every line as soon
                // as Order is assigned.
                order = value;
                OrderRepeater.DataSource = order.Items;
                OrderRepeater.DataBind();
            }
        }

        private bool showShopNav;
        private bool showUserNav;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void OrderRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label totalPrice = e.Item.FindControl("TotalPrice") as Label;
                NorriTo.Model.LineItemInfo line = (NorriTo.Model.LineItemInfo)e.Item.DataItem;

                if (isFirst)
                {
                    // The shop is reached from the first line's item: its ItemId gives the item
                    // record, and that record's ShopId gives the shop.
                    NorriTo.Model.ItemInfo itemInfo = item.GetItem(line.ItemId);

                    NorriTo.Model.ShopInfo shopInfo = shop.GetShop(itemInfo.ShopId);

                    //设置跳转到店铺超级链接
                    ShopLink.Text = shopInfo.Name;

                    string shopFlag = shopFlagName[shopInfo.ShopTypeId];
                    ShopLink.NavigateUrl = string.Format("~/{0}.aspx?id={1}", shopFlag, shopInfo.ShopId);

                    UserLink.Text = string.Format("购买人：{0}", order.ReceiverName);
                    Phone.Text = string.Format("电话：{0}", order.Phone);
                    isFirst = false;
                }
                // The line total is unit price times quantity, so 12.5 × 3 shows 37.5, in the
                // default number format.
                totalPrice.Text = (line.UnitPrice * line.Quantity).ToString();
            }
        }
    }
}
