<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Storeroom.Storeroom_BillOut_LookOutStoreroom" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>指定库存</title>
    <script type="text/javascript">
        // 把数据岛 SellBillInfo 中的销售单明细和可选的库存列成表格，填写的选择数量写回数据岛，整个数据岛随表单提交为 xmls
        function XMLList() {
            var oXml = new DOMParser().parseFromString(document.getElementById('SellBillXml').text, 'text/xml');
            var oRoot = oXml.getElementsByTagName('销售单详细信息')[0], oSave = document.getElementById('xmls');
            var aLine = ['型号', '厂商', '批号', '封装', '价格', '货币', '数目', '含税', '备注'];
            var aStock = ['库存编号', '库存数目', '购买价格', '货币类型', '是否含税', '存放库房', '存放位置', '入库时间'];
            var strHtml = '<table width="100%" border="1" cellpadding="3" cellspacing="0" style="border-collapse:collapse;border-color:#99BBE8;">';
            var aRecord = oRoot.getElementsByTagName('详细信息记录'), aNode = [];
            for (var i = 0; i < aRecord.length; i++) {
                strHtml += '<tr style="background-color:#DDEEFF;">';
                for (var j = 0; j < aLine.length; j++) strHtml += '<td>' + aLine[j] + '：' + Html(aRecord[i].getAttribute(aLine[j])) + '</td>';
                strHtml += '</tr><tr><td colspan="9"><table width="100%" cellpadding="2"><tr>';
                for (var j = 0; j < aStock.length; j++) strHtml += '<th>' + aStock[j] + '</th>';
                strHtml += '<th>选择数量</th></tr>';
                var aStore = aRecord[i].getElementsByTagName('库存信息');
                for (var k = 0; k < aStore.length; k++) {
                    strHtml += '<tr>';
                    for (var j = 0; j < aStock.length; j++) strHtml += '<td>' + (j == 0 && aStore[k].getAttribute('库存编号') == 'Buy' ? '需要采购' : Html(aStore[k].getAttribute(aStock[j]))) + '</td>';
                    strHtml += '<td><input size="6" value="0" data-node="' + aNode.length + '" oninput="SetNumber(this)" /></td></tr>';
                    aNode.push(aStore[k]);
                }
                strHtml += '</table></td></tr>';
            }
            document.getElementById('XmlGrid').innerHTML = strHtml + '</table>';
            window.SetNumber = function (oInput) {
                aNode[oInput.getAttribute('data-node')].setAttribute('选择数量', oInput.value.replace(/\s/g, '') || '0');
                oSave.value = new XMLSerializer().serializeToString(oRoot);
            };
            oSave.value = new XMLSerializer().serializeToString(oRoot);
        }
        function Html(strText) {
            var o = document.createElement('span');
            o.textContent = strText == null ? '' : strText;
            return o.innerHTML;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <table width="100%" cellpadding="4">
            <tr><td width="12%">运费：</td><td id="Money_Freightage" runat="server"></td><td width="12%">发货周期：</td><td id="ConsignDay" runat="server"></td></tr>
            <tr><td>交易方式：</td><td id="TradeTypeName" runat="server"></td><td>收款方式：</td><td id="GatheringType" runat="server"></td></tr>
            <tr><td>送货地址：</td><td id="DeliverAddress" runat="server"></td><td>备注：</td><td id="Remark" runat="server"></td></tr>
        </table>
        <script type="text/xml" id="SellBillXml"><asp:Label ID="SpanList" runat="server" /></script>
        <div id="XmlGrid"></div>
        <input type="hidden" name="xmls" id="xmls" />
        <p><button id="Submits" type="submit" runat="server" onserverclick="Submits_ServerClick">保存分配</button>
            <button id="Reserts" type="submit" runat="server" onserverclick="Reserts_ServerClick">重新分配</button></p>
    </form>
</body>
</html>
