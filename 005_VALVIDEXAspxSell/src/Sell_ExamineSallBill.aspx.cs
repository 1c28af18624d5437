/*
 * Lists sales request bills for approval. Each request reads the search filters from the posted
 * form, falling back to a one-month window that ends today. It then queries them through
 * _Sell._Sell_BeAboutToExamine and binds the result to GridView_List, with _GridViewStyle given
 * 20.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_ExamineSallBill : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_Assgin;
            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "审批销售申请单" };
            // _BeginRun runs before the first-load defaults are written into BeginTime and
            // EndTime. On that first request the form fields are absent, so it falls back to the
            // same one-month dates itself.
            _BeginRun();
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        private void _BeginRun()
        {
            string strSellPriceBillCode = Request.Form["SellPriceBillCode"] == null ? "" : Request.Form["SellPriceBillCode"].ToString();
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            string strCompanyName = Request.Form["CompanyName"] == null ? "" : Request.Form["CompanyName"].ToString();
            // A missing ExamineResult becomes -1, while a posted value that is not an integer
            // makes Convert.ToInt32 throw.
            int nExamineResult = Request.Form["ExamineResult"] == null ? -1 : Convert.ToInt32(Request.Form["ExamineResult"]);

            VALVIDEX.Class._Sell Sell = new VALVIDEX.Class._Sell();
            DataTable dtData = Sell._Sell_BeAboutToExamine(strSellPriceBillCode, strBeginTime, strEndTime, strCompanyName, nExamineResult);

            GridView_List.DataSource = dtData;
            _GridViewStyle(GridView_List,20);
            GridView_List.DataBind();

        }
    }
}
