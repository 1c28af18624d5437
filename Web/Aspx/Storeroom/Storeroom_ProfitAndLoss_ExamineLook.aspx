<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ProfitAndLoss_ExamineLook" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>库存损益申请查看审批</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">申请人：</td><td id="ApplyOpEmployeeName" runat="server"></td></tr>
            <tr><td>申请说明：</td><td><textarea id="Remark" runat="server" rows="3" style="width:100%" readonly="readonly"></textarea></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="现有" DataField="NowNumber" />
                <asp:BoundField HeaderText="损益类型" DataField="ProfitAndLossTypeName" />
                <asp:BoundField HeaderText="数量" DataField="ApplyNumber" />
                <asp:BoundField HeaderText="说明" DataField="ApplyRemark" />
            </Columns>
        </asp:GridView>
        <div id="ExamineList" runat="server"></div>
        <div id="ExamineButton" runat="server">
            <p>审批：<input type="radio" name="Examine" id="Examine1" value="1" checked="checked" /><label for="Examine1">同意</label>
                <input type="radio" name="Examine" id="Examine0" value="0" /><label for="Examine0">拒绝</label></p>
            <p>审批意见：<textarea name="ExamineRemark" rows="3" style="width:100%"></textarea></p>
            <p><button id="Submit" type="submit" runat="server" onserverclick="Submit_ServerClick">提交审批</button></p>
        </div>
    </form>
</body>
</html>
