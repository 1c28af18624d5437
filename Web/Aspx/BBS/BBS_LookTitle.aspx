<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_LookTitle" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查看论坛主题</title>
    <script type="text/javascript">
        function DeleteReplyEvent(id) {
            if (window.event) window.event.preventDefault();
            if (!confirm('确定删除该跟帖吗？')) return;
            document.getElementById('BBSReplyInputID').value = id;
            document.getElementById('BBSReplyDelEvent').click();
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellspacing="0" cellpadding="5" width="100%" border="1" style="border-collapse:collapse;">
            <tr><td id="Title" runat="server" style="font-weight:bold;"></td></tr>
            <tr><td id="Info" runat="server"></td></tr>
        </table>
        <div id="ReplyInfoList" runat="server"></div>
        <br />
        <textarea name="ReplyInfo" rows="6" style="width:98%"></textarea><br />
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">回复</button>
        <button id="DeletenEventButton" type="submit" runat="server" onclick="if(!confirm('确定删除该主题和它的全部跟帖吗？'))return false;" onserverclick="DeletenEventButton_ServerClick">删除该主题</button>
        <input id="BBSReplyInputID" type="text" runat="server" style="display:none" />
        <button id="BBSReplyDelEvent" type="submit" runat="server" style="display:none" onserverclick="BBSReplyDelEvent_ServerClick">删除跟帖</button>
    </form>
</body>
</html>
