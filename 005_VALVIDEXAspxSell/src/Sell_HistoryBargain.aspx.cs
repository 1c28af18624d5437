/*
 * Shows the user's historical contracts. _BeginRun fills the date inputs on first load, reads
 * trimmed search keys and dates from the form, queries _Sell._Sell_HistoryBargainList and binds
 * the rows to GridView_List. The result of the _Function check for Sell_History is passed to the
 * query and also decides whether the grid column at index 11 stays visible.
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
    public partial class Sell_HistoryBargain : _Public_Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_SellList;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查询我的历史合同" };
            _BeginRun();
        }
        private void _BeginRun()
        {
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            string strSellBillCodeKey = Request.Form["SellBillCodeKey"] == null ? "" : Request.Form["SellBillCodeKey"].Trim();
            string strCompanyNameKey = Request.Form["CompanyNameKey"] == null ? "" : Request.Form["CompanyNameKey"].Trim();
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();

            bool bIsShowDepartment = _Function(FunctionIndex.Sell_History);
            VALVIDEX.Class._Sell SellClass = new VALVIDEX.Class._Sell();
            DataTable dtData = SellClass._Sell_HistoryBargainList(strSellBillCodeKey, strCompanyNameKey, strBeginTime, strEndTime, bIsShowDepartment);
            // Adds a display-only string column: each row gets "-" when ConsignDAy is DBNull, and
            // otherwise the date in the pattern yyyy年MM月dd日. A value there that is not a date
            // makes Convert.ToDateTime throw.
            dtData.Columns.Add("ThisConsignDAy");
            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                dtData.Rows[i]["ThisConsignDAy"] = (dtData.Rows[i]["ConsignDAy"] == DBNull.Value ? "-" : Convert.ToDateTime(dtData.Rows[i]["ConsignDAy"]).ToString("yyyy年MM月dd日"));
            }
            GridView_List.DataSource = dtData;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();

            // The column is hidden after DataBind and only affects rendering; the index follows
            // the column order declared for GridView_List.
            if (!bIsShowDepartment)
            {
                GridView_List.Columns[11].Visible = false;
            }

            
        }

    }
}
