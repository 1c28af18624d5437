<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加新的客户信息</title>
    <script type="text/javascript">
        var nLinkman = 0;
        // 添加一行联系人：LinkmanName_n、Mobile_n、PositionName_n
        function AddLinkman() {
            var n = nLinkman++, oRow = document.getElementById('LinkmanTable').insertRow(-1);
            oRow.innerHTML = '<td><input name="LinkmanName_' + n + '" /></td><td><input name="Mobile_' + n + '" /></td><td><input name="PositionName_' + n + '" /></td>'
                + '<td><a href="javascript:void(0)" onclick="this.parentNode.parentNode.remove()">删除</a></td>';
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>公司名称：</td><td><input id="CrmCompanyName" name="CrmCompanyName" size="40" /></td><td>英文名称：</td><td><input id="CrmEnglishName" name="CrmEnglishName" size="40" /></td></tr>
            <tr><td>公司类型：</td><td><asp:DropDownList ID="CompanyType" runat="server" /></td><td>网址：</td><td><input name="CrmWebSite" size="40" /></td></tr>
            <tr><td>电话：</td><td><input name="CrmTel" /></td><td>其他电话：</td><td><input name="CrmOtherTel" /></td></tr>
            <tr><td>传真：</td><td><input name="CrmFax" /></td><td>电子邮件：</td><td><input name="CrmEmail" /></td></tr>
            <tr><td>地址：</td><td><input name="CrmAddress" size="40" /></td><td>邮编：</td><td><input name="CrmZipCode" /></td></tr>
        </table>
        <p>联系人： <a href="javascript:void(0)" onclick="AddLinkman()">添加联系人</a></p>
        <table id="LinkmanTable" cellpadding="3"><tr><td>姓名</td><td>手机</td><td>职务</td><td></td></tr></table>
        <script type="text/javascript">AddLinkman();</script>
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存客户</button></p>
    </form>
</body>
</html>
