<%@ Control Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Ascx.Control_InputTable" %>
<script type="text/javascript" src="<%= strWebPath %>Javascript/AutoInput.js"></script>
<style type="text/css">#VALVIDEX_InputTable img { width:16px; height:16px; border:1px solid #999999; }</style>
<div id="InputTableObj" runat="server"></div>
