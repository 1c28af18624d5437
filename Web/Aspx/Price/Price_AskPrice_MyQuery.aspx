<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_AskPrice_MyQuery" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的询价计划</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input id="HaveOnlyQuery" type="checkbox" runat="server" /><label for="HaveOnlyQuery">只看有回复的</label>
            <input type="submit" value="查询" /> <a href="Price_AskPrice_MyQuery_Add.aspx">添加询价计划</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="有效时间(小时)" DataField="Availability" />
                <asp:BoundField HeaderText="最少数量" DataField="MinNumber" />
                <asp:BoundField HeaderText="回复条数" DataField="ReturnCount" />
                <asp:BoundField HeaderText="询价时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundField HeaderText="结束时间" DataField="StopTime" />
                <asp:HyperLinkField Text="查看" DataNavigateUrlFields="AskPriceQueryID" DataNavigateUrlFormatString="Price_AskPrice_MyQuery_ReplyLook.aspx?AskPriceQueryID={0}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
