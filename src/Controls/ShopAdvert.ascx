<%@ Control Language="C#" Inherits="Controls_ShopAdvert" %>
<div class="advert">
    <asp:Repeater ID="RepAdvertData" runat="server">
        <ItemTemplate><asp:Image ID="ImageAdvert" runat="server" ImageUrl='<%# Eval("Image") %>' /></ItemTemplate>
    </asp:Repeater>
</div>
