<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>订单统计</h2>
    <uc:SearchOrderCount ID="SearchOrderCount1" runat="server" />
</asp:Content>
