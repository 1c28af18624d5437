<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_AddNewTitle" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加论坛主题</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4" width="100%">
            <tr><td width="50">标题：</td><td><input id="Title" type="text" runat="server" style="width:95%" /></td></tr>
            <tr><td valign="top">内容：</td><td><textarea id="Info" runat="server" rows="15" style="width:95%"></textarea></td></tr>
            <tr><td></td><td><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">发表主题</button></td></tr>
        </table>
    </form>
</body>
</html>
