/*
 * Shows sales request bills that match the posted code, company name, date range and
 * examine-result filter. _BeginRun queries _Sell._Sell_ListData, adds a formatted ConsignDAy
 * column and binds GridView_List. Because it runs before the first-load block, the first query
 * uses its own one-month fallback dates, which match the defaults written into BeginTime and
 * EndTime afterwards.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using VALVIDEX.Class;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_ListData : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_SellList;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查看销售申请单" };
            _BeginRun();
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        private void _BeginRun()
        {
            string strSellBillCodeKey = Request.Form["SellBillCodeKey"] == null ? "" : Request.Form["SellBillCodeKey"].ToString();
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            string strCompanyNameKey = Request.Form["CompanyNameKey"] == null ? "" : Request.Form["CompanyNameKey"].ToString();
            // When the filter is absent, ExamineResultType.状态全部 cast to int is used; any posted
            // value must parse as an integer.
            int nExamineResult = Request.Form["ExamineResultType"] == null ? (int)ExamineResultType.状态全部 : Convert.ToInt32(Request.Form["ExamineResultType"]);

            VALVIDEX.Class._Sell SellClass = new VALVIDEX.Class._Sell();
            DataTable dtData = SellClass._Sell_ListData(strSellBillCodeKey, strBeginTime, strEndTime, strCompanyNameKey, nExamineResult);
            
            // ThisConsignDAy is a string column filled row by row: "-" for DBNull, and otherwise
            // the date in the pattern yyyy年MM月dd日.
            dtData.Columns.Add("ThisConsignDAy");
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                dtData.Rows[i]["ThisConsignDAy"] = (dtData.Rows[i]["ConsignDAy"] == DBNull.Value ? "-" : Convert.ToDateTime(dtData.Rows[i]["ConsignDAy"]).ToString("yyyy年MM月dd日"));
            }

            GridView_List.DataSource = dtData;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
