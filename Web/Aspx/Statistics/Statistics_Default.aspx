<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Statistics.Statistics_Default" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>统计分析</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>型号：<input id="ModelName" type="text" runat="server" />
            厂商：<input id="Manufacturer" type="text" runat="server" />
            日期：<input id="BeginTime" type="text" runat="server" size="10" /> 至 <input id="EndTime" type="text" runat="server" size="10" />
            <select id="StatisticsType" runat="server"><option value="1">按数量</option><option value="2">按次数</option></select>
            <select id="OrderType" runat="server"><option value="1">从大到小</option><option value="2">从小到大</option></select>
            <select id="SizeType" runat="server"><option value="1">前5名</option><option value="2">前10名</option><option value="3" selected="selected">前20名</option><option value="4">前50名</option></select>
            <input type="submit" value="统计" /></p>
        <div id="Statistics" runat="server"></div>
    </form>
</body>
</html>
