<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>论坛模块树</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
    <script type="text/javascript">
        function TreeClick(value, obj) { parent.BBSList.location = 'BBS_List.aspx?BbsSortID=' + value; }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <table width="100%">
            <tr><td><asp:Xml ID="Xml_Tree" runat="server" /></td></tr>
            <tr id="BBSsetTr" runat="server"><td><a href="javascript:void(0)" onclick="return OpenDialog('BBS_SortSet.aspx', 500, 450)">板块管理</a></td></tr>
        </table>
    </form>
</body>
</html>
