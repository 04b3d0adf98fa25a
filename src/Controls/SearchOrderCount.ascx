<%@ Control Language="C#" Inherits="NorriTo.Controls_SearchOrderCount" %>
<div class="ordercount">
    区域：<asp:DropDownList ID="AreaIdDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="AreaIdDropDownList_SelectedIndexChanged" />
    商店：<asp:DropDownList ID="ShopNameDropDownList" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" /><br />
    <asp:Label ID="Label2" runat="server" Text="今日订单：" /><asp:Label ID="SearchTodayOrderCount" runat="server" /><br />
    <asp:Label ID="Label3" runat="server" Text="本月订单：" /><asp:Label ID="SearchMonthOrderCount" runat="server" /><br />
    <asp:Label ID="Label4" runat="server" Text="全部订单：" /><asp:Label ID="SearchOrderCount" runat="server" />
</div>
