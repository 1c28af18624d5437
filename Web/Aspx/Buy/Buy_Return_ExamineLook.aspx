<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_Return_ExamineLook" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>采购退货审批</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">申请人：</td><td id="OpEmployeeName" runat="server"></td><td width="12%">供应商：</td><td id="CompanyName" runat="server"></td></tr>
            <tr><td>联系人：</td><td id="LinkManName" runat="server"></td><td></td><td></td></tr>
            <tr><td>退货原因：</td><td colspan="3"><textarea id="Remark" runat="server" rows="3" style="width:100%" readonly="readonly"></textarea></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="采购数量" DataField="Number" />
                <asp:BoundField HeaderText="退货数量" DataField="ReturnNumber" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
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
