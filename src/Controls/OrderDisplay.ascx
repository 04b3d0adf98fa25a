<%@ Control Language="C#" Inherits="NorriTo.Controls_OrderDisplay" %>
<div class="order">
    <asp:HyperLink ID="ShopLink" runat="server" /> <asp:Label ID="UserLink" runat="server" /> <asp:Label ID="Phone" runat="server" />
    <asp:Repeater ID="OrderRepeater" runat="server" OnItemDataBound="OrderRepeater_ItemDataBound">
        <ItemTemplate>
            <div><%# Eval("Name") %>：<%# Eval("UnitPrice") %>元 × <%# Eval("Quantity") %> = <asp:Label ID="TotalPrice" runat="server" />元</div>
        </ItemTemplate>
    </asp:Repeater>
</div>
