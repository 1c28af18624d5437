<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_AskPrice_ReplyList" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>回复询价计划</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <select id="SelectType" runat="server"><option value="0">没有过期的</option><option value="1">已经过期的</option><option value="2">全部</option></select>
            <input id="ReadonlyMy" type="checkbox" runat="server" /><label for="ReadonlyMy">只看我回复过的</label>
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="询价人员" DataField="QueryEmployeeName" />
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="最少数量" DataField="MinNumber" />
                <asp:BoundField HeaderText="总回复数" DataField="ReturnCount" />
                <asp:BoundField HeaderText="我回复数" DataField="MyReturnCount" />
                <asp:BoundField HeaderText="询价时间" DataField="Createtime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundField HeaderText="结束时间" DataField="StopTime" />
                <asp:TemplateField><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=<%# Eval("AskPriceQueryID") %>', 750, 600)">回复</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
