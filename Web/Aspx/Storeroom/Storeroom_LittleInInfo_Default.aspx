<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_LittleInInfo_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_InputTable" Src="~/Ascx/Control_InputTable.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>少量库存上传</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">存放位置：</td><td><asp:DropDownList ID="PositionAddress" runat="server" /></td><td width="12%">存放人：</td><td><input id="Depositary" type="text" runat="server" /></td></tr>
            <tr><td>描述：</td><td colspan="3"><textarea id="BatchInInfoRemark" runat="server" rows="2" style="width:100%"></textarea></td></tr>
        </table>
        <VALVIDEX:Control_InputTable ID="Control_InputTable" runat="server" />
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">入库</button></p>
    </form>
</body>
</html>
