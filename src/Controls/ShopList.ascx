<%@ Control Language="C#" Inherits="Controls_ShopList" %>
<div class="shops">
    <asp:Panel ID="PanelItemIsNull" runat="server">暂无商店</asp:Panel>
    <asp:Repeater ID="Rep_Shop_List" runat="server" OnItemDataBound="Rep_Shop_List_ItemDataBound">
        <ItemTemplate>
            <div class="shop">
                <a href='<%# ResolveUrl(string.Format("~/{0}.aspx?id={1}", new[] { "", "Shop", "Shop", "Medium", "Life", "Hotel" }[(int)Eval("ShopTypeId")], Eval("ShopId"))) %>'><%# Eval("Name") %></a>
                <asp:Panel ID="Label_Shop_Star" runat="server" CssClass="star" />
                <asp:Label ID="Label_Shop_Score" runat="server" />
            </div>
        </ItemTemplate>
    </asp:Repeater>
</div>
