<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.InfoFunction.Bylaw_LookAndAddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>操作规章制度</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4" width="100%">
            <tr><td width="50">标题：</td><td><input id="BylawTitle" type="text" runat="server" style="width:95%" /></td></tr>
            <tr><td valign="top">内容：</td><td><textarea id="BylawInfo" runat="server" rows="18" style="width:95%"></textarea></td></tr>
            <tr><td></td><td>
                <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">添加该制度</button>
                <button id="DelInfo" type="submit" runat="server" onclick="if(!confirm('确定删除该制度吗？'))return false;" onserverclick="DelInfo_ServerClick">删除该制度</button>
            </td></tr>
        </table>
    </form>
</body>
</html>
