<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_ListInfo_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查询采购单详细信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="Buy_ListInfo.aspx">返回采购单列表</a></p>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">采购单号：</td><td id="BillCode" runat="server"></td><td width="12%">采购时间：</td><td id="CreateTime" runat="server"></td></tr>
            <tr><td>流程：</td><td id="HaveFlowStop" runat="server"></td><td>交易方式：</td><td id="TradeType" runat="server"></td></tr>
            <tr><td>货币：</td><td id="MoneyType" runat="server"></td><td>发货周期：</td><td id="ConsignDay" runat="server"></td></tr>
            <tr><td>运费：</td><td id="Money_Freightage" runat="server"></td><td>其他费用：</td><td id="Money_Other" runat="server"></td></tr>
            <tr><td>其他费用说明：</td><td colspan="3" id="Money_OtherRemark" runat="server"></td></tr>
        </table>
        <p>供应商：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="采购价" DataField="BuyPrice" />
                <asp:BoundField HeaderText="建议价" DataField="AdvicePrice" />
                <asp:BoundField HeaderText="含税" DataField="IsTax" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
            </Columns>
        </asp:GridView>
        <p>流程记录：</p>
        <div id="FlowMap" runat="server"></div>
    </form>
</body>
</html>
