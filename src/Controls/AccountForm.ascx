<%@ Control Language="C#" Inherits="NorriTo.Web.Controls_AccountForm" %>
<div class="account">
    <asp:Image ID="Image_UserIcon" runat="server" /> <asp:FileUpload ID="FileUploadUserIcon" runat="server" /><br />
    <asp:Label ID="Label1" runat="server" Text="昵称：" /><asp:TextBox ID="TextBox_Name" runat="server" /><br />
    <asp:Label ID="Label2" runat="server" Text="性别：" />
    <asp:RadioButton ID="RadioButton_Sex_Male" runat="server" GroupName="Sex" Text="男" />
    <asp:RadioButton ID="RadioButton_Sex_Female" runat="server" GroupName="Sex" Text="女" /><br />
    <asp:Label ID="Label3" runat="server" Text="手机：" /><asp:TextBox ID="TextBox_Phone" runat="server" />
    <asp:Button ID="BindPhoneNumber" runat="server" Text="绑定手机" CausesValidation="false" OnClick="BindPhoneNumber_Click" /><br />
    <asp:Label ID="Label4" runat="server" Text="邮箱：" /><asp:TextBox ID="TextBox_Email" runat="server" />
    <asp:RegularExpressionValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_Email"
        ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /><br />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Panel ID="mySchool" runat="server">
                <asp:Label ID="Label8" runat="server" Text="学校：" /><asp:TextBox ID="LabelSchool" runat="server" ReadOnly="true" />
                <asp:Button ID="ChangeSchoolButton" runat="server" Text="更换学校" CausesValidation="false" OnClick="ChangeSchoolButton_Click" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="selectSchool" runat="server" Visible="false">
                <asp:Label ID="Label5" runat="server" Text="区域：" />
                <asp:DropDownList ID="DropList_Area" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropList_Area_SelectedIndexChanged" />
                <asp:Label ID="Label6" runat="server" Text="学校：" />
                <asp:DropDownList ID="DropList_School" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropList_School_SelectedIndexChanged" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="Label7" runat="server" Text="详细地址：" /><asp:TextBox ID="TextBox_Addr_Detail" runat="server" />
</div>
