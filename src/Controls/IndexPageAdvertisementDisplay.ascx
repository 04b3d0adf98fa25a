<%@ Control Language="C#" Inherits="Controls_IndexPageAdvertisementDisplay" %>
<div class="advert">
    <h3><%= Title %></h3>
    <asp:Image ID="Image1" runat="server" />
    <asp:Image ID="Image2" runat="server" />
    <asp:Image ID="Image3" runat="server" />
    <asp:Image ID="Image4" runat="server" />
    <asp:Image ID="Image5" runat="server" />
    <asp:Image ID="Image6" runat="server" />
</div>
