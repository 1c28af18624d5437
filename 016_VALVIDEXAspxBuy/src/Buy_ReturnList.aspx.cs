/*
 * Lists return requests filtered by return bill code, company name, date range and review result.
 * The result is bound to the grid on every load.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 本人采购退货申请列表
    /// </summary>
    public partial class Buy_ReturnList : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._本人采购退货申请列表;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区 		
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "采购退货单查询" };
            //-----------------------------------------------
            _BeginRun();
        }

        private void _BeginRun()
        {
            if (!IsPostBack)
            {
                // The date boxes get one month ago through today only on the first visit; later
                // posts keep the user's dates.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            //
            string _ReturnBuyBillCodeKey = (Request.Form["ReturnBuyBillCodeKey"] == null) ? "" : Request.Form["ReturnBuyBillCodeKey"].ToString();
            string _CompanyNameKey = (Request.Form["CompanyNameKey"] == null) ? "" : Request.Form["CompanyNameKey"].ToString();
            string _BeginTime = (Request.Form["BeginTime"] == null) ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string _EndTime = (Request.Form["EndTime"] == null) ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            // A missing ExamineResultType field gives -1. Any posted value must parse as an
            // integer, or Convert throws.
            int _ExamineResult = (Request.Form["ExamineResultType"] == null) ? -1 : Convert.ToInt32(Request.Form["ExamineResultType"]);
            //
            Class._Buy _Class = new Class._Buy();
            // The filters are read from Request.Form on every load, so each postback reruns the
            // search with the submitted values.
            DataTable _DataTable = _Class._Buy_MyReturnList(_ReturnBuyBillCodeKey, _CompanyNameKey, _BeginTime, _EndTime, _ExamineResult);

            GridView_List.DataSource = _DataTable;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
