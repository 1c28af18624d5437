<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_ReturnList_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查询采购退货单详细信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="Buy_ReturnList.aspx">返回采购退货单列表</a></p>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">退货单号：</td><td id="BuyBackBillCode" runat="server"></td><td width="12%">申请时间：</td><td id="BuyBackTime" runat="server"></td></tr>
            <tr><td>采购单号：</td><td id="BuyBillCode" runat="server"></td><td>采购时间：</td><td id="BuyTime" runat="server"></td></tr>
            <tr><td>审批人：</td><td id="BuyBackExamineName" runat="server"></td><td>审批结果：</td><td id="ExamineResultInfo" runat="server"></td></tr>
            <tr><td>出库：</td><td id="HaveOutStoreroom" runat="server"></td><td>收款：</td><td id="HaveGathering" runat="server"></td></tr>
            <tr><td>货币：</td><td id="MoneyTypeName" runat="server"></td><td></td><td></td></tr>
            <tr><td>退货原因：</td><td colspan="3"><textarea id="ReturnInfo" runat="server" rows="3" style="width:100%" readonly="readonly"></textarea></td></tr>
        </table>
        <p>供应商：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="采购数量" DataField="Number" />
                <asp:BoundField HeaderText="退货数量" DataField="ReturnNumber" />
                <asp:BoundField HeaderText="含税" DataField="IsTax" />
                <asp:BoundField HeaderText="采购价" DataField="BuyPrice" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
