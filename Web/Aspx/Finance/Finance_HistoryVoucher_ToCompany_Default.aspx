<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Finance.Finance_HistoryVoucher_ToCompany_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>按公司查看收付明细</title>
</head>
<body style="margin:0;">
    <iframe name="CompanyTree" src="Finance_HistoryVoucher_ToCompany_Tree.aspx" frameborder="0" style="width:200px;height:98vh;border-right:1px solid #99BBE8;"></iframe><iframe name="CompanyList" src="about:blank" frameborder="0" style="width:calc(100% - 206px);height:98vh;"></iframe>
</body>
</html>
