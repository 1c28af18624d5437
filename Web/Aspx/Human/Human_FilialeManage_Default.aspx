<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_FilialeManage_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分公司管理设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="javascript:void(0)" onclick="OpenDialog('Human_FilialeManage_Add.aspx', 520, 360)">添加新的分公司</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="分公司名称" DataField="FilialeName" />
                <asp:BoundField HeaderText="别名" DataField="FilialeAlias" />
                <asp:BoundField HeaderText="负责人" DataField="ManagerPersonName" />
                <asp:BoundField HeaderText="地址" DataField="FilialeAddress" />
                <asp:BoundField HeaderText="部门数" DataField="DepartmentCount" />
                <asp:BoundField HeaderText="显示" DataField="HaveShowText" />
                <asp:BoundField HeaderText="建立时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('Human_FilialeManage_Set.aspx?FilialeID=<%# Eval("FilialeID") %>', 520, 360)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
