/*
 * Queries client dealings by company name, contact name and date range taken from the posted form.
 * It passes these to _Crm_AffiliateWith and binds the result to the grid, with _GridViewStyle
 * given 20. When no dates are posted, the range runs from one month before today to today.
 */
using System;
using VALVIDEX.PublicClass;
using System.Data;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_AffiliateWith : _Public_Page
    {
        //加载数据

        #region 加载数据
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.Crm_CrmName1;
            Control_PageTitle._SetPageTitle = new string[] { "客户管理", "客户来往交易查询" };
            _BeginRun();
            // Only on first load do the date boxes get the same defaults _BeginRun used, so the
            // displayed range matches the query that was just run.
            if (!IsPostBack)
            {
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }

        }
        //查询并绑定数据
        private void _BeginRun()
        {
            string strCompanyNameKey = Request.Form["CompanyNameKey"] == null ? "" : Request.Form["CompanyNameKey"].ToString();
            string strLinkmanNameKey = Request.Form["LinkmanNameKey"] == null ? "" : Request.Form["LinkmanNameKey"].ToString();
            // Dates travel as yyyy-MM-dd strings; a missing field, as on the first GET, falls back
            // to the defaults.
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            Class._Crm cls_Crm = new Class._Crm();
            DataTable Table = cls_Crm._Crm_AffiliateWith(strCompanyNameKey, strLinkmanNameKey, strBeginTime, strEndTime);
            GridView_List.DataSource = Table;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
        #endregion
    }
}
