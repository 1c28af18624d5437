<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_HistoryVoucher_ToCompany_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>财务往来公司</title>
    <script type="text/javascript">
        // 节点的值是“类型_编号”
        function TreeClick(strValue) {
            var aValue = strValue.split('_');
            parent.CompanyList.location = 'Finance_HistoryVoucher_ToCompany_List.aspx?VoucherTypeID=' + aValue[0] + '&VoucherID=' + aValue[1];
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <asp:Xml ID="Xml_Company" runat="server" />
    </form>
</body>
</html>
