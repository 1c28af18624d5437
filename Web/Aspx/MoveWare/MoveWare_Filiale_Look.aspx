<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加分公司调货申请</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="分公司" DataField="FilialeName" />
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="可用数量" DataField="NowNumber" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:TemplateField HeaderText="调货数量"><ItemTemplate><input name="StoreroomID_<%# Eval("StoreroomID") %>" value="0" size="6" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p>申请说明：<textarea name="Remark" rows="3" style="width:100%"></textarea></p>
        <p><button id="SubmitInfo" type="submit" runat="server" onserverclick="SubmitInfo_ServerClick">提交调货申请</button></p>
    </form>
</body>
</html>
