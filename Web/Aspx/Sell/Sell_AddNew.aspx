<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_Contract" Src="~/Ascx/Control_Contract.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加新的销售单</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>客户：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">交易方式：</td><td colspan="3"><asp:Label ID="TradeTypeHtml" runat="server" /></td></tr>
            <tr><td>货币：</td><td><asp:DropDownList ID="MoneyType" runat="server" /></td><td width="12%">预计出货日期：</td><td><input name="ConsignDay" size="10" /> (yyyy-MM-dd)</td></tr>
            <tr><td>运费：</td><td><input name="Money_Freightage" value="0" /></td><td>退款：</td><td><input name="Money_Back" value="0" /></td></tr>
            <tr><td>其他费用：</td><td><input name="Money_Other" value="0" /></td><td>其他费用说明：</td><td><input name="Money_OtherRemark" /></td></tr>
            <tr><td>送货地址：</td><td colspan="3"><input id="DeliverAddress" type="text" runat="server" style="width:100%" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea id="BillRemark" runat="server" rows="2" style="width:100%"></textarea></td></tr>
            <tr><td>合同条款：</td><td colspan="3"><VALVIDEX:Control_Contract ID="Control_Contract" runat="server" /><br /><textarea id="Contract" runat="server" rows="6" style="width:100%"></textarea></td></tr>
        </table>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">保存销售单</button> <a href="Sell_ListData.aspx">我的销售单</a></p>
    </form>
</body>
</html>
