<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_AskPrice_MyQuery_Add" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加询价计划</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>型号：</td><td><input id="ModelName" type="text" runat="server" /></td><td>厂商：</td><td><input id="Manufacturer" type="text" runat="server" /></td></tr>
            <tr><td>批号：</td><td><input id="BatchName" type="text" runat="server" /></td><td>封装：</td><td><input id="EnvelopName" type="text" runat="server" /></td></tr>
            <tr><td>有效时间：</td><td><input id="Availability" type="text" runat="server" value="3" size="6" />
                <input id="AvailabilityType1" name="AvailabilityType" type="radio" runat="server" value="1" checked="true" /><label for="AvailabilityType1">天</label>
                <input id="AvailabilityType2" name="AvailabilityType" type="radio" runat="server" value="2" /><label for="AvailabilityType2">小时</label></td>
                <td>最少数量：</td><td><input id="MinNumber" type="text" runat="server" value="0" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea id="Remark" runat="server" cols="60" rows="4"></textarea></td></tr>
        </table>
        <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">保存询价计划</button> <a href="Price_AskPrice_MyQuery.aspx">我的询价计划</a></p>
    </form>
</body>
</html>
