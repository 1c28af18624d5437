<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.DummyStoreroom.DummyStoreroom_LookInfo" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看虚拟库存</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>型号：</td><td id="Model" runat="server"></td><td>厂商：</td><td id="ManufacturerName" runat="server"></td></tr>
            <tr><td>批号：</td><td id="BatchName" runat="server"></td><td>封装：</td><td id="EnvelopName" runat="server"></td></tr>
            <tr><td>数量：</td><td id="Number" runat="server"></td><td>价格：</td><td id="Price" runat="server"></td></tr>
            <tr><td>货币：</td><td id="MoneyTypeName" runat="server"></td><td>含税：</td><td id="Tax" runat="server"></td></tr>
            <tr><td>公司：</td><td id="Company" runat="server"></td><td>时间：</td><td id="RemarkTime" runat="server"></td></tr>
            <tr><td>电话：</td><td id="Tel" runat="server"></td><td>传真：</td><td id="Fax" runat="server"></td></tr>
            <tr><td>录入员工：</td><td id="OpEmployeeName" runat="server"></td><td>录入时间：</td><td id="OpTime" runat="server"></td></tr>
            <tr><td>备注：</td><td id="Remark" runat="server" colspan="3"></td></tr>
        </table>
        <a href="DummyStoreroom_Default.aspx">返回列表</a>
    </form>
</body>
</html>
