<%@ Page Language="C#" AutoEventWireup="true" Inherits="Aspx_InfoFunction_OnlineMessages_GetMessage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>在线消息</title>
    <script type="text/javascript">
        function GetMessage(arg) { <%= ClientScript.GetCallbackEventReference(this, "arg", "ReceiveMessage", "null") %>; }
        function ReceiveMessage(result) { document.getElementById('MessageList').value += result + '\n'; }
    </script>
</head>
<body style="font-size:12px;">
    <form id="form1" runat="server">
        <textarea id="MessageList" runat="server" rows="12" style="width:98%" readonly="readonly"></textarea><br />
        <input id="SendInfo" type="text" style="width:80%" />
        <button type="button" onclick="GetMessage(document.getElementById('SendInfo').value)">发送</button>
    </form>
</body>
</html>
