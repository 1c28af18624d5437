<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.PublicPage.PublicPage__ChagePassword" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改我的登陆密码</title>
    <script type="text/javascript">
        function CheckPass() {
            if (document.getElementById('NewPass').value != document.getElementById('NewPass2').value) { alert('两次输入的新密码不一致！'); return false; }
            return true;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>原密码：</td><td><input id="OldPass" type="password" runat="server" /></td></tr>
            <tr><td>新密码：</td><td><input id="NewPass" type="password" runat="server" /></td></tr>
            <tr><td>确认新密码：</td><td><input id="NewPass2" type="password" runat="server" /></td></tr>
            <tr><td></td><td><button id="Change" type="submit" runat="server" onclick="if(!CheckPass())return false;" onserverclick="Change_ServerClick">修改密码</button></td></tr>
        </table>
    </form>
</body>
</html>
