<%@ Page Language="C#" MasterPageFile="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <uc:ItemDetail ID="ItemDetail1" runat="server" />
    <uc:CommentbyItem ID="CommentbyItem1" runat="server" commentType="item" />
</asp:Content>
