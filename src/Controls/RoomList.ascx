<%@ Control Language="C#" Inherits="NorriTo.Controls_RoomList" %>
<div class="items">
    <asp:Repeater ID="RepItemList" runat="server">
        <ItemTemplate>
            <div class="item"><a href='<%# ResolveUrl("~/Item.aspx?id=" + Eval("Id")) %>'><%# Eval("Name") %></a> <%# Eval("UnitPrice") %>元 <%# Eval("Descn") %></div>
        </ItemTemplate>
    </asp:Repeater>
</div>
