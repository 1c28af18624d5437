<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ListInfo_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看库存详细信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">型号：</td><td id="ModelName" runat="server"></td><td width="12%">厂商：</td><td id="ManufacturerName" runat="server"></td></tr>
            <tr><td>批号：</td><td id="BatchName" runat="server"></td><td>封装：</td><td id="EnvelopName" runat="server"></td></tr>
            <tr><td>入库数量：</td><td id="Number" runat="server"></td><td>现有数量：</td><td id="NowNumber" runat="server"></td></tr>
            <tr><td>锁定数量：</td><td id="LockNumber" runat="server"></td><td>入库方式：</td><td id="InStoreroomType" runat="server"></td></tr>
            <tr><td>库房：</td><td id="HouseRoomName" runat="server"></td><td>存放位置：</td><td id="PositionName" runat="server"></td></tr>
            <tr><td>存放人：</td><td id="Depositary" runat="server"></td><td>货币：</td><td id="MoneyTypeName" runat="server"></td></tr>
            <tr><td>进货单价：</td><td id="BuyPrice" runat="server"></td><td>建议价：</td><td id="AdvicePrice" runat="server"></td></tr>
            <tr><td>采购人：</td><td id="BuyEmployeeName" runat="server"></td><td>审批人：</td><td id="ExamineOpEmployeeName" runat="server"></td></tr>
            <tr><td>入库人：</td><td id="InStoreroomEmployeeName" runat="server"></td><td>入库时间：</td><td id="InStoreroomTime" runat="server"></td></tr>
            <tr><td>入库说明：</td><td colspan="3" id="InStoreroomInfo" runat="server"></td></tr>
        </table>
        <p>库存变动：</p>
        <asp:GridView ID="DataGrid_InOutInfo" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="变动" DataField="LogType" />
                <asp:BoundField HeaderText="单据编号" DataField="BillCode" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
                <asp:BoundField HeaderText="员工" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
