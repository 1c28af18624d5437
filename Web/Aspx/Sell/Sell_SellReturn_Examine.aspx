<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_SellReturn_Examine" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售退货审批</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="退货单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Sell_SellReturn_Examine_Look.aspx?SellBackBillID=<%# Eval("SellBackBillID") %>', 900, 600)"><%# Eval("SellBackBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="合同号" DataField="SellBillCode" />
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="申请人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="退货原因" DataField="ReturnInfo" />
                <asp:BoundField HeaderText="应退金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="申请时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
