<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_ExamineLook" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>审批调货申请</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">申请人：</td><td id="OpEmployeeName" runat="server"></td><td width="12%">申请时间：</td><td id="OpTime" runat="server"></td></tr>
            <tr><td>主调方：</td><td id="ThisFilialeName" runat="server"></td><td>被调方：</td><td id="ToFilialeName" runat="server"></td></tr>
            <tr><td>申请说明：</td><td id="Remark" runat="server" colspan="3"></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="调货数量" DataField="HaveNumber" />
                <asp:BoundField HeaderText="可用数量" DataField="NowNumber" />
                <asp:BoundField HeaderText="被调方库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
            </Columns>
        </asp:GridView>
        <h4 id="TheOtherMoveWareTitle" runat="server"></h4>
        <div id="TheOtherMoveWareInfo" runat="server"></div>
        <h4 id="MoveWareTitle" runat="server"></h4>
        <div id="MoveWareInfo" runat="server"></div>
        <div id="ButtonEvent" runat="server">
            <p>审批：<input type="radio" name="Examine" id="Examine1" value="1" checked="checked" /><label for="Examine1">同意</label>
                <input type="radio" name="Examine" id="Examine0" value="0" /><label for="Examine0">拒绝</label></p>
            <table id="MoveWareMoneyRemark" runat="server">
                <tr><td>其他费用：</td><td><input name="Money" value="0" /> <asp:DropDownList ID="MoneyType" runat="server" /></td></tr>
                <tr><td>费用描述：</td><td><input name="MoneyRemark" /></td></tr>
            </table>
            <p>审批意见：<textarea name="ExamineRemark" rows="3" style="width:100%"></textarea></p>
            <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">提交审批</button></p>
        </div>
    </form>
</body>
</html>
