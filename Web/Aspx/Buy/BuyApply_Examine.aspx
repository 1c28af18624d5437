<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.BuyApply_Examine" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>审批采购申请</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>申请单号：<input name="BuyQueryBillCodeKey" value="<%= HttpUtility.HtmlEncode(Request.Form["BuyQueryBillCodeKey"]) %>" />
            申请人：<input name="ApplyEmployeeNameKey" value="<%= HttpUtility.HtmlEncode(Request.Form["ApplyEmployeeNameKey"]) %>" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            状态：<select name="ExamineResultType"><option value="-1">未审批</option><option value="1">同意</option><option value="0">拒绝</option><option value="2">全部</option></select>
            <input type="submit" value="查询" /></p>
        <script type="text/javascript">document.getElementsByName('ExamineResultType')[0].value = '<%= Request.Form["ExamineResultType"] == null ? -1 : Convert.ToInt32(Request.Form["ExamineResultType"]) %>';</script>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="申请单号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('BuyApply_ExamineLook.aspx?BuyApplyBillID=<%# Eval("BuyApplyBillID") %>', 800, 550)"><%# Eval("BuyApplyBillCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="申请人" DataField="ApplyEmployeeName" />
                <asp:BoundField HeaderText="估计金额" DataField="AllEstimatePrice" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="申请说明" DataField="Remark" />
                <asp:BoundField HeaderText="申请时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="审批" DataField="ExamineResultName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
