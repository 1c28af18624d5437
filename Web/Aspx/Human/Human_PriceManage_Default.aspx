<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Human.Human_PriceManage_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>价格授权管理</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="可以查看采购价格" DataField="LookBuyPriceChecked" HtmlEncode="false" />
                <asp:BoundField HeaderText="姓名" DataField="EmployeeName" />
                <asp:BoundField HeaderText="登录名" DataField="Alias" />
            </Columns>
        </asp:GridView>
        <button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存</button>
    </form>
</body>
</html>
