<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Storeroom_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>货物库房移位</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>库房：<asp:DropDownList ID="DropDownList_Storeroom" runat="server" /> 型号：<input id="ModelName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" />
            入库日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" /> <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="型号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('MoveWare_Storeroom_Move.aspx?StoreroomID=<%# Eval("StoreroomID") %>', 600, 400)"><%# HttpUtility.HtmlEncode(Eval("ModelName")) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="现有" DataField="NowNumber" />
                <asp:BoundField HeaderText="锁定" DataField="LockNumber" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="存放人" DataField="Depositary" />
                <asp:BoundField HeaderText="入库时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
