<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.PublicPage.PublicPage_ToDayImage" %>
