<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_ExamineSallBill" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>审批销售申请单</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>销售单号：<input name="SellPriceBillCode" value="<%= HttpUtility.HtmlEncode(Request.Form["SellPriceBillCode"]) %>" />
            客户：<input name="CompanyName" value="<%= HttpUtility.HtmlEncode(Request.Form["CompanyName"]) %>" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            状态：<select name="ExamineResult"><option value="2">全部</option><option value="-1">未审批</option><option value="1">同意</option><option value="0">拒绝</option></select>
            <input type="submit" value="查询" /></p>
        <script type="text/javascript">document.getElementsByName('ExamineResult')[0].value = '<%= Request.Form["ExamineResult"] == null ? -1 : Convert.ToInt32(Request.Form["ExamineResult"]) %>';</script>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="销售单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Sell_Examine_Look.aspx?SellBillID=<%# Eval("SellBillID") %>', 900, 650)"><%# Eval("SellBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="销售员" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="交易方式" DataField="TradeTypeName" />
                <asp:BoundField HeaderText="应收金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="预计出货" DataField="ConsignDay" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
