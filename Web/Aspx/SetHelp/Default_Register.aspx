<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.SetHelp.Default_Register" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>软件注册</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <div id="AllInfo" runat="server">
            <div id="Condition" runat="server"></div>
            <div id="ErrorInfo" runat="server" style="color:#008000;">当前仍在未注册版本的限制之内，可以继续使用。</div>
            <p>本机的机器码（注册时请提供）：</p>
            <textarea id="UserCode" runat="server" readonly="readonly" cols="40" rows="2"></textarea>
        </div>
    </form>
</body>
</html>
