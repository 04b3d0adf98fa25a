<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int shopId;
        if (!IsPostBack && int.TryParse(Request.QueryString["id"], out shopId))
        {
            RoomList1.DataSource = new NorriTo.BLL.Item().GetItemsByShop(shopId);
            foreach (NorriTo.Model.AdvertisementInfo advert in new NorriTo.BLL.Advertisement().GetAdvertisementsByShop(shopId, 1, false))
            {
                CouponPanel1.CouponUrl = advert.Image;
            }
        }
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <uc:ShopDetail ID="ShopDetail1" runat="server" />
    <uc:HotelList ID="HotelList1" runat="server" />
    <uc:RoomList ID="RoomList1" runat="server" />
    <uc:CouponPanel ID="CouponPanel1" runat="server" />
</asp:Content>
