<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Set_Help.BasicParameterSet_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>基本信息设置</title>
    <script type="text/javascript">
        function TreeClick(strValue, obj) { parent.frames['ListFrame'].location.href = '../SetHelp/BasicParameterSet__' + strValue + '.aspx'; }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <asp:Xml ID="XmlTree" runat="server" />
    </form>
</body>
</html>
