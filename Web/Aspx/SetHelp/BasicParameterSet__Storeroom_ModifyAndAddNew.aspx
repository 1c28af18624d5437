<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Storeroom_ModifyAndAddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加库房</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>库房名称：</td><td><input id="StoreroomName" type="text" runat="server" /></td></tr>
            <tr><td>库房地址：</td><td><input id="StoreroomAddress" type="text" runat="server" size="40" /></td></tr>
        </table>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button>
    </form>
</body>
</html>
