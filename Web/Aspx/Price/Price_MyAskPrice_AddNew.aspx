<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_MyAskPrice_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加价格信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>货币：<asp:DropDownList ID="MoneyType" runat="server" />
            <input id="IsSpot_Yes" name="IsSpot" type="radio" value="1" checked="checked" /><label for="IsSpot_Yes">现货</label>
            <input id="IsSpot_No" name="IsSpot" type="radio" value="0" /><label for="IsSpot_No">期货</label></p>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p><button id="SubmitEvent" type="submit" runat="server" onserverclick="SubmitEvent_ServerClick">保存价格信息</button> <a href="Price_MyAskPrice_List.aspx">我的价格信息</a></p>
    </form>
</body>
</html>
