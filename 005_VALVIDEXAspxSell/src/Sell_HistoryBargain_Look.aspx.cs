/*
 * Shows a finished sales contract read-only, together with its operation history. Page_Load
 * requires SellBillID in the query string. _BeginRun loads the header fields and item rows through
 * _Sell_Get_BascInfoAndInventory, fills the display cells and binds the item grid. It then turns
 * each row from _Sell_Stakeout into a boxed entry in FlowMap. Both data calls receive a flag taken
 * from the page's Sell_Reports function check.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VALVIDEX.Ascx;
using VALVIDEX.Class;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Sell
{
    /// <summary>
    /// 销售合同 - 查看
    /// </summary>
    public partial class Sell_HistoryBargain_Look : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = PublicClass._Public_Page.FunctionIndex.Sell_Bill_View;
            // Without a bill id the page writes an error text through ResponseWriteEnd.
            if (Request.QueryString["SellBillID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查询我的历史合同", "查看销售合同的详细信息" };
            _BeginRun();
        }

        /// <summary>
        /// 数据显示执行
        /// </summary>
        private void _BeginRun()
        {
            //获取操作请求类型
            int nID = Convert.ToInt32(Request.QueryString["SellBillID"]);
            DateTime OperDateTime=DateTime.Now;
            DateTime ExamineTime;
            double AllMoneyValue;
            double FreightageValue;
            double BackValue;
            double OtherValue;
            string OtherRemark;
            string strConsignDay;
            string TradeType;
            string MoneyType;
            string DeliverAddress;
            string strRemark;
            string ExamineResultTypeDescri;
            int CrmLinkmanID;
            int TradeTypeID;
            int MoneyTypeID;
            bool bIsAudit;
            // The base page's _Function result for Sell_Reports is converted to bool and passed to
            // both data loads below.
            bool bIsAuditExamine=Convert.ToBoolean(_Function((PublicClass._Public_Page.FunctionIndex.Sell_Reports)));
            Class._Sell SellInfo = new Class._Sell();
            string IDCode;
            string strContract;
            DataTable DataTable_List = SellInfo._Sell_Get_BascInfoAndInventory(nID,bIsAuditExamine, out IDCode, out OperDateTime, out CrmLinkmanID, out AllMoneyValue, 
                   out FreightageValue, out BackValue, out OtherValue, out OtherRemark, out strConsignDay,
	              out TradeType, out MoneyType, out strRemark, out strContract, out bIsAudit,
	              out TradeTypeID, out MoneyTypeID,
                out DeliverAddress, out ExamineResultTypeDescri, out ExamineTime);
            //基本信息
            Control_CRMInput._GetDefaultCrmLinkmanID = CrmLinkmanID;
            // The linkman is shown through the CRM control but cannot be edited.
            Control_CRMInput._SetInputReadonly = true;
            SellBillCode.InnerHtml = IDCode;
            // The format adds group separators and four decimals, then the currency name: 1234.5
            // shows as "1,234.5000", and 0 as "0.0000".
            AllMoney.InnerHtml = AllMoneyValue.ToString("###,###,###,###,##0.0000") + " " + MoneyType;
            Money_Freightage.InnerHtml = FreightageValue.ToString("###,###,###,###,##0.0000") + " " + MoneyType;
            Money_Back.InnerHtml = BackValue.ToString("###,###,###,###,##0.0000") + " " + MoneyType;
            Money_Other.InnerHtml = OtherValue.ToString("###,###,###,###,##0.0000") + " " + MoneyType;
            // Free text is HTML-encoded, and a trailing &nbsp; gives the cell content even when
            // the value is empty.
            Money_OtherRemark.InnerHtml = Server.HtmlEncode(OtherRemark) + "&nbsp;";
            ConsignDay.InnerHtml = Server.HtmlEncode(strConsignDay) + "&nbsp;";
            TradeTypeName.InnerHtml = TradeType;
            MoneyTypeName.InnerHtml = MoneyType;
            Remark.InnerHtml = Server.HtmlEncode(strRemark) + "&nbsp;";
            Contract.Value = strContract;
            // The contract text is shown in its textarea but marked readonly.
            Contract.Attributes["readonly"] = "true";
            GridView_List.DataSource = DataTable_List;      //填充table
            // Styling is applied before DataBind.
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
            DataTable OperRecord = SellInfo._Sell_Stakeout(nID, bIsAuditExamine); //销售出库记录
            StringBuilder sb = new StringBuilder();
            sb.Append("<table cellpadding=\"10\" cellspacing=\"3\" align=\"center\" width=\"95%\">");
            // Each record becomes one table row numbered from 1. The background alternates between
            // F9F8EF for even indexes and FFFFFF for odd ones, so the third record (i = 2) shows
            // "(3)" on F9F8EF.
            for (int i = 0; i < OperRecord.Rows.Count; i++)
            {
                string InfoTitle = OperRecord.Rows[i]["InfoTitle"].ToString();
                DateTime OperTime = Convert.ToDateTime(OperRecord.Rows[i]["CreateTime"]);
                string OpEmployeeName = OperRecord.Rows[i]["OpEmployeeName"].ToString();
                string InfoDescri = OperRecord.Rows[i]["Remark"].ToString();
                sb.Append("<tr>");
                sb.Append("<td>");
                // v:RoundRect and v:shadow are VML elements that draw a rounded box with a drop
                // shadow around each entry.
                sb.Append("<v:RoundRect style=\"width:100%;height:75px\" fillcolor=\"#" + (i % 2 == 0 ? "F9F8EF" : "FFFFFF") + "\" >");
                sb.Append("<v:shadow on=\"T\" type=\"single\" color=\"#b3b3b3\" offset=\"5px,5px\">");
                sb.Append("<br>&nbsp;&nbsp;<span style=\"color:red\">(" + (i + 1) + ")&nbsp;</span>操作类型:<span style=\"color:#AC537F\">" + InfoTitle + "</span><br>");
                sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作时间:" + OperTime.ToString() + "<br>");
                // The employee name and the remark are HTML-encoded before going into the markup.
                sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作人员:" + Server.HtmlEncode(OpEmployeeName) + "<br>");
                sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作描述:" + Server.HtmlEncode(InfoDescri));
                sb.Append("</v:shadow>");
                sb.Append("</v:RoundRect>");
                sb.Append("</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");
            // The finished table replaces FlowMap's contents in one assignment.
            FlowMap.InnerHtml = sb.ToString();
        }
    }
}
