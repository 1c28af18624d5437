<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Address.Address_Tree_Set" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>通讯录文件夹设置</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="radio" name="GroupID" value="<%# Eval("AddressGroupID") %>" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="文件夹" DataField="GroupName" />
            </Columns>
        </asp:GridView>
        <p>文件夹名称：<input id="GroupName" type="text" runat="server" />
            <button id="Add" type="submit" runat="server" onserverclick="Add_ServerClick">添加</button>
            <button id="Modify" type="submit" runat="server" onserverclick="Modify_ServerClick">改名</button>
            <button id="Del" type="submit" runat="server" onclick="if(!confirm('删除文件夹和其中的联系人？'))return false;" onserverclick="Del_ServerClick">删除</button></p>
    </form>
</body>
</html>
