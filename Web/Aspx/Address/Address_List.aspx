<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>通讯簿</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="DataGrid_Co" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="姓名" DataField="EmployeeName" />
                <asp:BoundField HeaderText="登录名" DataField="Alias" />
                <asp:BoundField HeaderText="部门" DataField="DepartmentName" />
                <asp:BoundField HeaderText="分公司" DataField="FilialeName" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="Datagrid_Crm" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="客户" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="职务" DataField="PositionName" />
                <asp:BoundField HeaderText="电话" DataField="Tel" />
                <asp:BoundField HeaderText="手机" DataField="Mobile" />
                <asp:BoundField HeaderText="传真" DataField="Fax" />
                <asp:BoundField HeaderText="电子邮件" DataField="Email" />
                <asp:BoundField HeaderText="地址" DataField="Address" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
