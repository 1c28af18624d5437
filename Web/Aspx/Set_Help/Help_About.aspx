<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Set_Help.Help_About" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>关于</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>版权所有：</td><td id="CopyRight" runat="server"></td></tr>
            <tr><td>当前版本：</td><td id="RegisterNumber" runat="server"></td></tr>
            <tr><td>授权用户：</td><td id="AccreditInfo" runat="server"></td></tr>
            <tr><td>公司网站：</td><td id="CompanyWebSite" runat="server"></td></tr>
            <tr><td>技术支持：</td><td id="HelpEmail" runat="server"></td></tr>
        </table>
        <textarea id="SoftInfo" runat="server" readonly="readonly" cols="70" rows="6"></textarea>
    </form>
</body>
</html>
