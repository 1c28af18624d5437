<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_BatchInInfo_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>批量上传库存</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server" enctype="multipart/form-data">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>第一步：选择要上传的Excel文件（.xls，第一行为列名）：<input type="file" name="XLSFile" />
            <button id="UpXls" type="submit" runat="server" onserverclick="UpXls_ServerClick">上传</button></p>
    </form>
</body>
</html>
