<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_NowBargain" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看运行中的合同</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="合同号"><ItemTemplate><a href="Sell_HistoryBargain_Look.aspx?SellBillID=<%# Eval("SellBillID") %>"><%# Eval("SellBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="交易方式" DataField="TradeTypeName" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="货款" DataField="ModelAllPrice" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="应收金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="预计出货" DataField="ThisConsignDAy" />
                <asp:BoundField HeaderText="签订时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
                <asp:HyperLinkField Text="打印" Target="_blank" DataNavigateUrlFields="SellBillID" DataNavigateUrlFormatString="Sell_Print.aspx?SellBillID={0}" />
                <asp:BoundField HeaderText="销售员" DataField="OpEmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
