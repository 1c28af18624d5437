<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_Department_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>人员管理</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="3">
            <tr><td>姓名：</td><td><input id="EmployeeName" type="text" runat="server" /></td><td>登录名：</td><td id="Alias" runat="server"></td></tr>
            <tr><td>性别：</td><td><input id="Sex1" name="Sex" type="radio" value="1" runat="server" />男 <input id="Sex2" name="Sex" type="radio" value="0" runat="server" />女</td><td>建立时间：</td><td id="CreateTime" runat="server"></td></tr>
            <tr><td>出生日期：</td><td><input id="Birthday" type="text" runat="server" /></td><td>毕业学校：</td><td><input id="School" type="text" runat="server" /></td></tr>
            <tr><td>专业：</td><td><input id="Speciality" type="text" runat="server" /></td><td>学历：</td><td><input id="Knowledge" type="text" runat="server" /></td></tr>
            <tr><td>分机号：</td><td><input id="CoExtension" type="text" runat="server" /></td><td>家庭电话：</td><td><input id="HomeTel" type="text" runat="server" /></td></tr>
            <tr><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td><td>身份证号：</td><td><input id="IdCard" type="text" runat="server" /></td></tr>
            <tr><td>现住址：</td><td colspan="3"><input id="NowAddress" type="text" runat="server" size="60" /></td></tr>
            <tr><td>家庭情况：</td><td colspan="3"><textarea id="HomeMemo" runat="server" rows="2" cols="60"></textarea></td></tr>
            <tr><td>病史：</td><td colspan="3"><textarea id="Symptom" runat="server" rows="2" cols="60"></textarea></td></tr>
            <tr><td>工作经历：</td><td colspan="3"><textarea id="WorkMemo" runat="server" rows="2" cols="60"></textarea></td></tr>
            <tr><td>紧急联系：</td><td colspan="3"><textarea id="Exigence" runat="server" rows="2" cols="60"></textarea></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea id="Memo" runat="server" rows="2" cols="60"></textarea></td></tr>
        </table>
        <div id="EventButton" runat="server">
            <button id="SaveEmployeeInfo" type="submit" runat="server" onserverclick="SaveEmployeeInfo_ServerClick">保存</button>
            <button id="DelEmployeeEvent" type="submit" runat="server" onclick="if(!confirm('把该员工从本部门删除，他不再属于任何部门时员工一同删除，确定吗？'))return false;" onserverclick="DelEmployeeEvent_ServerClick">从本部门删除</button>
        </div>
    </form>
</body>
</html>
