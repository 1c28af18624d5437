/*
 * Shows one purchase bill, named by BuyBillId, with its header fields, item grid and flow history.
 * _Buy_BuyingList_Look returns a DataSet together with the header values as out parameters. Its
 * first table holds the item rows and its second the flow steps. Whether price data is requested
 * depends on the caller's permission to view purchase prices. The flow steps are written as VML
 * rounded rectangles into FlowMap.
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
using VALVIDEX.PublicClass;


namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_ListInfo_Look : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.采购管理_查询采购单;


            if (Request.QueryString["BuyBillId"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "查询我的采购单", "查询采购单详细信息" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            int iBillID = Convert.ToInt32(Request.QueryString["BuyBillId"]);

            // The result of the price-view permission check is passed to the query as
            // bBillForBuyPrice.
            bool bBillForBuyPrice = _Function(FunctionIndex.采购管理_查看采购价格);


            string nBillCode;
            int nCrmLinkmanID;
            double dOther = 0.0, nFretage = 0.0;
            string sMoneyType;
            string sOtherRemark;
            string nEstDay;
            string strbuyInstrucWay;
            DateTime time;
            bool bIsFlowStop;

            string BuyDemandsRemark;


            _Buy myClass = new _Buy();
            DataSet myDataSet = myClass._Buy_BuyingList_Look(iBillID, bBillForBuyPrice,
                out nBillCode, out nCrmLinkmanID, out nFretage, out dOther, out sOtherRemark,
                out sMoneyType, out nEstDay, out strbuyInstrucWay, out time, out bIsFlowStop,
                out BuyDemandsRemark);


            // The CRM input control is pointed at the bill's contact and made read-only, because
            // this page only displays.
            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
            Control_CRMInput._SetInputReadonly = true;

            BillCode.InnerHtml = nBillCode;
            // Uses a fixed year-month-day pattern with seconds, for example "2 digits for month,
            // day, hour, minute and second".
            CreateTime.InnerHtml = time.ToString("yyyy年MM月dd日 HH:mm:ss");
            // The stop flag chooses between "flow finished" and "flow running..." text.
            HaveFlowStop.InnerHtml = bIsFlowStop ? "流程已经结束" : "流程运行中...";
            Money_OtherRemark.InnerHtml = HttpUtility.HtmlEncode(sOtherRemark) + "&nbsp;";
            // Freight and other charges use the same four-decimal format as the totals, followed
            // by the currency name. For example, 0 shows as "0.0000".
            Money_Other.InnerHtml = dOther.ToString("###,###,###,###,##0.0000") + " " + sMoneyType;
            Money_Freightage.InnerHtml = nFretage.ToString("###,###,###,###,##0.0000") + " " + sMoneyType;
            TradeType.InnerHtml = strbuyInstrucWay;
            MoneyType.InnerHtml = sMoneyType;
            ConsignDay.InnerHtml = HttpUtility.HtmlEncode(nEstDay) + "&nbsp;";


            // Tables[0] holds the item rows for the grid, and Tables[1] holds the flow steps
            // rendered below.
            DataTable myDataTable = myDataSet.Tables[0];
            GridView_List.DataSource = myDataTable;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();

            DataTable myDataTable2 = myDataSet.Tables[1];

            StringBuilder strbuilder = new StringBuilder();

            strbuilder.Append("<table cellpadding=\"10\" cellspacing=\"3\" align=\"center\" width=\"95%\">");
            // Each flow step becomes one table row, numbered from (1) in the order the rows
            // arrive.
            for (int i = 0; i < myDataTable2.Rows.Count; ++i)
            {
                string strInfoTitle = myDataTable2.Rows[i]["InfoTitle"].ToString();
                DateTime Time = Convert.ToDateTime(myDataTable2.Rows[i]["CreateTime"]);
                string OpEmployeeName = myDataTable2.Rows[i]["OpEmployeeName"].ToString();
                string Remark = myDataTable2.Rows[i]["Remark"].ToString();


                strbuilder.Append("<tr>");
                strbuilder.Append("<td>");



                // Even indexes get fill F9F8EF and odd indexes get white, so steps (1), (3), (5)
                // are shaded.
                strbuilder.Append("<v:RoundRect style=\"width:100%;height:75px\" fillcolor=\"#" +
                    ((i % 2 == 0) ? "F9F8EF" : "FFFFFF") + "\" >");
                // The v: elements are VML shape markup, shown only by browsers that render VML.
                strbuilder.Append("<v:shadow on=\"T\" type=\"single\" color=\"#b3b3b3\" offset=\"5px,5px\">");

                strbuilder.Append("<br>&nbsp;&nbsp;<span style=\"color:red\">(" + (i + 1) + ")&nbsp;</span>操作类型:" +
                    "<span style=\"color:#AC537F\">" + strInfoTitle + "</span><br>");


                // Time.ToString() uses the server's current culture format, not the fixed pattern
                // used for the header time.
                strbuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作时间:" + Time.ToString() + "<br>");
                // The operator name and description are HTML-encoded before they are appended.
                strbuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作人员:" + HttpUtility.HtmlEncode(OpEmployeeName) + "<br>");
                strbuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;操作描述:" + HttpUtility.HtmlEncode(Remark));

                strbuilder.Append("</v:shadow>");
                strbuilder.Append("</v:RoundRect>");

                strbuilder.Append("</td>");
                strbuilder.Append("</tr>");
            }
            strbuilder.Append("</table>");

            FlowMap.InnerHtml = strbuilder.ToString();
        }

    }
}
