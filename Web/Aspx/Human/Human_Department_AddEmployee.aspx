<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_AddEmployee" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>新增员工</title>
    <script type="text/javascript">
        function CheckEmployee() {
            var strAlias = document.getElementById('Alias').value;
            if (strAlias == '' || document.getElementById('EmployeeName').value == '') { alert('请输入登录名和姓名！'); return false; }
            if (document.getElementById('Pass').value != document.getElementById('Pass2').value) { alert('两次输入的密码不一致！'); return false; }
            var x = new XMLHttpRequest(); x.open('GET', '../PublicPage/PublicPage_TestAlias.aspx?Alias=' + encodeURIComponent(strAlias), false); x.send();
            if (x.responseText != '') { alert(x.responseText); return false; }
            return true;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="3">
            <tr><td>登录名：</td><td><input id="Alias" type="text" runat="server" /></td><td>姓名：</td><td><input id="EmployeeName" type="text" runat="server" /></td></tr>
            <tr><td>密码：</td><td><input id="Pass" type="password" runat="server" /></td><td>确认密码：</td><td><input id="Pass2" type="password" runat="server" /></td></tr>
            <tr><td>性别：</td><td><input id="Sex1" name="Sex" type="radio" value="1" checked runat="server" />男 <input id="Sex2" name="Sex" type="radio" value="0" runat="server" />女</td><td>出生日期：</td><td><input id="Birthday" type="text" runat="server" /></td></tr>
            <tr><td>毕业学校：</td><td><input id="School" type="text" runat="server" /></td><td>专业：</td><td><input id="Speciality" type="text" runat="server" /></td></tr>
            <tr><td>学历：</td><td><input id="Knowledge" type="text" runat="server" /></td><td>分机号：</td><td><input id="CoExtension" type="text" runat="server" /></td></tr>
            <tr><td>家庭电话：</td><td><input id="HomeTel" type="text" runat="server" /></td><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td></tr>
            <tr><td>身份证号：</td><td><input id="IdCard" type="text" runat="server" /></td><td>现住址：</td><td><input id="NowAddress" type="text" runat="server" /></td></tr>
            <tr><td></td><td colspan="3"><button id="SaveEmployeeInfo" type="submit" runat="server" onclick="if(!CheckEmployee())return false;" onserverclick="SaveEmployeeInfo_ServerClick">保存</button></td></tr>
        </table>
    </form>
</body>
</html>
