/*
 * Searches purchase bills by bill code, company name and date range, optionally including stopped
 * flows. The result is bound to a grid on every load. Whether the search covers all bills or only
 * the user's own depends on the caller holding the _查询所有采购单 function.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 查询采购信息
    /// </summary>
    public partial class Buy_ListInfo : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购处理;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区 		
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "查询我的采购单" };
            //-----------------------------------------------
            _BeginRun();
        }

        private void _BeginRun()
        {
            //查询日期
            if (!IsPostBack)
            {
                // Only the first visit fills the date boxes, from one month ago to today as
                // yyyy-MM-dd; postbacks keep the dates the user entered.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            string _BuyBillCodeKey = (Request.Form["BuyBillCodeKey"] == null) ? "" : Request.Form["BuyBillCodeKey"].ToString();
            string _CompanyNameKey = (Request.Form["CompanyNameKey"] == null) ? "" : Request.Form["CompanyNameKey"].ToString();
            // When a field is absent, as on the first GET, the same defaults are used, so the
            // first query matches what the boxes show.
            string _BeginTime = (Request.Form["BeginTime"] == null) ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string _EndTime = (Request.Form["EndTime"] == null) ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            //
            bool _HaveFlowStop = (Request.Form["HaveFlowStop"] == null) ? false :
                                  (Convert.ToInt32(Request.Form["HaveFlowStop"]) == 1) ? true : false;
            //
            bool _LookThisAll = _Function(FunctionIndex._查询所有采购单);
            //
            Class._Buy _Class = new Class._Buy();
            // HaveFlowStop is on only when posted as 1; an absent field or any other integer
            // leaves it off.
            DataTable _DataTable = _Class._Buy_BuyingList(_BuyBillCodeKey, _CompanyNameKey, _BeginTime, _EndTime, _HaveFlowStop, _LookThisAll);

            GridView_List.DataSource = _DataTable;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
