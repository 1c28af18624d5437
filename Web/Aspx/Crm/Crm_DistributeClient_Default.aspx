<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_DistributeClient_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分配客户资源</title>
</head>
<body style="margin:0;">
    <iframe name="DistributeTree" src="Crm_DistributeClient_Tree.aspx" frameborder="0" style="width:200px;height:98vh;border-right:1px solid #99BBE8;"></iframe><iframe name="DistributeList" src="about:blank" frameborder="0" style="width:calc(100% - 206px);height:98vh;"></iframe>
</body>
</html>
