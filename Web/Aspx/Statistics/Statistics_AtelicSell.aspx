<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Statistics.Statistics_AtelicSell" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>未完成的销售合同</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>合同号：<input id="SellBillCodeKey" type="text" runat="server" />
            客户：<input id="CompanyNameKey" type="text" runat="server" />
            经手人：<input id="PersonNameKey" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="合同号"><ItemTemplate><a href="../Sell/Sell_HistoryBargain_Look.aspx?SellBillID=<%# Eval("SellBillID") %>"><%# Eval("SellBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="经手人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="应收金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="签订时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
