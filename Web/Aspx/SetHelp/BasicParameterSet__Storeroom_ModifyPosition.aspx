<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Storeroom_ModifyPosition" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改存放位置</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>存放位置：</td><td><input id="PositionName" type="text" runat="server" /></td></tr>
            <tr><td>备注：</td><td><input id="Remark" type="text" runat="server" size="40" /></td></tr>
        </table>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button>
        <button id="DelInfo" type="submit" runat="server" onserverclick="DelInfo_ServerClick">删除</button>
    </form>
</body>
</html>
