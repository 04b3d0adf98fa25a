<%@ Control Language="C#" Inherits="Controls_ShoppingCart" %>
<div class="shopcart">
    <asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.png" />
    <asp:Label ID="LabelShopName" runat="server" />的购物车
    <asp:Repeater ID="RepItemList" runat="server">
        <ItemTemplate><div><%# Eval("Name") %> × <%# Eval("Quantity") %>，<%# Eval("UnitCost") %>元</div></ItemTemplate>
    </asp:Repeater>
    <asp:Label ID="LabelPhoneTitle" runat="server" Text="订餐电话：" /><asp:Label ID="LabelPhoneNumber" runat="server" />
    <asp:Label ID="LabelFruitMessage" runat="server" />
    <asp:Button ID="complete_button" runat="server" Text="完成订单" OnClick="complete_button_Click" />
    <asp:Button ID="Caculate" runat="server" Text="全部结算" OnClick="Caculate_Click" />
</div>
