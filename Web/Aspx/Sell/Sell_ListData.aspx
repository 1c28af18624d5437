<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_ListData" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看销售申请单</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>销售单号：<input name="SellBillCodeKey" value="<%= HttpUtility.HtmlEncode(Request.Form["SellBillCodeKey"]) %>" />
            客户：<input name="CompanyNameKey" value="<%= HttpUtility.HtmlEncode(Request.Form["CompanyNameKey"]) %>" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            状态：<select name="ExamineResultType"><option value="2">全部</option><option value="-1">未审批</option><option value="1">同意</option><option value="0">拒绝</option></select>
            <input type="submit" value="查询" /> <a href="Sell_AddNew.aspx">添加销售单</a></p>
        <script type="text/javascript">document.getElementsByName('ExamineResultType')[0].value = '<%= Request.Form["ExamineResultType"] == null ? 2 : Convert.ToInt32(Request.Form["ExamineResultType"]) %>';</script>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="销售单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Sell_ListData_Look.aspx?SellBillID=<%# Eval("SellBillID") %>', 900, 650)"><%# Eval("SellBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="交易方式" DataField="TradeTypeName" />
                <asp:BoundField HeaderText="应收金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="预计出货" DataField="ThisConsignDAy" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
                <asp:HyperLinkField Text="打印合同" Target="_blank" DataNavigateUrlFields="SellBillID" DataNavigateUrlFormatString="Sell_Print.aspx?SellBillID={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
