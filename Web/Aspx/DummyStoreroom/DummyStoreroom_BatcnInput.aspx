<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.DummyStoreroom.DummyStoreroom_BatcnInput" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批量上传虚拟库存</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server" enctype="multipart/form-data">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>Excel（97-2003，.xls）文件第一行的列名对应的字段：<a href="javascript:void(0)" onclick="return OpenDialog('DummyStoreroom_BatcnInput_TableSet.aspx', 500, 560)">设置对应的列名</a></p>
        <table cellpadding="4" border="1" style="border-collapse:collapse;">
            <tr><td>型号</td><td id="ModelName" runat="server"></td><td>厂商</td><td id="ManufacturerName" runat="server"></td><td>封装</td><td id="EnvelopName" runat="server"></td><td>批号</td><td id="BatchName" runat="server"></td><td>数量</td><td id="Number" runat="server"></td></tr>
            <tr><td>价格</td><td id="Price" runat="server"></td><td>含税</td><td id="Tax" runat="server"></td><td>货币</td><td id="MoneyTypeName" runat="server"></td><td>时间</td><td id="Time" runat="server"></td><td>公司</td><td id="Company" runat="server"></td></tr>
            <tr><td>电话</td><td id="Tel" runat="server"></td><td>传真</td><td id="Fax" runat="server"></td><td>备注</td><td id="Remark" runat="server"></td><td>工作表</td><td id="TableName" runat="server"></td><td></td><td></td></tr>
        </table>
        <p>Excel 文件：<input id="XLSFile" type="file" runat="server" />
            <button id="UpXls" type="submit" runat="server" onserverclick="UpXls_ServerClick">上传</button></p>
    </form>
</body>
</html>
