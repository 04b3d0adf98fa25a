<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>购买成功！</h2>
    <a href="<%= ResolveUrl("~/Order/Default.aspx") %>">查看我的订单</a>
</asp:Content>
