<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Default_MyWork" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的工作桌面</title>
    <script type="text/javascript" src="../Javascript/Public.js"></script>
    <script type="text/javascript">
        function ReplyQuery(nID) { OpenDialog('Price/Price_AskPrice_ReplyQuery.aspx?AskPriceQueryID=' + nID, 700, 500); }
        function AskPriceLookInfo(nID) { OpenDialog('Price/Price_AskPrice_MyQuery_ReplyLook.aspx?AskPriceQueryID=' + nID, 700, 500); }
        function SellLookSellInfo(nID) { OpenDialog('Sell/Sell_ListData_Look.aspx?SellBillID=' + nID, 800, 600); }
        function LookCallBoard(nID) { OpenDialog('InfoFunction/CallBoardManage_Look.aspx?CallBoardID=' + nID, 500, 400); }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <table width="100%" cellpadding="4">
            <tr>
                <td valign="top" width="210">
                    <table>
                        <tr><td id="UserInfo" runat="server"></td></tr>
                        <tr><td><b>公告</b></td></tr>
                        <tr><td id="CallBoard" runat="server"></td></tr>
                        <tr><td id="LinkInfo" runat="server"></td></tr>
                    </table>
                </td>
                <td valign="top">
                    <asp:Label ID="SelectAllPrice" runat="server" />
                    <button id="SelectAllPrice_Button" type="submit" runat="server" onserverclick="SelectAllPrice_Button_ServerClick" style="display:none">模糊查询</button>
                    <asp:Label ID="AskPrice" runat="server" />
                    <asp:Label ID="ReturnAskPrice" runat="server" />
                    <asp:Label ID="SellInfo" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
