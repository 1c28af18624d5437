<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_LogonRestrict_Set" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>设置员工的登陆限制</title>
    <script type="text/javascript">
        function _GetTime(strName, strValue) { document.write('<input type="time" name="' + strName + '" value="' + strValue + '" />'); }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>姓名：</td><td id="EmployeeName" runat="server"></td><td>登录名：</td><td id="LogonAlias" runat="server"></td></tr>
            <tr><td>最后登录：</td><td id="LastRequestTime" runat="server"></td><td>建立时间：</td><td id="CreateTime" runat="server"></td></tr>
            <tr><td>允许登录：</td><td colspan="3">
                <input id="Week1" type="checkbox" runat="server" />星期一 <input id="Week2" type="checkbox" runat="server" />星期二 <input id="Week3" type="checkbox" runat="server" />星期三
                <input id="Week4" type="checkbox" runat="server" />星期四 <input id="Week5" type="checkbox" runat="server" />星期五 <input id="Week6" type="checkbox" runat="server" />星期六
                <input id="Week7" type="checkbox" runat="server" />星期日</td></tr>
            <tr><td>开始时间：</td><td id="LogonBeginTime" runat="server"></td><td>结束时间：</td><td id="LogonEndTime" runat="server"></td></tr>
            <tr><td>锁定：</td><td colspan="3"><input id="Lock" type="checkbox" runat="server" />锁定后不能登录</td></tr>
            <tr><td></td><td colspan="3"><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button></td></tr>
        </table>
    </form>
</body>
</html>
