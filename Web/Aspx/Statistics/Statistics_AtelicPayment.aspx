<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Statistics.Statistics_AtelicPayment" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>未完成的付款</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="凭证编号" DataField="VoucherCode" />
                <asp:BoundField HeaderText="单据类型" DataField="BillTypeName" />
                <asp:BoundField HeaderText="收款方" DataField="CompanyName" />
                <asp:BoundField HeaderText="应付金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="已付金额" DataField="HaveMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField HeaderText="经手人" DataField="OpEmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
