<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Set_Help.Switch_Set" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分公司软件开关设置</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><input id="Switch_IfExamineSell" type="checkbox" runat="server" /><label for="Switch_IfExamineSell">销售单需要审批</label></p>
        <p><input id="Switch_IfExamineBuy" type="checkbox" runat="server" /><label for="Switch_IfExamineBuy">采购申请需要审批</label></p>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存设置</button>
    </form>
</body>
</html>
