<%@ Page Language="C#" %>
<%-- 桌面类型 1：没有自己的页面类，使用同一个桌面 --%>
<% Response.Redirect("Default_DesktopAmity.aspx"); %>
