<%@ Control Language="C#" Inherits="NorriTo.Web.ShoppingCartControl" %>
<asp:Panel ID="panFocus" runat="server" DefaultButton="btnTotal" CssClass="cart">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" />
            <asp:Repeater ID="repShoppingCart" runat="server">
                <HeaderTemplate><table><tr><th>商品</th><th>单价</th><th>数量</th><th>小计</th><th></th></tr></HeaderTemplate>
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("Name") %></td>
                        <td><%# Eval("UnitCost") %>元</td>
                        <td>
                            <asp:LinkButton ID="btnReduce" runat="server" Text="－" CommandName="Reduce" CommandArgument='<%# Eval("ItemId") %>' OnCommand="CartItem_Command" />
                            <asp:TextBox ID="txtQuantity" runat="server" Columns="3" Text='<%# Eval("Quantity") %>' />
                            <asp:LinkButton ID="btnAdd" runat="server" Text="＋" CommandName="Add" CommandArgument='<%# Eval("ItemId") %>' OnCommand="CartItem_Command" />
                        </td>
                        <td><%# (decimal)Eval("UnitCost") * (int)Eval("Quantity") %>元</td>
                        <td><asp:ImageButton ID="btnDelete" runat="server" ImageUrl="~/Images/blank.png" AlternateText="删除" CommandName="Del" CommandArgument='<%# Eval("ItemId") %>' OnCommand="CartItem_Command" /></td>
                    </tr>
                </ItemTemplate>
                <FooterTemplate></table></FooterTemplate>
            </asp:Repeater>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:PlaceHolder ID="plhTotal" runat="server">
                总计：<asp:Literal ID="ltlTotal" runat="server" />
                <asp:ImageButton ID="btnTotal" runat="server" ImageUrl="~/Images/blank.png" AlternateText="计算总价" OnClick="BtnTotal_Click" />
                <asp:Button ID="Caculate" runat="server" Text="结算" OnClick="Caculate_Click" />
            </asp:PlaceHolder>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Panel>
