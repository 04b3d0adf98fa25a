<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void ButtonBind_Click(object sender, EventArgs e)
    {
        NorriTo.Model.AccountInfo accountInfo = Profile.AccountInfo;
        accountInfo.Phone = NorriTo.Web.WebUtility.InputText(TextBoxPhone.Text, 20);
        Profile.AccountInfo = accountInfo;
        Profile.Save();
        Response.Redirect(Request.QueryString["ReturnUrl"] ?? "~/Account/Default.aspx");
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>绑定手机</h2>
    手机号：<asp:TextBox ID="TextBoxPhone" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredPhone" runat="server" ControlToValidate="TextBoxPhone" ErrorMessage="请输入手机号" />
    <asp:Button ID="ButtonBind" runat="server" Text="绑定" OnClick="ButtonBind_Click" />
</asp:Content>
