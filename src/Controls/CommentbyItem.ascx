<%@ Control Language="C#" Inherits="Controls_CommentbyItem" %>
<div class="comments">
    <asp:HiddenField ID="HiddenItemId" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Repeater ID="RepCommentList" runat="server" OnItemDataBound="RepCommentList_ItemDataBound">
                <ItemTemplate>
                    <div class="comment">
                        <asp:Image ID="ImageUserIcon" runat="server" />
                        <asp:Label ID="LabelCommentItemName" runat="server" />
                        <%# Eval("Score") %>星 <%# Eval("Date", "{0:yyyy-MM-dd HH:mm}") %>
                        <p><%# Eval("Content") %></p>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
            第<asp:Label ID="CurrentPage" runat="server" Text="1" />/<asp:Label ID="PageCount" runat="server" />页
            <asp:LinkButton ID="PreviewButton" runat="server" Text="上一页" OnClick="PreviewButton_Click" />
            <asp:LinkButton ID="NextButton" runat="server" Text="下一页" OnClick="NextButton_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:LoginView ID="LoginViewComment" runat="server">
        <AnonymousTemplate>
            <a href="<%= ResolveUrl("~/Account/Login.aspx?ReturnUrl=" + Server.UrlEncode(Request.RawUrl)) %>">登录</a>后发表评论
        </AnonymousTemplate>
        <LoggedInTemplate>
            <asp:Image ID="ImageMyIcon" runat="server" />
            评分：<select onchange="this.nextElementSibling.value = this.value"><option>5</option><option>4</option><option>3</option><option>2</option><option>1</option><option>0</option></select><asp:HiddenField ID="Hidden_Comment_Score" runat="server" Value="5" />
            送达时间：<select onchange="this.nextElementSibling.value = this.value"><option value="1">75分钟</option><option value="2">50分钟</option><option value="3">30分钟</option><option value="4">15分钟</option><option value="5">5分钟</option></select><asp:HiddenField ID="Hidden_Comment_Time" runat="server" Value="1" />
            <asp:TextBox ID="TextBox_Comment" runat="server" TextMode="MultiLine" />
            <asp:Button ID="Button_upload" runat="server" Text="发表评论" OnClick="Button_upload_Click" />
        </LoggedInTemplate>
    </asp:LoginView>
</div>
