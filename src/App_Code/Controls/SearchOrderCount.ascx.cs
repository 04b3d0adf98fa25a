/*
 * Looks up order counts for one shop picked by area. On the first load the area list is filled
 * with all areas. The shop list is filled with the type 1 and type 2 shops of the selected area.
 * Changing the area rebinds the shop list. The button takes the selected shop id and shows three
 * counts from StatisticsHelper: today, this month and all time.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using NorriTo.BLL;
using NorriTo.Statistics;
using NorriTo.Model;

namespace NorriTo
{
    public class Controls_SearchOrderCount : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.DropDownList AreaIdDropDownList;
        protected global::System.Web.UI.WebControls.DropDownList ShopNameDropDownList;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label SearchTodayOrderCount;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label SearchMonthOrderCount;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label SearchOrderCount;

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

        private Address address = new Address();
        private Shop shop = new Shop();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The order matters: shop binding reads AreaIdDropDownList.SelectedValue, so areas
                // must be bound first, after which the first area is selected.
                AreaIdDropDownListDataBind();
                ShopNameDropDownListDataBind();
            }
        }

        private void AreaIdDropDownListDataBind()
        {
            IList<AddressInfo> areas = address.GetAreas();

            AreaIdDropDownList.DataSource = areas;
            // Each entry shows the area Name and carries its AddressId as the value, which the
            // shop binding parses as an int.
            AreaIdDropDownList.DataTextField = "Name";
            AreaIdDropDownList.DataValueField = "AddressId";
            AreaIdDropDownList.DataBind();
        }

        private void ShopNameDropDownListDataBind()
        {
            try
            {
                // With no areas, SelectedValue is an empty string and int.Parse throws, so the
                // empty catch below leaves the shop list as it was.
                IList<NorriTo.Model.ShopInfo> rshop = shop.GetShopsByAreaAndType(int.Parse(AreaIdDropDownList.SelectedValue),1);
                IList<NorriTo.Model.ShopInfo> ltshop = shop.GetShopsByAreaAndType(int.Parse(AreaIdDropDownList.SelectedValue),2);

                // Type 1 shops are listed before type 2 shops, each group in the order the lookup
                // returns it.
                List<NorriTo.Model.ShopInfo> shops = new List<NorriTo.Model.ShopInfo>();
                shops.AddRange(rshop);
                shops.AddRange(ltshop);

                ShopNameDropDownList.DataSource = shops;
                ShopNameDropDownList.DataTextField = "Name";
                ShopNameDropDownList.DataValueField = "ShopId";
                ShopNameDropDownList.DataBind();
            }
            catch 
            {
                
            }
          
        }

        protected void AreaIdDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding replaces the whole shop list, so the first shop of the new area becomes
            // selected.
            ShopNameDropDownListDataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The value parsed here is the ShopId set as the shop list's value field.
            int shopid=int.Parse(ShopNameDropDownList.SelectedValue);
            SearchTodayOrderCount.Text = StatisticsHelper.GetOrderCountTodayByShopId(shopid).ToString();
            SearchMonthOrderCount.Text = StatisticsHelper.GetOrderCountAtThisMonthByShopId(shopid).ToString();
            SearchOrderCount.Text = StatisticsHelper.GetOrderCountByShopId(shopid).ToString();
        }
    }
}
