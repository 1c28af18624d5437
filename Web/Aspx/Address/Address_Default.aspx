<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>通讯簿</title>
</head>
<body style="margin:0;">
    <iframe id="AddressTree" name="AddressTree" src="Address_Tree.aspx" frameborder="0" style="width:180px;height:100vh;float:left;"></iframe>
    <iframe id="AddressList" name="AddressList" src="Address_List.aspx?ValueID=-1" frameborder="0" style="width:calc(100% - 184px);height:100vh;"></iframe>
</body>
</html>
