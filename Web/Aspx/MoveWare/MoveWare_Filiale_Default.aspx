<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看分公司库存申请调货</title>
</head>
<body style="margin:0;">
    <iframe name="FilialeTree" src="MoveWare_Filiale_Tree.aspx" frameborder="0" style="width:200px;height:98vh;border-right:1px solid #99BBE8;"></iframe><iframe name="FilialeList" src="MoveWare_Filiale_List.aspx" frameborder="0" style="width:calc(100% - 206px);height:98vh;"></iframe>
</body>
</html>
