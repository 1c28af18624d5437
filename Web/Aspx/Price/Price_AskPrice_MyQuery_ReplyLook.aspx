<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_AskPrice_MyQuery_ReplyLook" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看我的询价回复</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4" border="1" style="border-collapse:collapse;border-color:#99BBE8;">
            <tr><td>型号</td><td id="ModelName" runat="server"></td><td>厂商</td><td id="ManufacturerName" runat="server"></td></tr>
            <tr><td>批号</td><td id="BatchName" runat="server"></td><td>封装</td><td id="EnvelopName" runat="server"></td></tr>
            <tr><td>询价时间</td><td id="CreateTime" runat="server"></td><td>有效时间</td><td id="Availability" runat="server"></td></tr>
            <tr><td>最少数量</td><td id="MinNumber" runat="server"></td><td>询价人员</td><td id="OpEmployeeName" runat="server"></td></tr>
            <tr><td>备注</td><td id="Remark" runat="server" colspan="3"></td></tr>
        </table>
        <p>回复：</p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="回复人员" DataField="EmployeeName" />
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="价格" DataField="SellPrice" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="最少数量" DataField="MinNumber" />
                <asp:TemplateField HeaderText="含税"><ItemTemplate><%# Convert.ToBoolean(Eval("IsTax")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="现货"><ItemTemplate><%# Convert.ToBoolean(Eval("IsSpot")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="描述" DataField="Remark" />
                <asp:BoundField HeaderText="回复时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
            </Columns>
        </asp:GridView>
        <p><a href="Price_AskPrice_MyQuery.aspx">我的询价计划</a></p>
    </form>
</body>
</html>
