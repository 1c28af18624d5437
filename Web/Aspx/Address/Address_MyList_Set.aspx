<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_MyList_Set" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>联系人详细信息</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="3">
            <tr><td>姓名：</td><td><input id="PersonName" type="text" runat="server" /></td>
                <td>性别：</td><td><input id="Sex0" name="Sex" type="radio" value="0" runat="server" />男 <input id="Sex1" name="Sex" type="radio" value="1" runat="server" />女</td></tr>
            <tr><td>电子邮件：</td><td><input id="Email" type="text" runat="server" /></td><td>生日：</td><td><input id="BirthDay" type="text" runat="server" /></td></tr>
            <tr><td>电话：</td><td><input id="Tel" type="text" runat="server" /></td><td>家庭电话：</td><td><input id="HomeTel" type="text" runat="server" /></td></tr>
            <tr><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td><td>小灵通：</td><td><input id="MessageTel" type="text" runat="server" /></td></tr>
            <tr><td>传真：</td><td><input id="Fax" type="text" runat="server" /></td><td>主页：</td><td><input id="HomePage" type="text" runat="server" /></td></tr>
            <tr><td>即时通讯：</td><td><input id="MessageTool" type="text" runat="server" /></td><td>建立时间：</td><td><span id="ErectTime" runat="server"></span></td></tr>
            <tr><td>家庭地址：</td><td colspan="3"><input id="HomeAddress" type="text" size="60" runat="server" /></td></tr>
            <tr><td>现在地址：</td><td colspan="3"><input id="NowAddress" type="text" size="60" runat="server" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea id="MyMemo" cols="60" rows="4" runat="server"></textarea></td></tr>
        </table>
        <button id="Modify" type="submit" runat="server" onserverclick="Modify_ServerClick">保存修改</button>
        移到文件夹：<select id="AddressMyFolder" runat="server"></select>
        <button id="Move" type="submit" runat="server" onserverclick="Move_ServerClick">移动</button>
        <button id="DelInfo" type="submit" runat="server" onclick="if(!confirm('删除该联系人？'))return false;" onserverclick="DelInfo_ServerClick">删除</button>
    </form>
</body>
</html>
