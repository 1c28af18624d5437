<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.MoveWare.MoveWare_Filiale_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分公司库存结构树</title>
    <script type="text/javascript">
        // 在库存列表中查询该节点（分公司、库房或存放位置）下的库存，点击标题时查询全部
        function TreeClick(strValue) {
            var oList = parent.FilialeList.document;
            oList.getElementById('NodeID').value = strValue || '0';
            oList.getElementById('Form1').submit();
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <asp:Xml ID="Xml_Tree" runat="server" />
    </form>
</body>
</html>
