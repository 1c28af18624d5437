<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_ListData_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_Contract" Src="~/Ascx/Control_Contract.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看销售单</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4"><tr><td>审批状态：</td><td id="ExamineResultType" runat="server"></td></tr></table>
        <p>客户：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">交易方式：</td><td colspan="3"><asp:Label ID="TradeTypeHtml" runat="server" /></td></tr>
            <tr><td>货币：</td><td id="MoneyTypeHtml" runat="server"><asp:DropDownList ID="MoneyType" runat="server" /></td><td width="12%">预计出货日期：</td><td id="ConsignDayHtml" runat="server"><input id="ConsignDay" type="text" runat="server" size="10" /></td></tr>
            <tr><td>运费：</td><td id="Money_FreightageHtml" runat="server"><input id="Money_Freightage" type="text" runat="server" /></td><td>退款：</td><td id="Money_BackHtml" runat="server"><input id="Money_Back" type="text" runat="server" /></td></tr>
            <tr><td>其他费用：</td><td id="Money_OtherHtml" runat="server"><input id="Money_Other" type="text" runat="server" /></td><td>其他费用说明：</td><td id="Money_OtherRemarkHtml" runat="server"><input id="Money_OtherRemark" type="text" runat="server" /></td></tr>
            <tr><td>送货地址：</td><td colspan="3" id="DeliverAddressHtml" runat="server"><input id="DeliverAddress" type="text" runat="server" style="width:100%" /></td></tr>
            <tr><td>备注：</td><td colspan="3" id="BillRemarkHtml" runat="server"><textarea id="BillRemark" runat="server" rows="2" style="width:100%"></textarea></td></tr>
            <tr><td>合同模板：</td><td colspan="3" id="Control_ContractTd" runat="server"><VALVIDEX:Control_Contract ID="Control_Contract" runat="server" /></td></tr>
            <tr><td>合同条款：</td><td colspan="3"><textarea id="Contract" runat="server" rows="6" style="width:100%"></textarea></td></tr>
        </table>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p id="ButtonEvent" runat="server"><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">保存修改</button></p>
    </form>
</body>
</html>
