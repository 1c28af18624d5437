<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.InfoFunction.Bylaw_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>规章制度</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <div id="AddEvent" runat="server" style="padding:3px;"><a href="javascript:void(0)" onclick="return OpenDialog('Bylaw_LookAndAddNew.aspx?BylawID=-1', 650, 500)">添加规章制度</a></div>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="Bylaw_ListInfo.aspx?BylawID=<%# Eval("BylawID") %>" target="_blank"><%# HttpUtility.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="发布人" DataField="EmployeeName" />
                <asp:BoundField HeaderText="发布时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Bylaw_LookAndAddNew.aspx?BylawID=<%# Eval("BylawID") %>', 650, 500)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
