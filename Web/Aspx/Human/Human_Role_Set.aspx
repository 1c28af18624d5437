<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Role_Set" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>设置权限</title>
    <style type="text/css">.NoBorder { border:0; }</style>
    <script type="text/javascript">
        function ChangeFunction(obj) {
            var children = document.getElementById('T' + obj.value).querySelectorAll('input[type=checkbox]');
            for (var i = 0; i < children.length; i++) children[i].checked = obj.checked;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <div id="floater" runat="server" style="position:fixed;right:10px;top:10px;"><button id="SaveFunction" type="submit" runat="server" onserverclick="SaveFunction_ServerClick">保存权限</button></div>
        <asp:Label ID="RoleFunction" runat="server" EnableViewState="false" />
    </form>
</body>
</html>
