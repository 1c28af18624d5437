<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_EmployeePartTime" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工兼岗</title>
    <script type="text/javascript">
        function PartTimeEmployee(strID, strName) {
            var o = document.getElementById('SelectEmployeeIDS');
            if ((';' + o.value).indexOf(';' + strID + ';') < 0) { o.value += strID + ';'; document.getElementById('SelectNames').innerHTML += strName + ' '; }
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>姓名或登录名：<input id="Key" type="text" runat="server" /> <button id="Select" type="submit" runat="server" onserverclick="Select_ServerClick">查找</button></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="姓名" DataField="EmployeeName" />
                <asp:BoundField HeaderText="登录名" DataField="Alias" />
                <asp:BoundField HeaderText="所在部门" DataField="DepartmentName" />
                <asp:BoundField HeaderText="选择" DataField="SelectEvent" HtmlEncode="false" />
            </Columns>
        </asp:GridView>
        <p>已选择：<span id="SelectNames"></span></p>
        <textarea id="SelectEmployeeIDS" runat="server" readonly style="display:none"></textarea>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">在本部门兼岗</button>
    </form>
</body>
</html>
