<%@ Control Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Ascx.Control_Contract" %>
<asp:Label ID="ContractSelect" runat="server" />
<script type="text/javascript">
    // 选择合同模板时把模板内容（PublicPage_GetContractSubject.aspx）填入 ContractTextareaID 指定的多行文本框，不选择时清空
    function GetSelectContractInfo(oSelect) {
        var oTextarea = document.getElementById(ContractTextareaID);
        if (oSelect.value == '-1') { oTextarea.value = ''; return; }
        fetch('<%= strWebPath %>Aspx/PublicPage/PublicPage_GetContractSubject.aspx?ContractID=' + oSelect.value, { credentials: 'same-origin' })
            .then(function (r) { return r.text(); }).then(function (strText) { oTextarea.value = strText; });
    }
</script>
