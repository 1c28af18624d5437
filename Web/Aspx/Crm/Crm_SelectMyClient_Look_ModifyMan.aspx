<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_SelectMyClient_Look_ModifyMan" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>联系人信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>姓名：</td><td><input id="LinkManName" type="text" runat="server" /></td></tr>
            <tr><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td></tr>
            <tr><td>职务：</td><td><input id="PositionName" type="text" runat="server" /></td></tr>
            <tr><td></td><td><button id="ModifyInfo" type="submit" runat="server" onserverclick="ModifyInfo_ServerClick">保存</button>
                <button id="DelInfo" type="submit" runat="server" onclick="if(!confirm('确定删除该联系人吗？'))return false;" onserverclick="DelInfo_ServerClick">删除</button></td></tr>
        </table>
    </form>
</body>
</html>
