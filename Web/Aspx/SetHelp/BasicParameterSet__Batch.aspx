<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Batch" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批号信息设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>批号：<input id="BatchKey" type="text" runat="server" /> <input type="submit" value="查询" />
            <a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Batch_ModifyAndAddNew.aspx?BatchID=-1', 500, 360)">添加批号</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="备注" DataField="BatchRemark" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Batch_ModifyAndAddNew.aspx?BatchID=<%# Eval("BatchID") %>', 500, 360)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
