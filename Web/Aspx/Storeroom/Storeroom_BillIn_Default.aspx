<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_BillIn_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看待入库单</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="入库单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Storeroom_BillIn_LookInStoreroom.aspx?InBillId=<%# Eval("InBillID") %>&BillTypeID=<%# Eval("BillTypeID") %>', 900, 550)"><%# Eval("InBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="类型" DataField="BillTypeName" />
                <asp:BoundField HeaderText="往来单位" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="制单人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
