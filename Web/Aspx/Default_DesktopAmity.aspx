<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Default_DesktopAmity" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>销售管理系统</title>
    <script type="text/javascript" src="../Javascript/Public.js"></script>
    <script type="text/javascript">
        function ReturnLogon() { top.location.href = '../Logon.aspx'; }
        function SystemClose() { top.location.href = '../Logon.aspx'; }
    </script>
</head>
<body style="margin:0;font-size:12px;">
    <form id="Form1" runat="server">
        <table cellpadding="0" cellspacing="0" width="100%" style="height:100vh;">
            <tr style="height:40px;background:#1D4C8C;color:#FFFFFF;">
                <td style="padding-left:10px;font-size:16px;"><span id="TitleNameValue" runat="server"></span>&nbsp;<span id="SoftwareEdition" runat="server" style="font-size:12px;"></span></td>
                <td align="right"><span id="EmployeeName" runat="server"></span></td>
                <td width="160"><div id="SelectFiliale" runat="server"></div></td>
                <td width="60"><a href="javascript:ReturnLogon()" style="color:#FFFFFF">退出</a>
                    <button id="SwitchFilialeID" type="button" runat="server" onserverclick="SwitchFilialeID_ServerClick" style="display:none">切换</button></td>
            </tr>
            <tr>
                <td width="180" valign="top" style="width:180px;background:#F0F4FA;"><asp:Literal ID="Menus" runat="server" EnableViewState="false" /></td>
                <td colspan="3" valign="top"><iframe id="MainFrame" name="MainFrame" src="Default_MyWork.aspx" frameborder="0" style="width:100%;height:calc(100vh - 46px);"></iframe></td>
            </tr>
        </table>
    </form>
    <script type="text/javascript">
        var DefaultTr = document.getElementById('DefaultTr');
        if (DefaultTr) DefaultTr.onclick();
    </script>
</body>
</html>
