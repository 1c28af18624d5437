/*
 * Lists the client companies returned by _DistributeClient_MyList, filtered by posted company
 * name, English name and company type. The number of client companies is shown in the page title.
 * The query runs on every load, so a search postback simply re-queries with the new keywords.
 */
using System;
using VALVIDEX.Ascx;
using VALVIDEX.PublicClass;
using System.Data;
using System.Web.UI.WebControls;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_SelectMyClient : _Public_Page
    {
        //加载数据

        #region 加载数据

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Crm_CrmName1; //声明该页功能编号 
            Response.Expires = 0; //页面过期性             
            _BeginRun();
        }
        //查询并绑定数据
        private void _BeginRun()
        {
            //员工ID
            int intEmployeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);
            //关键字
            string strCompanyName = Request.Form["CompanyName"] == null ? "" : Request.Form["CompanyName"].ToString();
            string strEnglishName = Request.Form["EnglishName"] == null ? "" : Request.Form["EnglishName"].ToString();
            // Type 0 is passed when no CompanyType is posted, as on the first GET.
            int intCompanyType = Request.Form["CompanyType"] == null ? 0 : Convert.ToInt32(Request.Form["CompanyType"]);

            Class._Crm cls_Crm = new Class._Crm();
            int intClientCompanyNumber;
            // The call fills intClientCompanyNumber, which the title displays in red.
            DataTable Table = cls_Crm._DistributeClient_MyList(out intClientCompanyNumber, strCompanyName, strEnglishName, intCompanyType);
            Control_PageTitle._SetPageTitle = new string[] { "客户管理", "查询我的客户", "[拥有客户：<font style=\"color:red\">" + intClientCompanyNumber + "</font> 个]" };
            GridView_List.DataSource = Table;
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
        #endregion

    }
}
