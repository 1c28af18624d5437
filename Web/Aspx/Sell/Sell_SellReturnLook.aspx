<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_SellReturnLook" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>提交销售退货申请</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">合同号：</td><td id="SellBillCode" runat="server"></td><td width="12%">应收金额：</td><td id="AllMoney" runat="server"></td></tr>
            <tr><td>交易方式：</td><td id="TradeTypeName" runat="server"></td><td>货币：</td><td id="MoneyTypeName" runat="server"></td></tr>
            <tr><td>运费：</td><td id="Money_Freightage" runat="server"></td><td>退款：</td><td id="Money_Back" runat="server"></td></tr>
            <tr><td>其他费用：</td><td id="Money_Other" runat="server"></td><td>其他费用说明：</td><td id="Money_OtherRemark" runat="server"></td></tr>
            <tr><td>预计出货日期：</td><td id="ConsignDay" runat="server"></td><td>备注：</td><td id="Remark" runat="server"></td></tr>
        </table>
        <p>客户：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>合同条款：</p>
        <textarea id="Contract" runat="server" rows="4" style="width:100%"></textarea>
        <p>已经出库的型号：</p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="单价" DataField="Price" />
                <asp:BoundField HeaderText="含税" DataField="IsTax" />
                <asp:BoundField HeaderText="出库数量" DataField="OutNumber" />
                <asp:BoundField HeaderText="已申请退货" DataField="ReturnNumber" />
                <asp:BoundField HeaderText="描述信息" DataField="Remark" />
                <asp:TemplateField HeaderText="退货数量"><ItemTemplate><input name="ReturnInfoInventory_<%# Eval("SellBillInventoryID") %>_<%# Eval("StoreroomID") %>" value="0" size="6" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">退货原因：</td><td colspan="2"><textarea name="ReturnInfo" rows="3" style="width:100%"></textarea></td></tr>
            <tr><td>补偿金额：</td><td width="1%"><input name="CompensateMoney" value="0" /></td><td id="CompensateMoneyType" runat="server"></td></tr>
            <tr><td>补偿说明：</td><td colspan="2"><input name="CompensateMemo" style="width:100%" /></td></tr>
        </table>
        <p id="EventButton" runat="server"><button id="SubmitEventButton" type="submit" runat="server" onserverclick="SubmitEventButton_ServerClick">提交退货申请</button></p>
    </form>
</body>
</html>
