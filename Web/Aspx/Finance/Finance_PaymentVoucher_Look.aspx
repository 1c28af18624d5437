<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_PaymentVoucher_Look" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看付款凭证</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">凭证号：</td><td id="PaymentVoucherCode" runat="server"></td><td width="12%">往来单位：</td><td id="CompanyName" runat="server"></td></tr>
            <tr><td>类型：</td><td id="BillTypeName" runat="server"></td><td>来源单据：</td><td id="HaveSplitName" runat="server"></td></tr>
            <tr><td>生成时间：</td><td id="CreateTime" runat="server"></td><td>制单人：</td><td id="OpEmployeeName" runat="server"></td></tr>
            <tr><td>应付金额：</td><td id="AllMoney" runat="server"></td><td>已付金额：</td><td id="HistoryMoney" runat="server"></td></tr>
            <tr><td>还要付：</td><td id="ThisMoney" runat="server"></td><td></td><td></td></tr>
            <tr><td>说明：</td><td colspan="3"><textarea id="BillRemark" runat="server" rows="2" style="width:100%" readonly="readonly"></textarea></td></tr>
        </table>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="金额" DataField="Money" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="说明" DataField="Remark" />
                <asp:BoundField HeaderText="经手人" DataField="OpEmployeeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
            </Columns>
        </asp:GridView>
        <p>本次付款：<input id="NowMoney" type="text" runat="server" /></p>
        <p>付款说明：<textarea id="Remark" runat="server" rows="2" style="width:100%"></textarea></p>
        <p><button id="SubmitMoney" type="submit" runat="server" onserverclick="SubmitMoney_ServerClick">付款</button></p>
    </form>
</body>
</html>
