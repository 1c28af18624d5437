<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Crm.Crm_DistributeClient_Tree" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公司员工</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <p>公司员工：</p>
        <asp:ObjectDataSource ID="EmployeeList" runat="server" TypeName="VALVIDEX.Class._Address" SelectMethod="_Address_GetAddress">
            <SelectParameters><asp:Parameter Name="ValueID" Type="Int32" DefaultValue="-1" /></SelectParameters>
        </asp:ObjectDataSource>
        <asp:Repeater ID="EmployeeRepeater" runat="server" DataSourceID="EmployeeList">
            <ItemTemplate><div style="padding:2px;"><a href="Crm_DistributeClient_List.aspx?EmployeeID=<%# Eval("EmployeeID") %>" target="DistributeList"><%# HttpUtility.HtmlEncode(Eval("EmployeeName").ToString()) %></a> <%# HttpUtility.HtmlEncode(Eval("DepartmentName").ToString()) %></div></ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
