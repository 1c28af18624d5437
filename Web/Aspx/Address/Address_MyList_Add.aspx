<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_MyList_Add" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加联系人</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table cellpadding="3">
            <tr><td>姓名：</td><td><input name="PersonName" type="text" /></td>
                <td>性别：</td><td><input name="Sex" type="radio" value="0" checked="checked" />男 <input name="Sex" type="radio" value="1" />女</td></tr>
            <tr><td>电子邮件：</td><td><input name="Email" type="text" /></td><td>生日：</td><td><input name="BirthDay" type="text" placeholder="yyyy-MM-dd" /></td></tr>
            <tr><td>电话：</td><td><input name="Tel" type="text" /></td><td>家庭电话：</td><td><input name="HomeTel" type="text" /></td></tr>
            <tr><td>手机：</td><td><input name="Mobile" type="text" /></td><td>小灵通：</td><td><input name="MessageTel" type="text" /></td></tr>
            <tr><td>传真：</td><td><input name="Fax" type="text" /></td><td>主页：</td><td><input name="HomePage" type="text" /></td></tr>
            <tr><td>即时通讯：</td><td><input name="MessageTool" type="text" /></td><td></td><td></td></tr>
            <tr><td>家庭地址：</td><td colspan="3"><input name="HomeAddress" type="text" size="60" /></td></tr>
            <tr><td>现在地址：</td><td colspan="3"><input name="NowAddress" type="text" size="60" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea name="MyMemo" cols="60" rows="4"></textarea></td></tr>
        </table>
        <button id="Add" type="submit" runat="server" onserverclick="Add_ServerClick">添加</button>
    </form>
</body>
</html>
