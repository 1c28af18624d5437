<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_List_Department" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>部门管理</title>
    <script type="text/javascript">
        var nDepartmentID = <%= Convert.ToInt32(Request.QueryString["DepartmentID"]) %>;
        function TestName(strUrl) { var x = new XMLHttpRequest(); x.open('GET', strUrl, false); x.send(); if (x.responseText != '') { alert(x.responseText); return false; } return true; }
        function OpenAndReload(strUrl) {
            var dialog = window.open(strUrl, '_blank', 'width=600,height=500,resizable=yes,scrollbars=yes');
            var timer = setInterval(function () { if (dialog.closed) { clearInterval(timer); parent.location.reload(); } }, 500);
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
            <tr><td>人数：</td><td><span id="AllEmployeeCount" runat="server"></span></td></tr>
        </table>
        <div id="EventButton" runat="server">
            <button id="SaveInfo" type="submit" runat="server" onclick="if(!TestName('../PublicPage/PublicPage_TestDepartmentName.aspx?DepartmentID=' + nDepartmentID + '&DepartmentName=' + encodeURIComponent(document.getElementById('DepartmentName').value)))return false;" onserverclick="SaveInfo_ServerClick">保存</button>
            <button id="DelDepartmentEvent" type="submit" runat="server" onclick="if(!confirm('删除部门时，只在该部门任职的员工也一同删除，确定吗？'))return false;" onserverclick="DelDepartmentEvent_ServerClick">删除部门</button>
            <a href="javascript:void(0)" onclick="OpenAndReload('Human_Department_AddEmployee.aspx?DepartmentID=' + nDepartmentID)">添加员工</a>
            <a href="javascript:void(0)" onclick="OpenAndReload('Human_Department_EmployeePartTime.aspx?DepartmentId=' + nDepartmentID)">员工兼岗</a>
        </div>
    </form>
</body>
</html>
