<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工交流论坛</title>
</head>
<body style="margin:0;">
    <table cellpadding="0" cellspacing="0" width="100%" style="height:100vh;">
        <tr>
            <td width="180" valign="top"><iframe name="BBSTree" src="BBS_Tree.aspx" frameborder="0" style="width:180px;height:100vh;"></iframe></td>
            <td valign="top"><iframe name="BBSList" frameborder="0" style="width:100%;height:100vh;"></iframe></td>
        </tr>
    </table>
</body>
</html>
