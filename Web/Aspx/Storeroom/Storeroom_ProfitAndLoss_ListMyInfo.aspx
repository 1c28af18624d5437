<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_ProfitAndLoss_ListMyInfo" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看我添加的库存损益申请</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="申请"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Storeroom_ProfitAndLoss_ExamineLook.aspx?ProfitAndLossBillID=<%# Eval("ProfitAndLossBillID") %>', 900, 550)">第<%# Eval("ProfitAndLossBillID") %>号</a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="申请人" DataField="ApplyOpEmployeeName" />
                <asp:BoundField HeaderText="说明" DataField="Remark" />
                <asp:BoundField HeaderText="行数" DataField="LineCount" />
                <asp:BoundField HeaderText="申请时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
                <asp:BoundField HeaderText="审批人" DataField="ExamineEmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
