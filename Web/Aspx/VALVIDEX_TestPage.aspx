<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.VALVIDEX_TestPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>金额大写测试</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <div>金额：<asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="转换为大写" OnClick="Button1_Click" /></div>
        <div id="Statistics" runat="server"></div>
    </form>
</body>
</html>
