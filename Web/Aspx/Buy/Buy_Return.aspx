<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_Return" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加采购退货单</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>采购单号：<input id="BuyBillCodeKey" type="text" runat="server" />
            供应商：<input id="CompanyNameKey" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="采购单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Buy_Return_Look.aspx?BuyBillId=<%# Eval("BuyBillID") %>', 800, 600)"><%# Eval("BuyBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="供应商" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="采购时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="采购人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="流程" DataField="FlowStepName" />
                <asp:BoundField HeaderText="退货" DataField="HaveReturn" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
