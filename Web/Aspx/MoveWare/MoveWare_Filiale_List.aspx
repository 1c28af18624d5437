<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看分公司库存</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <input id="NodeID" type="text" runat="server" value="0" style="display:none" />
        <p>型号：<input id="ModelName" type="text" runat="server" /> 厂商：<input id="ManufacturerName" type="text" runat="server" />
            封装：<input id="EnvelopName" type="text" runat="server" /> 批号：<input id="BatchName" type="text" runat="server" /> <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="StoreroomID" value="<%# Eval("StoreroomID") %>" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="分公司" DataField="FilialeName" />
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="可用数量" DataField="NowNumber" />
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="建议价" DataField="AdvicePrice" DataFormatString="{0:#,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
            </Columns>
        </asp:GridView>
        <p><input type="button" value="为选中的库存申请调货" onclick="ApplyMoveWare()" /></p>
        <script type="text/javascript">
            function ApplyMoveWare() {
                var aID = [], aBox = document.getElementsByName('StoreroomID');
                for (var i = 0; i < aBox.length; i++) if (aBox[i].checked) aID.push(aBox[i].value);
                if (aID.length == 0) { alert('请选择库存！'); return; }
                OpenDialog('MoveWare_Filiale_Look.aspx?SelectStoreroomIDs=' + aID.join(','), 900, 550);
            }
        </script>
    </form>
</body>
</html>
