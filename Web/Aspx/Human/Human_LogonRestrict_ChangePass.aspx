<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_LogonRestrict_ChangePass" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改登陆密码</title>
    <script type="text/javascript">
        function CheckPass() {
            if (document.getElementById('Password').value != document.getElementById('Password2').value) { alert('两次输入的密码不一致！'); return false; }
            return true;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>员工：</td><td><%= Server.HtmlEncode(Request.QueryString["EmployeeName"]) %></td></tr>
            <tr><td>新密码：</td><td><input id="Password" name="Password" type="password" /></td></tr>
            <tr><td>确认新密码：</td><td><input id="Password2" type="password" /></td></tr>
            <tr><td></td><td><button id="SavePass" type="submit" runat="server" onclick="if(!CheckPass())return false;" onserverclick="SavePass_ServerClick">修改密码</button></td></tr>
        </table>
    </form>
</body>
</html>
