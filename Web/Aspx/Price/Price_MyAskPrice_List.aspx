<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_MyAskPrice_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的价格信息</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" /> 公司名称：<input id="CompanyName" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /> <span id="EventButton" runat="server"><a href="Price_MyAskPrice_AddNew.aspx">添加价格信息</a></span></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="型号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Price_MyAskPrice_Look.aspx?AskPriceID=<%# Eval("AskPriceID") %>', 850, 500)"><%# HttpUtility.HtmlEncode(Eval("ModelName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="价格" DataField="Price" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="最少数量" DataField="Quantity" />
                <asp:TemplateField HeaderText="含税"><ItemTemplate><%# Convert.ToBoolean(Eval("IsTax")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="现货"><ItemTemplate><%# Convert.ToBoolean(Eval("IsSpot")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="描述" DataField="Remark" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
