<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ListInfo_Modify" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>库存信息修改</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="15%">型号：</td><td id="ModelName" runat="server"></td><td width="15%">厂商：</td><td id="ManufacturerName" runat="server"></td></tr>
            <tr><td>批号：</td><td id="BatchName" runat="server"></td><td>封装：</td><td id="EnvelopName" runat="server"></td></tr>
            <tr><td>进货单价：</td><td id="BuyPrice" runat="server"></td><td>货币：</td><td id="MoneyTypeName" runat="server"></td></tr>
            <tr><td>入库人：</td><td id="InStoreroomEmployeeName" runat="server"></td><td>入库时间：</td><td id="InStoreroomTime" runat="server"></td></tr>
            <tr><td>入库说明：</td><td colspan="3" id="InStoreroomInfo" runat="server"></td></tr>
            <tr><td>存放位置：</td><td><asp:DropDownList ID="DropDownList_Positon" runat="server" /></td><td>存放人：</td><td><input id="Depositary" type="text" runat="server" /></td></tr>
            <tr><td>建议价：</td><td><input id="AdvicePrice" type="text" runat="server" /></td><td colspan="2"><input type="checkbox" name="SelectAame" id="SelectAame" /><label for="SelectAame">相同型号、批号、封装的库存一起修改</label></td></tr>
        </table>
        <p><button id="ModifyInfo" type="submit" runat="server" onserverclick="ModifyInfo_ServerClick">保存</button></p>
    </form>
</body>
</html>
