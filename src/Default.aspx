<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        string schoolId = NorriTo.Web.WebUtility.GetCookies(Context, "schoolId");
        if (!string.IsNullOrEmpty(schoolId))
        {
            ShopList1.SchoolId = int.Parse(schoolId);
        }
        if (!IsPostBack)
        {
            AdvertisementDisplay1.Advertisments = new NorriTo.BLL.Advertisement().GetAdvertisementsByShopType(1, 6);
        }
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <uc:AreaChoose ID="AreaChoose1" runat="server" />
    <uc:IndexPageAdvertisementDisplay ID="AdvertisementDisplay1" runat="server" Title="外卖推荐" />
    <uc:ShopList ID="ShopList1" runat="server" />
</asp:Content>
