<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_SelectMyClient" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查询我的客户</title>
    <script type="text/javascript" src="../../Javascript/Public.js"></script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>公司名称：<input name="CompanyName" value="<%= HttpUtility.HtmlEncode(Request.Form["CompanyName"]) %>" />
            英文名称：<input name="EnglishName" value="<%= HttpUtility.HtmlEncode(Request.Form["EnglishName"]) %>" />
            类型：<asp:DropDownList ID="CompanyType" runat="server" DataSourceID="CompanyTypeList" DataTextField="CompanyTypeName" DataValueField="CompanyTypeID" AppendDataBoundItems="true"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
            <asp:ObjectDataSource ID="CompanyTypeList" runat="server" TypeName="VALVIDEX.Class._Public_RequestPage" SelectMethod="_GetCrmCompanyTypeList" />
            <input type="submit" value="查询" /> <a href="Crm_AddNew.aspx">添加新的客户</a></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="公司名称"><ItemTemplate><a href="javascript:void(0)" onclick="return OpenDialog('Crm_SelectMyClient_Look.aspx?CrmCompanyID=<%# Eval("CrmCompanyID") %>', 700, 550)"><%# HttpUtility.HtmlEncode(Eval("CompanyName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="英文名称" DataField="EnglishName" />
                <asp:BoundField HeaderText="类型" DataField="CompanyTypeName" />
                <asp:BoundField HeaderText="电话" DataField="Tel" />
                <asp:BoundField HeaderText="传真" DataField="Fax" />
                <asp:BoundField HeaderText="地址" DataField="Address" />
                <asp:BoundField HeaderText="添加时间" DataField="OpTime" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
