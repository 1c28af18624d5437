<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Model" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>型号信息设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelKey" type="text" runat="server" /> 厂商：<input id="ManuFacturerKey" type="text" runat="server" />
            <input type="submit" value="查询" onclick="if(this.form.elements['_RequestPage'])this.form.elements['_RequestPage'].value=1;" />
            <a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Model_ModifyAndAddNew.aspx?ModelID=-1', 500, 360)">添加型号</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="型号备注" DataField="ModelRemark" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="厂商备注" DataField="ManufacturerRemark" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Model_ModifyAndAddNew.aspx?ModelID=<%# Eval("ModelID") %>', 500, 360)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
