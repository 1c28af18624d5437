<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Batch_ModifyAndAddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批号信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>批号：</td><td><input id="BatchName" type="text" runat="server" /></td></tr>
            <tr><td>备注：</td><td><textarea id="BatchRemark" runat="server" cols="40" rows="4"></textarea></td></tr>
        </table>
        <button id="AddInfo" type="submit" runat="server" onserverclick="AddInfo_ServerClick">添加</button>
        <button id="ModifyInfo" type="submit" runat="server" onserverclick="ModifyInfo_ServerClick">修改</button>
        <button id="DelInfo" type="submit" runat="server" onserverclick="DelInfo_ServerClick">删除</button>
    </form>
</body>
</html>
