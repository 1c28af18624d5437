/*
 * Shows one purchase return bill, named by BuyBackBillID in the query string. _Buy_BuyReturn_Look
 * returns the item rows and passes the header values (codes, times, currency, examine, stock-out
 * and payment status, return text) through out parameters. The header values fill labels and a
 * read-only CRM contact. The grid hides its price column when the user lacks price permission.
 */
using System;
using System.Data;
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
    public partial class Buy_ReturnList_Look : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            _FunctionID = FunctionIndex.采购管理_查看采购申请;

            if (Request.QueryString["BuyBackBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "采购退货单查询", "查询采购退货单详细信息" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            int iID = Convert.ToInt32(Request.QueryString["BuyBackBillID"]);
            int nCrmLinkmanID;
            string sBillCode, sBuyBackExamineName, sApplyBillCode;
            string sMoneyType, sExamineResultInfo;
            string sHaveOutStoreroom, sHaveGathering;
            string strReturnInfo;
            DateTime datetime, dBuyTime;


            _Buy myClass = new _Buy();
            DataTable myDataTable = myClass._Buy_BuyReturn_Look(iID,
                out nCrmLinkmanID, out sBillCode, out datetime, out sBuyBackExamineName, out sApplyBillCode, out dBuyTime,
                out sMoneyType, out sExamineResultInfo, out sHaveOutStoreroom, out sHaveGathering, out strReturnInfo);


            // The CRM control shows the bill's contact and is set read-only.
            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
            Control_CRMInput._SetInputReadonly = true;


            BuyBackBillCode.InnerHtml = sBillCode;
            // The return time and the original purchase time use the same fixed
            // year-month-day-time pattern.
            BuyBackTime.InnerHtml = datetime.ToString("yyyy年MM月dd日 HH:mm:ss");
            // &nbsp; is appended so the cell has content even when the name is empty.
            BuyBackExamineName.InnerHtml = HttpUtility.HtmlEncode(sBuyBackExamineName) + "&nbsp;";

            BuyBillCode.InnerHtml = sApplyBillCode;
            BuyTime.InnerHtml = dBuyTime.ToString("yyyy年MM月dd日 HH:mm:ss");

            MoneyTypeName.InnerHtml = sMoneyType;
            ExamineResultInfo.InnerHtml = sExamineResultInfo;

            HaveOutStoreroom.InnerHtml = sHaveOutStoreroom;
            HaveGathering.InnerHtml = sHaveGathering;
            ReturnInfo.Value = strReturnInfo;


            GridView_List.DataSource = myDataTable;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();

            // Columns[7] is the eighth column declared for the grid. It is hidden after binding
            // whenever _FunctionForBuyPrice returns false.
            if (_FunctionForBuyPrice() == false)
            {
                GridView_List.Columns[7].Visible = false;
            }
        }
    }
}
