<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <uc:ItemList ID="ItemList1" runat="server" />
    <uc:ShopDetail ID="ShopDetail1" runat="server" showShippingTime="true" />
    <uc:SharePanel ID="SharePanel1" runat="server" />
    <uc:ShopAdvert ID="ShopAdvert1" runat="server" />
    <uc:ShoppingCart ID="ShoppingCart1" runat="server" />
    <uc:CommentbyItem ID="CommentbyItem1" runat="server" />
</asp:Content>
