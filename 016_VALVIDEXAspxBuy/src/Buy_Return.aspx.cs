/*
 * Lists purchase bills that can be chosen for a return, filtered by bill code, company name and
 * date range. The result is bound to the grid on every load.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 添加采购退货申请
    /// </summary>
    public partial class Buy_Return : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购处理;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区 		
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "添加采购退货单" };
            //-----------------------------------------------
            _BeginRun();
        }

        private void _BeginRun()
        {
            //查询日期
            if (!IsPostBack)
            {
                // First visit only: the date boxes show one month ago through today.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            string _BuyBillCodeKey = (Request.Form["BuyBillCodeKey"] == null) ? "" : Request.Form["BuyBillCodeKey"].ToString();
            string _CompanyNameKey = (Request.Form["CompanyNameKey"] == null) ? "" : Request.Form["CompanyNameKey"].ToString();
            // Absent fields fall back to empty keywords and the same one-month range, so the first
            // GET searches exactly what the boxes display.
            string _BeginTime = (Request.Form["BeginTime"] == null) ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string _EndTime = (Request.Form["EndTime"] == null) ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            //
            Class._Buy _Class = new Class._Buy();
            // Unlike the bill search page, no flow-stop or see-all permission filter is passed
            // here.
            DataTable _DataTable = _Class._Buy_BuyReturn_List(_BuyBillCodeKey, _CompanyNameKey, _BeginTime, _EndTime);

            GridView_List.DataSource = _DataTable;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
