<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.DummyStoreroom.DummyStoreroom_BatcnInput_Two" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看上传整理后的信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4" border="1" style="border-collapse:collapse;">
            <tr><td>型号</td><td id="ModelName" runat="server"></td><td>厂商</td><td id="ManufacturerName" runat="server"></td><td>封装</td><td id="EnvelopName" runat="server"></td><td>批号</td><td id="BatchName" runat="server"></td><td>数量</td><td id="Number" runat="server"></td></tr>
            <tr><td>价格</td><td id="Price" runat="server"></td><td>含税</td><td id="Tax" runat="server"></td><td>货币</td><td id="MoneyTypeName" runat="server"></td><td>时间</td><td id="Time" runat="server"></td><td>公司</td><td id="Company" runat="server"></td></tr>
            <tr><td>电话</td><td id="Tel" runat="server"></td><td>传真</td><td id="Fax" runat="server"></td><td>备注</td><td id="Remark" runat="server"></td><td>工作表</td><td id="TableName" runat="server"></td><td></td><td></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="Model" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="价格" DataField="Price" DataFormatString="{0:###,###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="含税" DataField="Tax" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="时间" DataField="RemarkTime" />
                <asp:BoundField HeaderText="公司" DataField="Company" />
                <asp:BoundField HeaderText="电话" DataField="Tel" />
                <asp:BoundField HeaderText="传真" DataField="Fax" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="ExcelCount" runat="server" />
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">导入虚拟库存</button> <a href="DummyStoreroom_BatcnInput.aspx">重新上传</a></p>
    </form>
</body>
</html>
