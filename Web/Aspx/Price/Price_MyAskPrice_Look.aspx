<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_MyAskPrice_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看价格信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4"><tr><td>型号：</td><td id="TypeName" runat="server"></td></tr></table>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>货币：<asp:DropDownList ID="MoneyType" runat="server" />
            <input id="IsSpot_Yes" name="IsSpot" type="radio" runat="server" value="1" /><label for="IsSpot_Yes">现货</label>
            <input id="IsSpot_No" name="IsSpot" type="radio" runat="server" value="0" /><label for="IsSpot_No">期货</label></p>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p id="EventButton" runat="server"><button id="SubmitEvent" type="submit" runat="server" onserverclick="SubmitEvent_ServerClick">保存修改</button></p>
    </form>
</body>
</html>
