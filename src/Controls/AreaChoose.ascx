<%@ Control Language="C#" Inherits="NorriTo.Controls_AreaChoose" %>
<div class="area">
    当前学校：<asp:Label ID="School" runat="server" />
    <asp:Repeater ID="RepAreaList" runat="server" OnItemDataBound="RepSchoolList_ItemDataBound">
        <ItemTemplate>
            <div><%# Eval("Name") %>：
                <asp:Repeater ID="RepSchoolList" runat="server">
                    <ItemTemplate>
                        <asp:LinkButton ID="ButtonSwitchSchool" runat="server" Text='<%# Eval("Name") %>'
                            CommandArgument='<%# Eval("AddressId") %>' OnCommand="ButtonSwitchSchool_Command" />
                    </ItemTemplate>
                </asp:Repeater>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</div>
