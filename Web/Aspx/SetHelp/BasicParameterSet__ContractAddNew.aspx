<%@ Page Language="C#" AutoEventWireup="true" Inherits="Aspx_SetHelp_BasicParameterSet__ContractAddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加合同</title>
</head>
<body style="font-size:12px;">
    <form id="form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>合同标题：</td><td><input id="ContractTitle" type="text" runat="server" size="50" /></td></tr>
            <tr><td>合同内容：</td><td><textarea id="ContractMemo" runat="server" cols="60" rows="12"></textarea></td></tr>
        </table>
        <button id="ADDNew" type="submit" runat="server" onserverclick="ADDNew_ServerClick">保存</button>
    </form>
</body>
</html>
