<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_BillOut_OutList_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看出库</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">出库单号：</td><td id="OutBillCode" runat="server"></td><td width="12%">类型：</td><td id="BillTypeName" runat="server"></td></tr>
            <tr><td>业务员：</td><td id="SellPersonName" runat="server"></td><td>单据时间：</td><td id="SellTime" runat="server"></td></tr>
            <tr><td>发货周期：</td><td id="ConsignDay" runat="server"></td><td>送货地址：</td><td id="DeliverAddress" runat="server"></td></tr>
        </table>
        <div id="CRMInfo" runat="server"><p>客户：</p><VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" /></div>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="存放人" DataField="Depositary" />
            </Columns>
        </asp:GridView>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">货运公司：</td><td><input id="FreightCompanyName" type="text" runat="server" /></td><td width="12%">联系人：</td><td><input id="FreightLinkMan" type="text" runat="server" /></td></tr>
            <tr><td>电话：</td><td><input id="FreightCrmTel" type="text" runat="server" /></td><td>地址：</td><td><input id="FreightAddress" type="text" runat="server" /></td></tr>
            <tr><td>运费：</td><td><input id="Freightage" type="text" runat="server" value="0" /></td><td>货币：</td><td><asp:DropDownList ID="MoneyType" runat="server" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea name="Remark" rows="2" style="width:100%"></textarea></td></tr>
        </table>
        <p><button id="SendStock" type="submit" runat="server" onserverclick="SendStock_ServerClick">出库</button></p>
    </form>
</body>
</html>
