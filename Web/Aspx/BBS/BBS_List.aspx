<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工交流论坛</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <div style="padding:3px;">
            发表日期：<input id="BeginTime" type="text" runat="server" style="width:80px" /> 至 <input id="EndTime" type="text" runat="server" style="width:80px" />
            标题：<input id="Title" type="text" runat="server" />
            <input id="OnlyMyReply" type="checkbox" runat="server" /><label for="OnlyMyReply">只看我发表或回复的</label>
            <input type="submit" value="查询" />
            &nbsp;<a href="javascript:void(0)" onclick="return OpenDialog('BBS_AddNewTitle.aspx?BBSSortID=<%= Convert.ToInt32(Request.QueryString["BbsSortID"]) %>', 600, 450)">发表新主题</a>
        </div>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="主题"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('BBS_LookTitle.aspx?BBSTitleID=<%# Eval("BBSTitleID") %>', 700, 550)"><%# HttpUtility.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="作者" DataField="EmployeeName" />
                <asp:BoundField HeaderText="发表时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="回复数" DataField="ReplyCount" />
                <asp:BoundField HeaderText="最后回复人" DataField="LastReplyEmployeeName" />
                <asp:BoundField HeaderText="最后回复时间" DataField="LastReplyTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="删除"><ItemTemplate><a href="BBS_List.aspx?BbsSortID=<%# Eval("BbsSortID") %>&amp;DelBBSTitleID=<%# Eval("BBSTitleID") %>" onclick="return confirm('确定删除该主题和它的全部跟帖吗？')">删除</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
