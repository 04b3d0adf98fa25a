<%@ Control Language="C#" Inherits="Controls_UserBarControl" %>
<div class="userbar">
    <img id="Img1" runat="server" src="~/Images/blank.png" alt="" />
    <asp:LoginView ID="lgnView" runat="server">
        <AnonymousTemplate>
            <a href="<%= ResolveUrl("~/Account/Login.aspx") %>">登录</a>
        </AnonymousTemplate>
        <LoggedInTemplate>
            你好，<asp:LoginName ID="LoginName1" runat="server" />
            <a href="<%= ResolveUrl("~/Account/Default.aspx") %>">我的资料</a>
            <a href="<%= ResolveUrl("~/Order/Default.aspx") %>">我的订单</a>
            <asp:LoginStatus ID="LoginStatus1" runat="server" LogoutText="退出" />
        </LoggedInTemplate>
    </asp:LoginView>
    <a href="<%= ResolveUrl("~/Order/ShoppingCart.aspx") %>">购物车</a>
</div>
