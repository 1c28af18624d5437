<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_SellReturn" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售退货申请</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>合同号：<input id="SellBillCodeKey" type="text" runat="server" />
            客户：<input id="CompanyNameKey" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /> <a href="Sell_SellReturnList.aspx">我的销售退货申请</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="合同号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Sell_SellReturnLook.aspx?SellBillID=<%# Eval("SellBillID") %>', 900, 650)"><%# Eval("SellBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="交易方式" DataField="TradeTypeName" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="货款" DataField="ModelAllPrice" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="运费" DataField="Money_Freightage" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="退款" DataField="Money_Back" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="其他费用" DataField="Money_Other" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="预计出货" DataField="ThisConsignDAy" />
                <asp:BoundField HeaderText="签订时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="结束时间" DataField="FlowStopTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="销售员" DataField="OpEmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
