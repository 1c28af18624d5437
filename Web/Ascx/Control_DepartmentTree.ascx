<%@ Control Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Ascx.Control_DepartmentTree" %>
<asp:Xml ID="Xml_DepartmentTree" runat="server" />
