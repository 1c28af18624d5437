<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_HistoryList" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分公司调货历史记录</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="调货单"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('MoveWare_Filiale_ExamineLook.aspx?MoveWareApplyFilialeID=<%# Eval("MoveWareApplyFilialeID") %>', 900, 600)"><%# Eval("MoveWareApplyFilialeCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="主调方" DataField="ThisFilialeName" />
                <asp:BoundField HeaderText="被调方" DataField="ToFilialeName" />
                <asp:BoundField HeaderText="申请人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="申请时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="说明" DataField="Remark" />
                <asp:BoundField HeaderText="主调方审批" DataField="ThisStatusName" />
                <asp:BoundField HeaderText="被调方审批" DataField="ToStatusName" />
                <asp:BoundField HeaderText="状态" DataField="StatusName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
