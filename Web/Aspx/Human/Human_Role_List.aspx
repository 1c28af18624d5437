<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Role_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>角色管理</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p id="AddEvent" runat="server"><a href="javascript:void(0)" onclick="OpenDialog('Human_Role_AddNew.aspx', 480, 320)">添加一个新角色</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="角色名称" DataField="RoleName" />
                <asp:BoundField HeaderText="类型" DataField="RoleTypeName" />
                <asp:BoundField HeaderText="分公司" DataField="FilialeName" />
                <asp:BoundField HeaderText="说明" DataField="RoleMemo" />
                <asp:BoundField HeaderText="员工数" DataField="EmployeeCount" />
                <asp:BoundField HeaderText="权限数" DataField="FunctionCount" />
                <asp:TemplateField HeaderText="权限"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('Human_Role_Set.aspx?RoleID=<%# Eval("RoleID") %>', 600, 600)">设置权限</a></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="修改删除"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('Human_Role_InfoModify.aspx?RoleID=<%# Eval("RoleID") %>', 480, 320)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
