<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.DataBackup" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>数据备份</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <p>备份到服务器上的路径（文件或已有的文件夹）：<input id="FilePath" type="text" runat="server" size="50" />
            <button id="BackUp" type="submit" runat="server" onserverclick="BackUp_ServerClick">开始备份</button></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="备份文件" DataField="FilePath" />
                <asp:BoundField HeaderText="备份时间" DataField="CreateTime" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
                <asp:BoundField HeaderText="操作人" DataField="EmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
