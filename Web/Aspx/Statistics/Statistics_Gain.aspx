<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Statistics.Statistics_Gain" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>毛利润统计</title>
    <style media="print">.NoPrint { display:none; }</style>
    <script type="text/javascript">
        function LookInfo(id) { window.open('../Sell/Sell_HistoryBargain_Look.aspx?SellBillID=' + id, '_blank', 'width=900,height=650,resizable=yes,scrollbars=yes'); }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <p>统计分析 &gt; 毛利润统计</p>
        <p class="NoPrint">销售单号：<input id="SellBillCodeKey" type="text" runat="server" />
            客户：<input id="CompanyNameKey" type="text" runat="server" />
            经手人：<input id="OpEmployeeNameKey" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /></p>
        <asp:Label ID="GainInfo" runat="server" />
    </form>
</body>
</html>
