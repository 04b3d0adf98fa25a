<%@ Control Language="C#" Inherits="Controls_SearchControl" %>
<div class="search">
    <asp:TextBox ID="KeyWords" runat="server" />
    <asp:ImageButton ID="SiteSearchButton" runat="server" ImageUrl="~/Images/blank.png" AlternateText="搜索" OnClick="Unnamed_Click" />
</div>
