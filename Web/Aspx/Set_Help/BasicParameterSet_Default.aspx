<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Set_Help.BasicParameterSet_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>基本参数设置</title>
</head>
<body style="margin:0;">
    <table cellpadding="0" cellspacing="0" width="100%" style="height:100vh;">
        <tr>
            <td width="160" valign="top" style="border-right:1px solid #99BBE8;"><iframe name="TreeFrame" src="BasicParameterSet_Tree.aspx" frameborder="0" style="width:160px;height:100vh;"></iframe></td>
            <td valign="top"><iframe name="ListFrame" src="about:blank" frameborder="0" style="width:100%;height:100vh;"></iframe></td>
        </tr>
    </table>
</body>
</html>
