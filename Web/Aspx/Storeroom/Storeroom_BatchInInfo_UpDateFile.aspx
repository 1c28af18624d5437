<%@ Page Language="C#" AutoEventWireup="true" Inherits="Aspx_Storeroom_Storeroom_BatchInInfo_UpDateFile" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批量上传库存</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>Excel文件中的表：<asp:DropDownList ID="Select_TableName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Select_TableName_SelectedIndexChanged" /></p>
        <p>为每个字段选择Excel中的列：</p>
        <asp:Literal ID="XLSInfo" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">存放位置：</td><td><asp:DropDownList ID="PositionAddress" runat="server" /></td><td width="12%">存放人：</td><td><input name="Depositary" /></td></tr>
            <tr><td>描述：</td><td colspan="3"><textarea name="BatchInInfoRemark" rows="2" style="width:100%"></textarea></td></tr>
        </table>
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">上传入库</button></p>
        <script type="text/javascript">
            // 一个字段只对应一列：选中的字段从其他列的选择中去掉
            function SetInfo(oSelect, nCount) {
                for (var i = 1; i <= nCount; i++) {
                    var oOther = document.getElementById('Select_' + i);
                    if (oOther != oSelect && oOther.value == oSelect.value) oOther.value = '0';
                }
            }
        </script>
    </form>
</body>
</html>
