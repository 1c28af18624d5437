<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_Tree" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_DepartmentTree" Src="~/Ascx/Control_DepartmentTree.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>组织结构</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
    <script type="text/javascript">
        function TreeClick(strValue) {
            var v = strValue.split(';');
            parent.DepartmentList.location = v[1] == '0' ? 'Human_Department_List_Department.aspx?DepartmentID=' + v[0] : 'Human_Department_List.aspx?DepartmentID=' + v[0] + '&EmployeeID=' + v[1];
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <p><a href="javascript:void(0)" onclick="OpenDialog('Human_Department_AddDepartment.aspx', 480, 320)">添加一个新部门</a></p>
        <VALVIDEX:Control_DepartmentTree ID="Control_DepartmentTree" runat="server" />
    </form>
</body>
</html>
