<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_AddDepartment" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加一个新部门</title>
    <script type="text/javascript">
        function TestName(strUrl) { var x = new XMLHttpRequest(); x.open('GET', strUrl, false); x.send(); if (x.responseText != '') { alert(x.responseText); return false; } return true; }
        function CheckDepartment() {
            var strName = document.getElementById('DepartmentName').value;
            if (strName == '') { alert('请输入部门名称！'); return false; }
            return TestName('../PublicPage/PublicPage_TestDepartmentName.aspx?DepartmentID=0&DepartmentName=' + encodeURIComponent(strName));
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>部门名称：</td><td><input id="DepartmentName" type="text" runat="server" /></td></tr>
            <tr><td>分机号：</td><td><input id="CoExtension" type="text" runat="server" /></td></tr>
            <tr><td>电话：</td><td><input id="Tel" type="text" runat="server" /></td></tr>
            <tr><td>说明：</td><td><textarea id="DepartmentMemo" runat="server" rows="4" cols="40"></textarea></td></tr>
            <tr><td></td><td><button id="SaveInfo" type="submit" runat="server" onclick="if(!CheckDepartment())return false;" onserverclick="SaveInfo_ServerClick">保存</button></td></tr>
        </table>
    </form>
</body>
</html>
