<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Role_InfoModify" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>修改角色信息</title>
    <script type="text/javascript">
        function CheckRole() {
            var x = new XMLHttpRequest(); x.open('GET', '../PublicPage/PublicPage_TestRole.aspx?RoleID=<%= Convert.ToInt32(Request.QueryString["RoleID"]) %>&RoleName=' + encodeURIComponent(document.getElementById('RoleName').value), false); x.send();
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
        </table>
        <div id="ModifyEvent" runat="server">
            <button id="SubmitEvent" type="submit" runat="server" onclick="if(!CheckRole())return false;" onserverclick="SubmitEvent_ServerClick">保存</button>
            <button id="DelRole" type="submit" runat="server" onclick="if(!confirm('确定删除该角色吗？'))return false;" onserverclick="DelRole_ServerClick">删除角色</button>
        </div>
    </form>
</body>
</html>
