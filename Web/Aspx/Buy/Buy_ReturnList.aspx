<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_ReturnList" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>采购退货单查询</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>退货单号：<input id="ReturnBuyBillCodeKey" type="text" runat="server" />
            供应商：<input id="CompanyNameKey" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <select id="ExamineResultType" runat="server"><option value="-1">未审批</option><option value="1">同意</option><option value="0">拒绝</option><option value="2">全部</option></select>
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="退货单号"><ItemTemplate><a href="Buy_ReturnList_Look.aspx?BuyBackBillID=<%# Eval("BuyBackBillID") %>"><%# Eval("BuyBackBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="采购单号" DataField="BuyBillCode" />
                <asp:BoundField HeaderText="供应商" DataField="CompanyName" />
                <asp:BoundField HeaderText="申请时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
