<%@ Control Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Ascx.Control_PageTitle" %>
<div style="padding:4px 2px;border-bottom:1px solid #99BBE8;margin-bottom:6px;"><asp:Label ID="PageTitle" runat="server" /></div>
