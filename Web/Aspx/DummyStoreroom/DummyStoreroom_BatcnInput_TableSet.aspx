<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.DummyStoreroom.DummyStoreroom_BatcnInput_TableSet" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批量虚拟库存Excel设置</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>型号：</td><td><input id="ModelName" type="text" runat="server" /></td></tr>
            <tr><td>厂商：</td><td><input id="ManufacturerName" type="text" runat="server" /></td></tr>
            <tr><td>封装：</td><td><input id="EnvelopName" type="text" runat="server" /></td></tr>
            <tr><td>批号：</td><td><input id="BatchName" type="text" runat="server" /></td></tr>
            <tr><td>数量：</td><td><input id="Number" type="text" runat="server" /></td></tr>
            <tr><td>价格：</td><td><input id="Price" type="text" runat="server" /></td></tr>
            <tr><td>含税：</td><td><input id="Tax" type="text" runat="server" /></td></tr>
            <tr><td>货币：</td><td><input id="MoneyTypeName" type="text" runat="server" /></td></tr>
            <tr><td>时间：</td><td><input id="Time" type="text" runat="server" /></td></tr>
            <tr><td>公司：</td><td><input id="Company" type="text" runat="server" /></td></tr>
            <tr><td>电话：</td><td><input id="Tel" type="text" runat="server" /></td></tr>
            <tr><td>传真：</td><td><input id="Fax" type="text" runat="server" /></td></tr>
            <tr><td>备注：</td><td><input id="Remark" type="text" runat="server" /></td></tr>
            <tr><td>工作表：</td><td><input id="TableName" type="text" runat="server" /></td></tr>
        </table>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button>
    </form>
</body>
</html>
