<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Contract" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>合同信息设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__ContractAddNew.aspx', 650, 420)">添加合同</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="合同标题" DataField="ContractTitle" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__ContractSet.aspx?ContractID=<%# Eval("ContractID") %>', 650, 420)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
