<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Logon.VALVIDEX_Logon" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户登录</title>
    <script type="text/javascript" src="Javascript/Public.js"></script>
</head>
<body style="font-size:12px;background:#F0F4FA;">
    <form id="Form1" runat="server">
        <div style="width:420px;margin:100px auto;background:#FFFFFF;border:1px solid #99BBE8;padding:20px;">
            <h2 id="PageTitle" runat="server" style="font-size:16px;"></h2>
            <div style="text-align:right;color:#999999;">版本：<span id="SoftwareEdition" runat="server"></span></div>
            <table cellpadding="4">
                <tr><td>登录名：</td><td><input id="Name" type="text" runat="server" /></td></tr>
                <tr><td>密　码：</td><td><input id="Pass" type="password" runat="server" /></td></tr>
                <tr><td></td><td><button id="Logon" type="submit" runat="server" onserverclick="Logon_ServerClick">登 录</button></td></tr>
            </table>
            <div style="margin-top:10px;"><asp:Label ID="SoftInfo" runat="server" /></div>
        </div>
    </form>
</body>
</html>
