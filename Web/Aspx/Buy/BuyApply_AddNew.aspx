<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.BuyApply_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加采购申请</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">货币：</td><td><asp:DropDownList ID="MoneyType" runat="server" /></td></tr>
            <tr><td>申请说明：</td><td><textarea name="BuyApplyRemark" rows="3" style="width:100%"></textarea></td></tr>
        </table>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p><button id="SubmitForm" type="submit" runat="server" onserverclick="SubmitForm_ServerClick">提交采购申请</button></p>
    </form>
</body>
</html>
