<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>通讯簿树</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
    <script type="text/javascript">
        function TreeClick(value, obj) { parent.AddressList.location = (value < 0 ? 'Address_List.aspx' : 'Address_MyList.aspx') + '?ValueID=' + value; }
    </script>
</head>
<body style="font-size:12px;">
    <asp:Xml ID="Xml_List" runat="server" />
    <p><a href="javascript:void(0)" onclick="return OpenDialog('Address_Tree_Set.aspx', 500, 400)">文件夹设置</a></p>
</body>
</html>
