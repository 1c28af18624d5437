<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.InfoFunction.CallBoardManage_Look" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公告</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <asp:Label ID="Info" runat="server" />
    </form>
</body>
</html>
