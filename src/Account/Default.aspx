<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            AccountForm1.accountInfo = Profile.AccountInfo;
        }
    }

    protected void ButtonSave_Click(object sender, EventArgs e)
    {
        NorriTo.Model.AccountInfo accountInfo = AccountForm1.accountInfo;
        if (accountInfo != null)
        {
            Profile.AccountInfo = accountInfo;
            Profile.Save();
        }
        Response.Redirect(Request.Path);
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>我的资料</h2>
    <uc:AccountForm ID="AccountForm1" runat="server" />
    <asp:Button ID="ButtonSave" runat="server" Text="保存" OnClick="ButtonSave_Click" />
</asp:Content>
