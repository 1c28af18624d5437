<%@ Control Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Ascx.Control_CRMInput" %>
<script type="text/javascript" src="<%= strWebPath %>Javascript/AutoInput.js"></script>
<table width="100%" border="1" cellpadding="3" cellspacing="0" style="border-collapse:collapse;border-color:#99BBE8;">
    <tr><td width="12%">公司名称</td><td id="CrmCompanyNameHtml" runat="server" width="38%"><input id="CrmCompanyName" name="CrmCompanyName" style="width:95%" /></td>
        <td width="12%">英文名称</td><td id="CrmEnglishNameHtml" runat="server"><input id="CrmEnglishName" name="CrmEnglishName" style="width:95%" /></td></tr>
    <tr><td>联系人</td><td id="CrmLinkmanNameHtml" runat="server"><input id="CrmLinkmanName" name="CrmLinkmanName" style="width:95%" /></td>
        <td>职务</td><td id="CrmPositionNameHtml" runat="server"><input id="CrmPositionName" name="CrmPositionName" style="width:95%" /></td></tr>
    <tr><td>电话</td><td id="CrmTelHtml" runat="server"><input id="CrmTel" name="CrmTel" style="width:95%" /></td>
        <td>手机</td><td id="CrmMobileHtml" runat="server"><input id="CrmMobile" name="CrmMobile" style="width:95%" /></td></tr>
    <tr><td>其他电话</td><td id="CrmOtherTelHtml" runat="server"><input id="CrmOtherTel" name="CrmOtherTel" style="width:95%" /></td>
        <td>传真</td><td id="CrmFaxHtml" runat="server"><input id="CrmFax" name="CrmFax" style="width:95%" /></td></tr>
    <tr><td>电子邮件</td><td id="CrmEmailHtml" runat="server"><input id="CrmEmail" name="CrmEmail" style="width:95%" /></td>
        <td>网址</td><td id="CrmWebSiteHtml" runat="server"><input id="CrmWebSite" name="CrmWebSite" style="width:95%" /></td></tr>
    <tr><td>地址</td><td id="CrmAddressHtml" runat="server"><input id="CrmAddress" name="CrmAddress" style="width:95%" /></td>
        <td>邮编</td><td id="CrmZipCodeHtml" runat="server"><input id="CrmZipCode" name="CrmZipCode" style="width:95%" /></td></tr>
</table>
<span id="DefaultValue" runat="server"></span>
<script type="text/javascript">
    // 输入已有的公司名称时取出它的资料，输入它的联系人时取出手机和职务（PublicPage_CRMInput.aspx）
    (function () {
        var oCompany = document.getElementById('CrmCompanyName'), oLinkman = document.getElementById('CrmLinkmanName');
        if (!oCompany) return;
        function Fill(strQuery, aName) {
            fetch('<%= strWebPath %>Aspx/PublicPage/PublicPage_CRMInput.aspx?' + strQuery, { credentials: 'same-origin' }).then(function (r) { return r.text(); }).then(function (strXml) {
                var oNode = new DOMParser().parseFromString(strXml || '<x/>', 'text/xml').documentElement, bFound = false;
                for (var i = 0; i < aName.length; i++) if (oNode.getAttribute(aName[i])) bFound = true;
                if (bFound) for (var i = 0; i < aName.length; i++) document.getElementById('Crm' + aName[i]).value = oNode.getAttribute(aName[i]) || '';
            });
        }
        AutoInput(oCompany, 'CRM公司');
        AutoInput(oLinkman, 'CRM联系人', function () { return oCompany.value; });
        oCompany.addEventListener('change', function () {
            Fill('CompanyName=' + encodeURIComponent(oCompany.value), ['EnglishName', 'Tel', 'OtherTel', 'Fax', 'Address', 'ZipCode', 'LinkmanName', 'Mobile', 'Email', 'WebSite', 'PositionName']);
        });
        oLinkman.addEventListener('change', function () {
            Fill('LinkmanName=' + encodeURIComponent(oLinkman.value) + '&ParentValue=' + encodeURIComponent(oCompany.value), ['Mobile', 'PositionName']);
        });
    })();
</script>
