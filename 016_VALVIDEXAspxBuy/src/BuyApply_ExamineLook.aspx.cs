/*
 * Shows one purchase request, named by BuyApplyBillID in the query string, so it can be approved.
 * Page_Load rejects a missing ID, then _BeginRun loads the item rows and header values through
 * _BuyApply_ListExamineLook. If the request already has an examine result, the approve button is
 * hidden and the stored result is shown instead. Submit_ServerClick saves the posted decision and
 * remark with _BuyApply_ListExamineSave, then closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.Ascx;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 采购申请审批
    /// </summary>
    public partial class BuyApply_ExamineLook : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.采购管理_审批采购申请;

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "采购申请审批" };

            // A missing ID is answered with an error message through
            // Public_Function.ResponseWriteEnd.
            if (Request.QueryString["BuyApplyBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }


            _BeginRun();
        }

        private void _BeginRun()
        {
            int iID = Convert.ToInt32(Request.QueryString["BuyApplyBillID"]);

            _Buy myClass = new _Buy();

            double nAllEstimatePrice;//总估计金额
            string sOpEmployeeName;
            string sMoneyTypeName;
            string BuyDemandsRemark;
            int nExamine, nMoneyType;
            string strExamineRemark;
            string sExamineEmployeeName;
            DateTime datetime;

            // The item rows are bound to the grid. The out parameters carry the header data:
            // total, currency, applicant, remark and any earlier examine result.
            GridView_List.DataSource = myClass._BuyApply_ListExamineLook(iID, out nAllEstimatePrice, out nMoneyType,
                out sOpEmployeeName, out sMoneyTypeName, out BuyDemandsRemark, out nExamine,
                out strExamineRemark, out sExamineEmployeeName, out datetime);

            _GridViewStyle(GridView_List);
            GridView_List.DataBind();


            Remark.Value = BuyDemandsRemark;

            ApplyOpEmployeeName.InnerHtml = "<nobr>&nbsp;" + HttpUtility.HtmlEncode(sOpEmployeeName) + "<nobr>";
            // The total is formatted with four decimals and group separators, then followed by the
            // currency name. For example, 1234.5 becomes "1,234.5000" and 0 becomes "0.0000".
            AllPrice.InnerHtml = "<nobr>&nbsp;" + nAllEstimatePrice.ToString("###,###,###,###,##0.0000") +
                "&nbsp;" + sMoneyTypeName + "&nbsp;<nobr>";

            // -1 marks a request that has not been examined. Any other value means a decision
            // exists, so the button is hidden and the decision cannot be submitted again from this
            // page.
            if (nExamine != -1)
            {
                ExamineButton.Visible = false;
                ExamineList.InnerHtml = _ExamineResult(nExamine, strExamineRemark, sExamineEmployeeName, datetime);
            }
        }

        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int iID = Convert.ToInt32(Request.QueryString["BuyApplyBillID"]);

            // Any nonzero posted "Examine" value counts as approval, and 0 as rejection.
            bool bExamine = (Convert.ToInt32(Request.Form["Examine"]) == 0) ? false : true;
            string strExamineRemark = Request.Form["ExamineRemark"].ToString().Trim();


            _Buy myClass = new _Buy();
            myClass._BuyApply_ListExamineSave(iID, bExamine, strExamineRemark);


            // Ends the response with a script that closes the dialog and reports 'true' to the
            // window that opened it.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }

}
