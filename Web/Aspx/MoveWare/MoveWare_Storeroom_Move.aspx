<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Storeroom_Move" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>货物库房移位</title>
    <script type="text/javascript">
        // 移动的数量为 1 到 nMax 之间的整数
        function MaxSizeSet(obj, nMax) {
            var n = parseInt(obj.value, 10);
            obj.value = isNaN(n) || n < 1 ? 1 : Math.min(n, nMax);
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="20%">型号：</td><td id="ModelName" runat="server"></td></tr>
            <tr><td>厂商：</td><td id="ManufacturerName" runat="server"></td></tr>
            <tr><td>批号：</td><td id="BatchName" runat="server"></td></tr>
            <tr><td>封装：</td><td id="EnvelopName" runat="server"></td></tr>
            <tr><td>现在的位置：</td><td id="OldPosition" runat="server"></td></tr>
            <tr><td>可移动的数量：</td><td id="NowNumber" runat="server"></td></tr>
            <tr><td>移到：</td><td><asp:DropDownList ID="DropDownList_Room" runat="server" /></td></tr>
            <tr><td>移动的数量：</td><td><input id="NewNumber" type="text" runat="server" size="8" /></td></tr>
        </table>
        <p><button id="SubmitSave" type="submit" runat="server" onserverclick="SubmitSave_ServerClick">移位</button></p>
    </form>
</body>
</html>
