<%@ Control Language="C#" Inherits="Controls_ShopDetail" %>
<div class="shopdetail">
    <h2><asp:Label ID="LabelShopName" runat="server" /></h2>
    <asp:Label ID="Label3" runat="server" Text="评分：" /><asp:Panel ID="Label_Shop_Star" runat="server" CssClass="star" /><asp:Label ID="LabelScore" runat="server" /><br />
    <asp:Label ID="Label2" runat="server" Text="服务学校：" /><asp:Label ID="LabelServiceArea" runat="server" /><br />
    <asp:Label ID="Label7" runat="server" Text="平均送达时间：" /><asp:Label ID="LabelShipTime" runat="server" /><br />
    <asp:Label ID="Label4" runat="server" Text="电话：" /><asp:Label ID="LabelPhone" runat="server" /><br />
    <asp:Label ID="Label5" runat="server" Text="地址：" /><asp:Label ID="LabelAddress" runat="server" /><br />
    <asp:Label ID="Label6" runat="server" Text="简介：" /><asp:Label ID="LabelShopDetail" runat="server" />
</div>
