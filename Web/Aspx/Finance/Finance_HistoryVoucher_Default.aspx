<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_HistoryVoucher_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查询历史收付凭证</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>凭证号：<input id="VoucherCode" type="text" runat="server" />
            结束日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <asp:DropDownList ID="BillType" runat="server" /> <asp:DropDownList ID="MoneyType" runat="server" />
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="凭证号" DataField="VoucherCode" />
                <asp:BoundField HeaderText="收付" DataField="VoucherTypeName" />
                <asp:BoundField HeaderText="类型" DataField="BillTypeName" />
                <asp:BoundField HeaderText="往来单位" DataField="CompanyName" />
                <asp:BoundField HeaderText="金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="生成时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="结束时间" DataField="StopTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="明细"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Finance_HistoryVoucher_Look.aspx?VoucherID=<%# Eval("VoucherID") %>&VoucherType=<%# Eval("VoucherType") %>', 800, 550)">查看</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
