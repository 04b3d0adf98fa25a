<%@ Control Language="C#" Inherits="Controls_ItemDetail" %>
<div class="itemdetail">
    <asp:Image ID="ItemImage" runat="server" />
    <h2><asp:Label ID="LabelItemName" runat="server" /></h2>
    原价：<asp:Label ID="LabelItemListPrice" runat="server" />
    现价：<asp:Label ID="LabelItemUnitCost" runat="server" />
    <p><asp:Label ID="LabelItemDescn" runat="server" /></p>
    <% if (showAddToCart) { %><a href="<%= ResolveUrl("~/Order/ShoppingCart.aspx?addItem=" + Item.Id) %>">加入购物车</a><% } %>
    <asp:Button ID="Button_Add_To_Favorite" runat="server" OnClick="Button_Add_To_Favorite_Click" />
    <asp:Button ID="BackToShop" runat="server" Text="返回商店" OnClick="BackToShop_Click" />
</div>
