<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_SellReturn_Examine_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售退货查看审批</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">退货单号：</td><td id="SellBackBillCode" runat="server"></td><td width="12%">申请时间：</td><td id="CreateTime" runat="server"></td></tr>
            <tr><td>客户：</td><td id="CompanyName" runat="server"></td><td>申请人：</td><td id="OpEmployeeName" runat="server"></td></tr>
            <tr><td>销售时间：</td><td id="SellTime" runat="server"></td><td>交易方式：</td><td id="TradeTypeName" runat="server"></td></tr>
            <tr><td>运费：</td><td id="Money_Freightage" runat="server"></td><td>退款：</td><td id="Money_Back" runat="server"></td></tr>
            <tr><td>其他费用：</td><td id="Money_Other" runat="server"></td><td>应退金额：</td><td id="AllMoney" runat="server"></td></tr>
            <tr><td>退货原因：</td><td id="ReturnInfo" runat="server"></td><td>流程结束时间：</td><td id="FlowStopTime" runat="server"></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="单价" DataField="Price" />
                <asp:BoundField HeaderText="销售数量" DataField="Number" />
                <asp:BoundField HeaderText="退货数量" DataField="ReturnNumber" />
                <asp:BoundField HeaderText="含税" DataField="IsTax" />
                <asp:BoundField HeaderText="描述信息" DataField="Remark" />
            </Columns>
        </asp:GridView>
        <p>审批：<input type="radio" name="Examine" id="Examine1" value="1" checked="checked" /><label for="Examine1">同意</label>
            <input type="radio" name="Examine" id="Examine0" value="0" /><label for="Examine0">拒绝</label></p>
        <p>审批意见：<textarea name="ExamineRemark" rows="3" style="width:100%"></textarea></p>
        <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">提交审批</button></p>
    </form>
</body>
</html>
