/*
 * Lists purchase returns for review, filtered by date range, company, contact name and review
 * type. The result is bound to the grid on every load.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 采购退货审批
    /// </summary>
    public partial class Buy_Return_Examine : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购退货审批;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区 		
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "查询采购退货审批" };
            //-----------------------------------------------
            _BeginRun();
            //查询日期
            if (!IsPostBack)
            {
                // The default dates are set after the query has already run. This order is
                // harmless because _BeginRun falls back to the same one-month range when the
                // fields are not posted.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        private void _BeginRun()
        {
            string _BeginTime = (Request.Form["BeginTime"] == null) ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string _EndTime = (Request.Form["EndTime"] == null) ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            string _CompanyName = (Request.Form["CompanyName"] == null) ? "" : Request.Form["CompanyName"].ToString();
            string _LinkManName = (Request.Form["LinkManName"] == null) ? "" : Request.Form["LinkManName"].ToString();
            //
            int _ExamineType = (Request.Form["ExamineType"] == null) ? -1 : Convert.ToInt32(Request.Form["ExamineType"]);
            //
            Class._Buy _Class = new Class._Buy();
            // An absent ExamineType field gives -1, and a posted value must parse as an integer.
            // Empty company and contact names are passed as empty strings.
            DataTable _DataTable = _Class._Buy_BuyReturn_ExamineList(_BeginTime, _EndTime, _CompanyName, _LinkManName, _ExamineType);

            GridView_List.DataSource = _DataTable;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
