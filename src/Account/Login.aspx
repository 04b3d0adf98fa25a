<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    // 登录服务的替身：用户列在 web.config 的 forms/credentials 中
    protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
    {
        e.Authenticated = FormsAuthentication.Authenticate(Login1.UserName, Login1.Password);
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <asp:Login ID="Login1" runat="server" OnAuthenticate="Login1_Authenticate" TitleText="登录" UserNameLabelText="用户名："
        PasswordLabelText="密码：" LoginButtonText="登录" RememberMeText="记住我" FailureText="用户名或密码不正确" />
</asp:Content>
