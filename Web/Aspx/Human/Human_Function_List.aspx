<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Function_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>人员权限管理</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="拥有" DataField="RoleChecked" HtmlEncode="false" />
                <asp:BoundField HeaderText="角色名称" DataField="RoleName" />
                <asp:BoundField HeaderText="类型" DataField="RoleTypeName" />
                <asp:BoundField HeaderText="说明" DataField="RoleMemo" />
            </Columns>
        </asp:GridView>
        <div id="EventButton" runat="server"><button id="SaveSet" type="submit" runat="server" onserverclick="SaveSet_ServerClick">保存</button></div>
    </form>
</body>
</html>
