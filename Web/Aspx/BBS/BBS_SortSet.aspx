<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.BBS.BBS_SortSet" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工论坛板块管理</title>
    <script type="text/javascript">
        function SelectSort(obj) {
            document.getElementById('BBSID').value = obj.getAttribute('data-id');
            document.getElementById('BBSName').value = obj.innerText;
        }
        function TestSelect() {
            if (document.getElementById('BBSID').value == '') { alert('请先选择一个板块！'); return false; }
            return true;
        }
    </script>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="编号" DataField="BbsSortID" />
                <asp:TemplateField HeaderText="板块名称"><ItemTemplate><a href="javascript:void(0)" onclick="SelectSort(this)" data-id="<%# Eval("BbsSortID") %>"><%# HttpUtility.HtmlEncode(Eval("SortName").ToString()) %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="主题数" DataField="TitleCount" />
            </Columns>
        </asp:GridView>
        <p>
            编号：<input id="BBSID" type="text" runat="server" readonly="readonly" style="width:40px" />
            板块名称：<input id="BBSName" type="text" runat="server" />
        </p>
        <button id="BAddEvent" type="submit" runat="server" onclick="if(document.getElementById('BBSName').value=='')return false;" onserverclick="BAddEvent_ServerClick">添加板块</button>
        <button id="BModifyEvent" type="submit" runat="server" onclick="if(!TestSelect())return false;" onserverclick="BModifyEvent_ServerClick">修改板块</button>
        <button id="BDelEvent" type="submit" runat="server" onclick="if(!TestSelect()||!confirm('删除板块将同时删除它的全部主题和跟帖，确定吗？'))return false;" onserverclick="BDelEvent_ServerClick">删除板块</button>
    </form>
</body>
</html>
