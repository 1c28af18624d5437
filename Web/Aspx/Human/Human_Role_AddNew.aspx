<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Role_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加角色</title>
    <script type="text/javascript">
        function CheckRole() {
            var strName = document.getElementById('RoleName').value;
            if (strName == '') { alert('请输入角色名称！'); return false; }
            var x = new XMLHttpRequest(); x.open('GET', '../PublicPage/PublicPage_TestRole.aspx?RoleID=0&RoleName=' + encodeURIComponent(strName), false); x.send();
            if (x.responseText != '') { alert(x.responseText); return false; }
            return true;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>角色名称：</td><td><input id="RoleName" type="text" runat="server" /></td></tr>
            <tr><td>类型：</td><td id="RoleType" runat="server"></td></tr>
            <tr><td>说明：</td><td><textarea id="RoleMemo" runat="server" rows="4" cols="40"></textarea></td></tr>
            <tr><td></td><td><button id="SubmitEvent" type="submit" runat="server" onclick="if(!CheckRole())return false;" onserverclick="SubmitEvent_ServerClick">保存</button></td></tr>
        </table>
    </form>
</body>
</html>
