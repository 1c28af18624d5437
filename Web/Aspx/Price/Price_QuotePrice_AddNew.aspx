<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Price.Price_QuotePrice_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加报价单</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>货币：<asp:DropDownList ID="MoneyType" runat="server" /></p>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p>备注：<textarea id="Remark" runat="server" cols="60" rows="3"></textarea></p>
        <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">保存报价单</button> <a href="Price_QuotePrice_List.aspx">报价单列表</a></p>
    </form>
</body>
</html>
