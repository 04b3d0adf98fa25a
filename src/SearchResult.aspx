<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        string keywords = Request.QueryString["keywords"] ?? "";
        System.Collections.Generic.IList<NorriTo.Model.ShopInfo> shops = new NorriTo.BLL.Shop().GetShopsByName(keywords);
        System.Collections.Generic.IList<NorriTo.Model.ItemInfo> items = new NorriTo.BLL.Item().GetItemsByName(keywords);
        ShopsDisplay1.DataSource = shops;
        ItemsDisplay1.DataSource = items;
        PanelNothing.Visible = shops.Count + items.Count == 0;
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <asp:Panel ID="PanelNothing" runat="server">没有找到相关的商店或商品</asp:Panel>
    <uc:ShopsDisplay ID="ShopsDisplay1" runat="server" />
    <uc:ItemsDisplay ID="ItemsDisplay1" runat="server" />
</asp:Content>
