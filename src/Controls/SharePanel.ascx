<%@ Control Language="C#" Inherits="Controls_SharePanel" %>
<div class="notice">公告：<asp:Label ID="Notice" runat="server" /></div>
