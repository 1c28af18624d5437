<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_LogonRestrict_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工登陆限制</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="姓名" DataField="EmployeeName" />
                <asp:BoundField HeaderText="登录名" DataField="Alias" />
                <asp:BoundField HeaderText="允许登录(星期一至日)" DataField="LogonWeek" />
                <asp:BoundField HeaderText="开始时间" DataField="LogonBeginTime" />
                <asp:BoundField HeaderText="结束时间" DataField="LogonEndTime" />
                <asp:BoundField HeaderText="锁定" DataField="LockText" />
                <asp:BoundField HeaderText="最后登录" DataField="LastRequestTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate>
                    <a href="javascript:void(0)" onclick="OpenDialog('Human_LogonRestrict_Set.aspx?EmployeeID=<%# Eval("EmployeeID") %>', 520, 380)">登录限制</a>
                    <a href="javascript:void(0)" onclick="OpenDialog('Human_LogonRestrict_ChangePass.aspx?EmployeeID=<%# Eval("EmployeeID") %>&EmployeeName=<%# Server.UrlEncode(Eval("EmployeeName").ToString()) %>', 420, 240)">修改密码</a>
                    <a href="Human_LogonRestrict_LogonHistory.aspx?EmployeeID=<%# Eval("EmployeeID") %>">登录历史</a>
                </ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
