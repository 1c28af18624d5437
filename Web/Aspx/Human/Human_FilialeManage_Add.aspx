<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_FilialeManage_Add" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加新的分公司</title>
    <script type="text/javascript">
        function TestName(strUrl) { var x = new XMLHttpRequest(); x.open('GET', strUrl, false); x.send(); if (x.responseText != '') { alert(x.responseText); return false; } return true; }
        function CheckFiliale() {
            var strName = document.getElementById('FilialeName').value, strAlias = document.getElementById('FilialeAlias').value;
            if (strName == '' || strAlias == '') { alert('请输入分公司名称和别名！'); return false; }
            return TestName('../PublicPage/PublicPage_TestFiliale.aspx?FilialeID=0&TestType=1&FilialeName=' + encodeURIComponent(strName))
                && TestName('../PublicPage/PublicPage_TestFiliale.aspx?FilialeID=0&TestType=2&FilialeName=' + encodeURIComponent(strAlias));
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="4">
            <tr><td>分公司名称：</td><td><input id="FilialeName" type="text" runat="server" /></td></tr>
            <tr><td>别名：</td><td><input id="FilialeAlias" type="text" runat="server" /></td></tr>
            <tr><td>地址：</td><td><input id="FilialeAddress" type="text" runat="server" /></td></tr>
            <tr><td>默认库房地址：</td><td><input id="DefaultStoreroomAddress" type="text" runat="server" /></td></tr>
            <tr><td>库房名称：</td><td><input id="StoreroomHouse" type="text" runat="server" /></td></tr>
            <tr><td>库位名称：</td><td><input id="PositionName" type="text" runat="server" /></td></tr>
            <tr><td></td><td><button id="SaveFilialeInfo" type="submit" runat="server" onclick="if(!CheckFiliale())return false;" onserverclick="SaveFilialeInfo_ServerClick">保存</button></td></tr>
        </table>
    </form>
</body>
</html>
