<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Sell.Sell_Print" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售合同</title>
    <style type="text/css">@media print { .NoPrint { display:none; } }</style>
</head>
<body style="font-size:14px;">
    <form id="Form1" runat="server">
        <p class="NoPrint"><input type="button" value="打印" onclick="window.print()" /></p>
        <h2 style="text-align:center;">销 售 合 同</h2>
        <table width="100%" cellpadding="3">
            <tr><td>需方：<asp:Label ID="BillXF" runat="server" /></td><td>合同编号：<asp:Label ID="BillCode" runat="server" /></td></tr>
            <tr><td>供方：<asp:Label ID="BillGF" runat="server" /></td><td>签订日期：<asp:Label ID="CreateTime" runat="server" /></td></tr>
        </table>
        <asp:Label ID="Models" runat="server" />
        <div id="Contract" runat="server" style="padding:8px 0;"></div>
        <table width="100%" border="1" cellpadding="3" cellspacing="0" style="border-collapse:collapse;">
            <tr><td width="12%">&nbsp;</td><td width="44%">需方</td><td>供方</td></tr>
            <tr><td>单位名称</td><td id="CrmCompanyName" runat="server"></td><td id="FilialeCompanyName" runat="server"></td></tr>
            <tr><td>地址</td><td id="CrmAddress" runat="server"></td><td id="FilialeAddress" runat="server"></td></tr>
            <tr><td>电话</td><td id="CrmTel" runat="server"></td><td id="FilialeTel" runat="server"></td></tr>
            <tr><td>传真</td><td id="CrmFax" runat="server"></td><td id="FilialeFax" runat="server"></td></tr>
            <tr><td>开户行</td><td id="CrmBank" runat="server"></td><td id="FilialeBank" runat="server"></td></tr>
            <tr><td>帐号</td><td id="CrmBankNumber" runat="server"></td><td id="FilialeBankNumber" runat="server"></td></tr>
            <tr><td>税号</td><td id="CrmTaxNumber" runat="server"></td><td id="FilialeTaxNumber" runat="server"></td></tr>
            <tr><td>邮编</td><td id="CrmZipCode" runat="server"></td><td id="FilialeZipCode" runat="server"></td></tr>
        </table>
    </form>
</body>
</html>
