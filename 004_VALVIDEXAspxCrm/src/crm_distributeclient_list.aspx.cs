/*
 * Lists client companies so they can be assigned to the employee named by the EmployeeID query
 * string, and saves the chosen set. _DistributeClient_List takes the posted keyword filters and
 * returns a message, a count and a DataSet. Its first table feeds the grid, and its second lists
 * the companies already selected. On first load that second table is written into the hidden field
 * SelectedCompanyValue. The save handler posts that field to _DistributeClient_Save and reloads
 * the page for the same employee.
 */
using System;
using VALVIDEX.PublicClass;
using System.Data;
using VALVIDEX.Ascx;
using System.Web.UI.WebControls;
using System.Text;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_DistributeClient_List : _Public_Page
    {
        //*********************************************  加载数据

        #region 加载数据=================================================================================================
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Crm_DistributeClient;
            Response.Expires = 0; //页面过期性             
            // Both _BeginRun and the save handler convert EmployeeID from the query string.
            if (Request.QueryString["EmployeeID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }
            _BeginRun();
        }
        private void _BeginRun()
        {
            //提示公司所有权
            string strMessage;
            int intSelectTotle;
            int intEmployeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);
            //关键字
            string strCompanyName = Request.Form["CompanyName"] == null ? "" : Request.Form["CompanyName"].ToString();
            string strEnglishName = Request.Form["EnglishName"] == null ? "" : Request.Form["EnglishName"].ToString();
            // Type 0 is sent when no CompanyType is posted.
            int intCompanyType = Request.Form["CompanyType"] == null ? 0 : Convert.ToInt32(Request.Form["CompanyType"]);
            // A checkbox is posted only when ticked, so null means unticked; on first load the
            // flag is forced to true.
            bool LookMyCompany = Request.Form["LookMyCompany"] == null ? false : true;
            if (!IsPostBack) { LookMyCompany = true; }
            Class._Crm cls_Crm = new Class._Crm();
            DataSet DS = cls_Crm._DistributeClient_List(intEmployeeID, out strMessage, out intSelectTotle, strCompanyName, strEnglishName, intCompanyType, LookMyCompany);

            // The third title part combines the returned message with the count of companies the
            // employee owns.
            Control_PageTitle._SetPageTitle = new string[] { "客户管理", "分配客户资源", strMessage + " [拥有客户：<font style=\"color:red\">" + intSelectTotle + "</font> 个]" };
            GridView_List.DataSource = DS.Tables[0];
            _GridViewStyle(GridView_List, 15);
            GridView_List.DataBind();
            //绑定 选择的客户
            if (!IsPostBack)
            {
                StringBuilder strHtml = new StringBuilder();
                for (int i = 0; i < DS.Tables[1].Rows.Count; i++)
                {
                    int CrmCompanyID = Convert.ToInt32(DS.Tables[1].Rows[i]["CrmCompanyID"]);
                    // Rows with CrmCompanyID 5 and 12 give "CompanyID_5;CompanyID_12;", with a
                    // trailing semicolon.
                    strHtml.Append("CompanyID_" + CrmCompanyID + ";");
                }
                SelectedCompanyValue.Value = strHtml.ToString();
            }
        }
        #endregion

        //*********************************************  执行操作

        #region 执行操作=================================================================================================
        //保存操作 
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            string strSelectedCompanyValue = Request.Form["SelectedCompanyValue"].ToString();
            int intEmployeeID = Convert.ToInt32(Request.QueryString["EmployeeID"]);
            Class._Crm cls_Crm = new Class._Crm();
            cls_Crm._DistributeClient_Save(intEmployeeID, strSelectedCompanyValue);
            // Redirecting to a fresh GET rebuilds the selection from the saved data.
            Response.Redirect("Crm_DistributeClient_List.aspx?EmployeeID=" + intEmployeeID);
        }
        #endregion
    }
}
