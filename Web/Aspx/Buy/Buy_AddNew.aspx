<%@ Page Language="C#" AutoEventWireup="true" Inherits="VALVIDEX.Aspx.Buy.Buy_AddNew" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_PageTitle" Src="~/Ascx/Control_PageTitle.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_CRMInput" Src="~/Ascx/Control_CRMInput.ascx" %>
<%@ Register TagPrefix="VALVIDEX" TagName="Control_Contract" Src="~/Ascx/Control_Contract.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>生成采购单</title>
</head>
<body style="font-size:12px;">
    <form id="Form1" runat="server">
        <VALVIDEX:Control_PageTitle ID="Control_PageTitle" runat="server" />
        <p>供应商：</p>
        <VALVIDEX:Control_CRMInput ID="Control_CRMInput" runat="server" />
        <p>采购队列（选中要采购的型号，填写采购价）：</p>
        <asp:GridView ID="GridView_List" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="BuyBillListID_<%# Eval("BuyApplyBillInventoryID") %>" value="<%# Eval("BuyApplyBillInventoryID") %>" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField HeaderText="申请单号" DataField="BuyApplyBillCode" />
                <asp:BoundField HeaderText="申请人" DataField="ApplyEmployeeName" />
                <asp:BoundField HeaderText="型号" DataField="ModelName" />
                <asp:BoundField HeaderText="厂商" DataField="ManufacturerName" />
                <asp:BoundField HeaderText="批号" DataField="BatchName" />
                <asp:BoundField HeaderText="封装" DataField="EnvelopName" />
                <asp:BoundField HeaderText="数量" DataField="Number" />
                <asp:TemplateField HeaderText="估计单价"><ItemTemplate><%# Convert.ToDouble(Eval("EstimatePrice")).ToString("#,##0.0000") %> <%# HttpUtility.HtmlEncode(Eval("MoneyTypeName").ToString()) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="采购价"><ItemTemplate><input name="BuyPrice_<%# Eval("BuyApplyBillInventoryID") %>" value="<%# Convert.ToDouble(Eval("EstimatePrice")).ToString("0.0000") %>" size="8" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="建议价"><ItemTemplate><input name="AdvicePrice_<%# Eval("BuyApplyBillInventoryID") %>" value="0" size="8" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="含税"><ItemTemplate><input type="checkbox" name="IsTax_<%# Eval("BuyApplyBillInventoryID") %>"<%# Convert.ToBoolean(Eval("IsTax")) ? " checked=\"checked\"" : "" %> /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="备注"><ItemTemplate><input name="Remark_<%# Eval("BuyApplyBillInventoryID") %>" value="<%# HttpUtility.HtmlEncode(Eval("Remark").ToString()) %>" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <table width="100%" cellpadding="4">
            <tr><td width="12%">运费：</td><td><input name="Money_Freightage" value="0" /></td><td width="12%">其他费用：</td><td><input name="Money_Other" value="0" /> 说明：<input name="Money_OtherRemark" /></td></tr>
            <tr><td>货币：</td><td><asp:DropDownList ID="MoneyType" runat="server" /></td><td>发货周期：</td><td><input name="ConsignDay" /></td></tr>
            <tr><td>交易方式：</td><td colspan="3"><asp:Label ID="TradeTypeHtml" runat="server" /></td></tr>
            <tr><td>备注：</td><td colspan="3"><textarea name="BillRemark" rows="2" style="width:100%"></textarea></td></tr>
            <tr><td>合同条款：</td><td colspan="3"><VALVIDEX:Control_Contract ID="Control_Contract" runat="server" /><br /><textarea id="Contract" runat="server" rows="6" style="width:100%"></textarea></td></tr>
        </table>
        <p id="AddNewButton" runat="server"><button id="BuyButton" type="submit" runat="server" onserverclick="BuyButton_ServerClick">生成采购单</button></p>
    </form>
</body>
</html>
