<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        RepOrders.DataSource = new NorriTo.BLL.Order().GetOrdersByUser(Profile.UserId);
        RepOrders.DataBind();
        PanelNoOrder.Visible = RepOrders.Items.Count == 0;
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <h2>我的订单</h2>
    <asp:Panel ID="PanelNoOrder" runat="server">还没有订单</asp:Panel>
    <asp:Repeater ID="RepOrders" runat="server">
        <ItemTemplate><uc:OrderDisplay ID="OrderDisplay1" runat="server" Order='<%# (NorriTo.Model.OrderInfo)Container.DataItem %>' /></ItemTemplate>
    </asp:Repeater>
</asp:Content>
