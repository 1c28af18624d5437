<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.BasicParameterSet__Storeroom" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>库房信息设置</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Storeroom_ModifyAndAddNew.aspx', 500, 360)">添加库房</a> <a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Storeroom_PositionAdd.aspx', 500, 360)">添加存放位置</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="库房" DataField="HouseRoomName" />
                <asp:BoundField HeaderText="地址" DataField="StoreroomAddress" />
                <asp:BoundField HeaderText="存放位置" DataField="PositionName" />
                <asp:BoundField HeaderText="备注" DataField="Remark" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:void(0)" onclick="OpenDialog('BasicParameterSet__Storeroom_ModifyStoreroom.aspx?StoreroomHouseID=<%# Eval("StoreroomHouseID") %>', 500, 360)">修改库房</a> <%# Eval("StoreroomPositionID") is DBNull ? "" : "<a href=\"javascript:void(0)\" onclick=\"OpenDialog('BasicParameterSet__Storeroom_ModifyPosition.aspx?StoreroomPositionID=" + Eval("StoreroomPositionID") + "', 500, 360)\">修改位置</a>" %></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
