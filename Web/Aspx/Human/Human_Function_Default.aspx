<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Function_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>人员权限管理</title>
</head>
<body style="margin:0;">
    <iframe name="FunctionTree" src="Human_Function_Tree.aspx" frameborder="0" style="width:220px;height:98vh;border-right:1px solid #99BBE8;"></iframe><iframe name="FunctionList" src="about:blank" frameborder="0" style="width:calc(100% - 226px);height:98vh;"></iframe>
</body>
</html>
