<%@ Page Language="C#" AutoEventWireup="true" Inherits="Aspx_InfoFunction_OnlineMessages_SelectMessage" %>
<form id="form1" runat="server"></form>
