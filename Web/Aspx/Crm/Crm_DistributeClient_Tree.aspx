<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_DistributeClient_Tree" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_DepartmentTree" Src="~/Ascx/Control_DepartmentTree.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公司员工</title>
    <script type="text/javascript">
        function TreeClick(strValue) {
            parent.DistributeList.location = 'Crm_DistributeClient_List.aspx?EmployeeID=' + strValue.split(';')[1];
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_DepartmentTree ID="Control_DepartmentTree" runat="server" />
    </form>
</body>
</html>
