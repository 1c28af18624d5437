<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_SelectAllPrice" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>搜索全部价格</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" /></p>
        <p><input id="QuotePrice" type="checkbox" runat="server" checked="true" /><label for="QuotePrice">报价</label>
            <input id="AskPrice" type="checkbox" runat="server" checked="true" /><label for="AskPrice">询价</label>
            <span id="BuyPriceSpan" runat="server"><input id="BuyPrice" type="checkbox" runat="server" /><label for="BuyPrice">采购</label></span>
            <input id="SellPrice" type="checkbox" runat="server" checked="true" /><label for="SellPrice">销售</label>
            <input id="AdvicePrice" type="checkbox" runat="server" checked="true" /><label for="AdvicePrice">建议价格</label>
            <input id="DummyStoreroom" type="checkbox" runat="server" checked="true" /><label for="DummyStoreroom">虚拟库存</label>
            <input type="submit" value="搜索" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="来源" DataField="PriceType" />
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="价格" DataField="Price" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="含税" DataField="TaxName" />
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="员工" DataField="EmployeeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
