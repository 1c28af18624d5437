<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_SelectMyClient_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看客户详细信息</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>公司名称：</td><td id="CrmCompanyName" runat="server"></td><td>英文名称：</td><td><input id="CrmEnglishName" type="text" runat="server" size="40" /></td></tr>
            <tr><td>电话：</td><td><input id="CrmTel" type="text" runat="server" /></td><td>其他电话：</td><td><input id="CrmOtherTel" type="text" runat="server" /></td></tr>
            <tr><td>传真：</td><td><input id="CrmFax" type="text" runat="server" /></td><td>电子邮件：</td><td><input id="CrmEmail" type="text" runat="server" /></td></tr>
            <tr><td>地址：</td><td><input id="CrmAddress" type="text" runat="server" size="40" /></td><td>邮编：</td><td><input id="CrmZipCode" type="text" runat="server" /></td></tr>
            <tr><td>网址：</td><td><input id="CrmWebSite" type="text" runat="server" size="40" /></td><td>添加：</td><td id="OpEmployeeName" runat="server"></td></tr>
        </table>
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存修改</button></p>
        <p>联系人： <a href="javascript:void(0)" onclick="return OpenDialog('Crm_SelectMyClient_Look_ModifyMan.aspx?CrmLinkmanID=-1&CrmCompanyID=<%= Convert.ToInt32(Request.QueryString["CrmCompanyID"]) %>', 500, 300)">添加联系人</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="姓名"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Crm_SelectMyClient_Look_ModifyMan.aspx?CrmLinkmanID=<%# Eval("CrmLinkmanID") %>&CrmCompanyID=<%# Eval("CrmCompanyID") %>', 500, 300)"><%# HttpUtility.HtmlEncode(Eval("LinkmanName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="手机" DataField="Mobile" />
                <asp:BoundField HeaderText="职务" DataField="PositionName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
