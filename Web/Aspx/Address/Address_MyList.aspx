<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_MyList" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的个人通讯录</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="javascript:void(0)" onclick="return OpenDialog('Address_MyList_Add.aspx?GroupID=<%= Convert.ToInt32(Request.QueryString["ValueID"]) %>', 600, 500)">添加联系人</a></p>
        <asp:GridView ID="DataGridAddress" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Address_MyList_Set.aspx?MyAddressPersonId=<%# Eval("MyAddressPersonId") %>', 600, 500)"><%# HttpUtility.HtmlEncode(Eval("PersonName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="性别" DataField="SexName" />
                <asp:BoundField HeaderText="电子邮件" DataField="Email" />
                <asp:BoundField HeaderText="电话" DataField="Tel" />
                <asp:BoundField HeaderText="手机" DataField="Mobile" />
                <asp:BoundField HeaderText="即时通讯" DataField="MessageTool" />
                <asp:BoundField HeaderText="生日" DataField="BirthDay" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
