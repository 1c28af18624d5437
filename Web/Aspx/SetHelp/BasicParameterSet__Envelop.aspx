<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Envelop" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>封装信息设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>封装：<input id="EnvelopKey" type="text" runat="server" /> <input type="submit" value="查询" />
            <a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Envelop_ModifyAndAddNew.aspx?EnvelopID=-1', 500, 360)">添加封装</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="备注" DataField="EnvelopRemark" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Envelop_ModifyAndAddNew.aspx?EnvelopID=<%# Eval("EnvelopID") %>', 500, 360)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
