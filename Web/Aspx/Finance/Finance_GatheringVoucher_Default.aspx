<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_GatheringVoucher_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看待收款凭证</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="凭证号"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Finance_GatheringVoucher_Look.aspx?GatheringVoucherID=<%# Eval("VoucherID") %>&BillTypeID=<%# Eval("BillTypeID") %>', 800, 550)"><%# Eval("VoucherCode") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="类型" DataField="BillTypeName" />
                <asp:BoundField HeaderText="来源单据" DataField="BillSourceName" />
                <asp:BoundField HeaderText="往来单位" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="应收金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="已收金额" DataField="HaveMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="生成时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
