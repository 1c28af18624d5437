<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__BillCodeType" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>单据编号设置</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="单据类型" DataField="BillCodeTypeName" />
                <asp:BoundField HeaderText="编号代码" DataField="CodeValue" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="var c=this.parentNode.parentNode.cells;document.getElementById('BillCodeTypeNameObj').value=c[0].innerText;document.getElementById('CodeValueObj').value=c[1].innerText;">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p>单据类型：<input id="BillCodeTypeNameObj" type="text" runat="server" readonly="readonly" /> 编号代码：<input id="CodeValueObj" type="text" runat="server" />
            <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button></p>
    </form>
</body>
</html>
