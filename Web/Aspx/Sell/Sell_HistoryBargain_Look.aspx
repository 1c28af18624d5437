<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_HistoryBargain_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看销售合同的详细信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="Sell_NowBargain.aspx">运行中的合同</a> <a href="Sell_HistoryBargain.aspx">历史合同</a> <a href="Sell_Print.aspx?SellBillID=<%= Convert.ToInt32(Request.QueryString["SellBillID"]) %>" target="_blank">打印合同</a></p>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">合同号：</td><td id="SellBillCode" runat="server"></td><td width="12%">应收金额：</td><td id="AllMoney" runat="server"></td></tr>
            <tr><td>交易方式：</td><td id="TradeTypeName" runat="server"></td><td>货币：</td><td id="MoneyTypeName" runat="server"></td></tr>
            <tr><td>运费：</td><td id="Money_Freightage" runat="server"></td><td>退款：</td><td id="Money_Back" runat="server"></td></tr>
            <tr><td>其他费用：</td><td id="Money_Other" runat="server"></td><td>其他费用说明：</td><td id="Money_OtherRemark" runat="server"></td></tr>
            <tr><td>预计出货日期：</td><td id="ConsignDay" runat="server"></td><td>备注：</td><td id="Remark" runat="server"></td></tr>
        </table>
        <p>客户：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="单价" DataField="Price" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="金额" DataField="Money" />
                <asp:BoundField HeaderText="含税" DataField="IsTax" />
                <asp:BoundField HeaderText="描述信息" DataField="Remark" />
            </Columns>
        </asp:GridView>
        <p>合同条款：</p>
        <textarea id="Contract" runat="server" rows="6" style="width:100%"></textarea>
        <p>操作记录：</p>
        <div id="FlowMap" runat="server"></div>
    </form>
</body>
</html>
