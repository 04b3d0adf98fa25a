<%@ Control Language="C#" Inherits="Controls_ShopsDisplay" %>
<div class="shops">
    <asp:Repeater ID="Rep_Shop_List" runat="server" OnItemDataBound="Rep_Shop_List_ItemDataBound">
        <ItemTemplate>
            <div class="shop">
                <a href='<%# ResolveUrl("~/" + GetShopUrlByShopId((int)Eval("ShopId"))) %>'><%# Eval("Name") %></a>
                <asp:Panel ID="Label_Shop_Star" runat="server" CssClass="star" />
                <asp:Label ID="Label_Shop_Score" runat="server" />
            </div>
        </ItemTemplate>
    </asp:Repeater>
</div>
