<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int itemId;
        if (!IsPostBack && int.TryParse(Request.QueryString["addItem"], out itemId))
        {
            Profile.ShoppingCart.Add(itemId, 1);
            Profile.Save();
            Response.Redirect(Request.Path);
        }
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>购物车</h2>
    <uc:ShoppingCartControl ID="ShoppingCartControl1" runat="server" />
</asp:Content>
