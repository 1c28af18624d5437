<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.InfoFunction.Bylaw_ListInfo" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>规章制度</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <asp:Label ID="Info" runat="server" />
    </form>
</body>
</html>
