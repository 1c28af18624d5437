<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_ManualAdd_PaymentVoucher" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>手工添加付款凭证</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">金额：</td><td><input id="AllMoney" type="text" runat="server" value="0.0000" /> <asp:DropDownList ID="MoneyType" runat="server" /></td></tr>
            <tr id="CompanyTest1" runat="server"><td>往来单位：</td><td><input type="radio" name="ComapnyName" value="0" checked="checked" />客户 <input type="radio" name="ComapnyName" value="1" />分公司</td></tr>
        </table>
        <table id="CompanyTest2" runat="server" cellpadding="4"><tr><td>分公司：<asp:DropDownList ID="FilialeCompany" runat="server" /></td></tr></table>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>说明：<textarea id="Remark" runat="server" rows="3" style="width:100%"></textarea></p>
        <p><button id="SubmitInfo" type="submit" runat="server" onserverclick="SubmitInfo_ServerClick">添加凭证</button></p>
    </form>
</body>
</html>
