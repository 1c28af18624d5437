<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ListInfo_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看库存信息</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>存放位置：<asp:DropDownList ID="DropDownList_StoreroomPosition" runat="server" /> 型号：<input id="ModelName" type="text" runat="server" />
            入库日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" /> <input id="Select0Info" type="checkbox" runat="server" /><label for="Select0Info">含现有数量为0的</label> <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="型号"><ItemTemplate><a href="Storeroom_ListInfo_Look.aspx?StoreroomID=<%# Eval("StoreroomID") %>"><%# HttpUtility.HtmlEncode(Eval("ModelName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="现有" DataField="NowNumber" />
                <asp:BoundField HeaderText="锁定" DataField="LockNumber" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="存放人" DataField="Depositary" />
                <asp:BoundField HeaderText="建议价" DataField="AdvicePrice" DataFormatString="{0:#,##0.0000}" />
                <asp:BoundField HeaderText="进货单价" DataField="BuyPrice" DataFormatString="{0:#,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="入库时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="修改"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Storeroom_ListInfo_Modify.aspx?StoreroomID=<%# Eval("StoreroomID") %>', 700, 450)">修改</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
