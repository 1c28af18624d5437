<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_Examine_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售申请单查看审批</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">销售单号：</td><td id="SellBillCode" runat="server"></td><td width="12%">应收金额：</td><td id="AllMoney" runat="server"></td></tr>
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
        <div id="ExamineList" runat="server"></div>
        <div id="ExamineButton" runat="server">
            <p>审批：<input type="radio" name="Examine" id="Examine1" value="1" checked="checked" /><label for="Examine1">同意</label>
                <input type="radio" name="Examine" id="Examine0" value="0" /><label for="Examine0">拒绝</label></p>
            <p>审批意见：<textarea name="ExamineRemark" rows="3" style="width:100%"></textarea></p>
            <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">提交审批</button></p>
        </div>
    </form>
</body>
</html>
