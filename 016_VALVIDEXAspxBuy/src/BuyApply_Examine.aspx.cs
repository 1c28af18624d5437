/*
 * Lists purchase requests awaiting approval in a grid. The filters are a bill-code key, an
 * applicant-name key, a date range and an examine-result type, all read from the posted form. On
 * first load the date inputs are filled with a window from one month ago to today. Every request,
 * postbacks included, rebuilds the query from Request.Form, shortens long remarks and rebinds the
 * grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Buy
{
    public partial class BuyApply_Examine : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.采购管理_审批采购申请;

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "审批采购申请" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            if (!IsPostBack)
            {
                // The inputs are filled only on first load, so on a postback the dates the user
                // typed are kept and posted back.
                BeginTime.Value = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                EndTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }



            string BuyQueryBillCodeKey = (Request.Form["BuyQueryBillCodeKey"] == null) ? "" : Request.Form["BuyQueryBillCodeKey"].ToString();
            string ApplyEmployeeNameKey = (Request.Form["ApplyEmployeeNameKey"] == null) ? "" : Request.Form["ApplyEmployeeNameKey"].ToString();

            // With no posted BeginTime or EndTime (the first GET), the same one-month defaults as
            // the inputs are used, so the first grid matches the range shown.
            string sBeginTime = (Request.Form["BeginTime"] == null) ? System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string sEndTime = (Request.Form["EndTime"] == null) ? System.DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();

            // When no result type was posted, -1 is used; the value is passed unchanged to
            // _BuyApply_ListExamine.
            int iExamineResultType = (Request.Form["ExamineResultType"] == null) ? -1 : Convert.ToInt32(Request.Form["ExamineResultType"]);


            _Buy myClass = new _Buy();
            DataTable myDataTable = myClass._BuyApply_ListExamine(BuyQueryBillCodeKey, ApplyEmployeeNameKey,
              sBeginTime, sEndTime, iExamineResultType);

            for (int i = 0; i < myDataTable.Rows.Count; ++i)
            {
                // A remark longer than 16 characters becomes its first 16 characters plus " ...".
                // For example, a 20-character remark shows 16 characters and the suffix. Only this
                // in-memory table is changed.
                if (myDataTable.Rows[i]["Remark"].ToString().Length > 16)
                {
                    myDataTable.Rows[i]["Remark"] = myDataTable.Rows[i]["Remark"].ToString().Substring(0, 16) + " ...";
                }

            }


            GridView_List.DataSource = myDataTable;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
    }
}
