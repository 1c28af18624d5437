<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ProfitAndLoss_Apply" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查询库房提交损益申请</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>存放位置：<asp:DropDownList ID="DropDownList_StoreroomPosition" runat="server" /> 型号：<input id="ModelName" type="text" runat="server" />
            入库日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" /> <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="StoreroomID" value="<%# Eval("StoreroomID") %>" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="现有" DataField="NowNumber" />
                <asp:BoundField HeaderText="锁定" DataField="LockNumber" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="存放人" DataField="Depositary" />
                <asp:BoundField HeaderText="建议价" DataField="AdvicePrice" DataFormatString="{0:#,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="入库时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
        <p><input type="button" value="为选中的库存提交损益申请" onclick="ApplyProfitAndLoss()" /></p>
        <script type="text/javascript">
            function ApplyProfitAndLoss() {
                var aID = [], aBox = document.getElementsByName('StoreroomID');
                for (var i = 0; i < aBox.length; i++) if (aBox[i].checked) aID.push(aBox[i].value);
                if (aID.length == 0) { alert('请选择库存！'); return; }
                OpenDialog('Storeroom_ProfitAndLoss_ApplyLook.aspx?StoreroomIDS=' + aID.join(','), 900, 550);
            }
        </script>
    </form>
</body>
</html>
