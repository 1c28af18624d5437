<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_DistributeClient_List" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>分配客户资源</title>
    <script type="text/javascript">
        // 选中的客户记在 SelectedCompanyValue 中："CompanyID_编号;" 相连
        function SelectCompany(oCheck) {
            var oValue = document.getElementById('SelectedCompanyValue'), strID = 'CompanyID_' + oCheck.value + ';';
            oValue.value = oValue.value.replace(strID, '') + (oCheck.checked ? strID : '');
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <input id="SelectedCompanyValue" type="hidden" runat="server" />
        <p>公司名称：<input name="CompanyName" value="<%= HttpUtility.HtmlEncode(Request.Form["CompanyName"]) %>" />
            英文名称：<input name="EnglishName" value="<%= HttpUtility.HtmlEncode(Request.Form["EnglishName"]) %>" />
            类型：<asp:DropDownList ID="CompanyType" runat="server" DataSourceID="CompanyTypeList" DataTextField="CompanyTypeName" DataValueField="CompanyTypeID" AppendDataBoundItems="true"><asp:ListItem Value="0">全部</asp:ListItem></asp:DropDownList>
            <asp:ObjectDataSource ID="CompanyTypeList" runat="server" TypeName="VALVIDEX.Class._Public_RequestPage" SelectMethod="_GetCrmCompanyTypeList" />
            <label><input type="checkbox" name="LookMyCompany" <%= !IsPostBack || Request.Form["LookMyCompany"] != null ? "checked" : "" %> />只看该员工的客户</label>
            <input type="submit" value="查询" /></p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="SelectCompany" value="<%# Eval("CrmCompanyID") %>" onclick="SelectCompany(this)" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="公司名称" DataField="CompanyName" />
                <asp:BoundField HeaderText="英文名称" DataField="EnglishName" />
                <asp:BoundField HeaderText="类型" DataField="CompanyTypeName" />
                <asp:BoundField HeaderText="电话" DataField="Tel" />
                <asp:BoundField HeaderText="现在所属员工" DataField="OwnerName" />
            </Columns>
        </asp:GridView>
        <p><button id="SaveInfo" type="submit" runat="server" onserverclick="SaveInfo_ServerClick">保存分配</button></p>
        <script type="text/javascript">
            var aCheck = document.getElementsByName('SelectCompany');
            for (var i = 0; i < aCheck.length; i++) aCheck[i].checked = document.getElementById('SelectedCompanyValue').value.indexOf('CompanyID_' + aCheck[i].value + ';') >= 0;
        </script>
    </form>
</body>
</html>
