<%@ Control Language="C#" Inherits="Controls_ItemList" %>
<div class="items">
    <h3>热销</h3>
    <asp:Panel ID="PanelHotItemIsNull" runat="server">暂无热销商品</asp:Panel>
    <asp:Repeater ID="RepImgItemList" runat="server">
        <ItemTemplate>
            <div class="item hot">
                <asp:Image ID="ImageItem" runat="server" ImageUrl='<%# Eval("Image") %>' />
                <a href='<%# ResolveUrl("~/Item.aspx?id=" + Eval("Id")) %>'><%# Eval("Name") %></a> <%# Eval("UnitPrice") %>元
                <a href='<%# ResolveUrl("~/Order/ShoppingCart.aspx?addItem=" + Eval("Id")) %>'>加入购物车</a>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <h3>全部商品</h3>
    <asp:Panel ID="PanelItemIsNull" runat="server">暂无商品</asp:Panel>
    <asp:Repeater ID="RepItemList" runat="server">
        <ItemTemplate>
            <div class="item">
                <a href='<%# ResolveUrl("~/Item.aspx?id=" + Eval("Id")) %>'><%# Eval("Name") %></a> <%# Eval("UnitPrice") %>元
                <a href='<%# ResolveUrl("~/Order/ShoppingCart.aspx?addItem=" + Eval("Id")) %>'>加入购物车</a>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</div>
