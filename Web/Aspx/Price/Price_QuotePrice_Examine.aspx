<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_QuotePrice_Examine" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看报价单</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>货币：<asp:DropDownList ID="MoneyType" runat="server" /></p>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <asp:GridView ID="DataGrid_InputTable" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="报价单价" DataField="Price" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="数量" DataField="Quantity" />
                <asp:TemplateField HeaderText="含税"><ItemTemplate><%# Convert.ToBoolean(Eval("IsTax")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="描述信息" DataField="Remark" />
            </Columns>
        </asp:GridView>
        <table cellpadding="4">
            <tr><td>备注：</td><td id="ReadOnlyRemark" runat="server"><textarea id="Remark" runat="server" cols="60" rows="3"></textarea></td></tr>
            <tr><td>时间：</td><td id="CreateTime" runat="server"></td></tr>
        </table>
        <div id="FunctionDiv" runat="server"><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">保存修改</button></div>
    </form>
</body>
</html>
