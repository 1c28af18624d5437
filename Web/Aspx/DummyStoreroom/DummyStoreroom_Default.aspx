<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.DummyStoreroom.DummyStoreroom_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>虚拟库存列表</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" />
            录入日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" onclick="this.form._RequestPage.value=1" /> 共 <span id="MaxCount" runat="server"></span> 条记录</p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="Model" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="价格" DataField="Price" DataFormatString="{0:###,###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="含税" DataField="Tax" />
                <asp:BoundField HeaderText="公司" DataField="Company" />
                <asp:BoundField HeaderText="时间" DataField="RemarkTime" />
                <asp:BoundField HeaderText="录入员工" DataField="OpEmployeeName" />
                <asp:TemplateField HeaderText="查看"><ItemTemplate><a href="DummyStoreroom_LookInfo.aspx?DummyStoreroomID=<%# Eval("DummyStoreroomID") %>">查看</a></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="修改"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('DummyStoreroom_SetInfo.aspx?DummyStoreroomID=<%# Eval("DummyStoreroomID") %>', 600, 520)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
