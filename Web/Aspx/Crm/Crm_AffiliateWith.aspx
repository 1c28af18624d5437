<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_AffiliateWith" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>客户来往交易查询</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>公司名称：<input name="CompanyNameKey" value="<%= HttpUtility.HtmlEncode(Request.Form["CompanyNameKey"]) %>" />
            联系人：<input name="LinkmanNameKey" value="<%= HttpUtility.HtmlEncode(Request.Form["LinkmanNameKey"]) %>" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="单据" DataField="BillTypeName" />
                <asp:BoundField HeaderText="单据编号" DataField="BillCode" />
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="联系人" DataField="LinkmanName" />
                <asp:BoundField HeaderText="金额" DataField="AllMoney" DataFormatString="{0:###,###,###,##0.0000}" />
                <asp:BoundField HeaderText="货币" DataField="MoneyTypeName" />
                <asp:BoundField HeaderText="日期" DataField="CreateTime" />
                <asp:BoundField HeaderText="经办人" DataField="EmployeeName" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
