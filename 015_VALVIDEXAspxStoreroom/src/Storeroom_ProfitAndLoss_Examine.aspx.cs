/*
 * Lists stock profit-and-loss requests for approval, filtered by date range, operator name and
 * result type taken from the posted form. _BeginRun runs on every request, before the first-load
 * block. On a first GET none of the fields are posted, so it uses the defaults: one month ago to
 * today, and type 3.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;

namespace VALVIDEX.Aspx.Storeroom
{
    public partial class Storeroom_ProfitAndLoss_Examine : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            this._FunctionID = PublicClass._Public_Page.FunctionIndex.Storeroom_ProfitAndLoss_Examine;
            Control_PageTitle._SetPageTitle = new string[] { "库存管理", "审批库存损益申请" };

            this._BeginRun();

            if (!IsPostBack)
            {
                // These dates match the defaults _BeginRun used, so the fields show the range
                // behind the first list.
                BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        private void _BeginRun()
        {
            // Each filter falls back to its default when its field is absent from the form, as on
            // the first request.
            string strBeginTime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string strEndTime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
            string strOpEmployeeName = Request.Form["OpEmployeeName"] == null ? "" : Request.Form["OpEmployeeName"].ToString();

            // A posted value must parse as an integer, or Convert.ToInt32 throws.
            int nExamineResultType = Request.Form["ExamineResultType"] == null ? 3 : Convert.ToInt32(Request.Form["ExamineResultType"]);

            VALVIDEX.Class._Storeroom objExport = new VALVIDEX.Class._Storeroom();
            DataTable dtList = objExport._ProfitAndLoss_ExamineList(strBeginTime, strEndTime, strOpEmployeeName, nExamineResultType);

            GridView_List.DataSource = dtList;
            base._GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
