<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int shopId;
        if (!IsPostBack && int.TryParse(Request.QueryString["id"], out shopId))
        {
            MediumList1.DataSource = new NorriTo.BLL.Item().GetItemsByShop(shopId);
        }
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <uc:ShopDetail ID="ShopDetail1" runat="server" />
    <uc:MediumList ID="MediumList1" runat="server" />
</asp:Content>
