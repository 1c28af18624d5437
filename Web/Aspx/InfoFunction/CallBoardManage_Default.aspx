<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.InfoFunction.CallBoardManage_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公告管理</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <div style="padding:3px;"><a href="javascript:void(0)" onclick="return OpenDialog('CallBoardManage_AddAndModify.aspx?CallBoardID=-1', 650, 500)">添加公告</a></div>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="CallBoardManage_Look.aspx?CallBoardID=<%# Eval("CallBoardID") %>" target="_blank"><%# HttpUtility.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="发布人" DataField="EmployeeName" />
                <asp:BoundField HeaderText="发布时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="桌面显示"><ItemTemplate><%# Convert.ToBoolean(Eval("HaveShow")) ? "显示" : "不显示" %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('CallBoardManage_AddAndModify.aspx?CallBoardID=<%# Eval("CallBoardID") %>', 650, 500)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
