<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_QuotePrice_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>报价单列表</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>单据编号：<input id="BillCode" type="text" runat="server" /> 公司名称：<input id="CompanyName" type="text" runat="server" /> 型号：<input id="ModelName" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /> <span id="EventButton" runat="server"><a href="Price_QuotePrice_AddNew.aspx">添加报价单</a></span></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="单据编号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Price_QuotePrice_Examine.aspx?QuotedPriceID=<%# Eval("QuotedPriceID") %>', 900, 600)"><%# HttpUtility.HtmlEncode(Eval("BillCode").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="报价人员" DataField="EmployeeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
                <asp:HyperLinkField Text="转为销售单" DataNavigateUrlFields="QuotedPriceID" DataNavigateUrlFormatString="../Sell/Sell_AddNew.aspx?QuotedPriceID={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
