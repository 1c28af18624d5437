<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_BillIn_LookInStoreroom" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看待入库单详细资料</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">入库单号：</td><td id="InBillCode" runat="server"></td><td width="12%">类型：</td><td id="BillTypeName" runat="server"></td></tr>
            <tr><td>往来单位：</td><td id="CompanyName" runat="server"></td><td>交易方式：</td><td id="TradeTypeName" runat="server"></td></tr>
            <tr><td>制单人：</td><td id="OpEmployeeName" runat="server"></td><td>时间：</td><td id="CreateTime" runat="server"></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionAddress" HtmlEncode="false" />
                <asp:TemplateField HeaderText="存放人"><ItemTemplate><input name="Position_<%# Eval("InventoryID") %>" size="8" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="入库说明"><ItemTemplate><input name="Remark_<%# Eval("InventoryID") %>_<%# Eval("StoreroomID") %>" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p>入库备注：<textarea id="Remark" runat="server" rows="2" style="width:100%"></textarea></p>
        <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">入库</button></p>
    </form>
</body>
</html>
