/*
 * Shows one client company by CrmCompanyID and saves edits to it. _GetACrmInfo returns the company
 * fields through out parameters, along with a DataTable that is bound to the grid. The company
 * name and the last operator are written as encoded HTML text. The other fields go into inputs,
 * which the save handler reads back and passes to _SaveACrmInfo. Because the company name is never
 * posted, it cannot be changed here. Saving closes the window with a returnValue of 'true'.
 */
using System;
using System.Data;
using VALVIDEX.Ascx;
using VALVIDEX.PublicClass;
namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_SelectMyClient_Look : _Public_Page
    {
        //*********************************************  加载数据

        #region 加载数据 =============================================================================================
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0; //页面过期性             
            _FunctionID = FunctionIndex.Crm_CrmName1; //声明该页功能编号 
            if (Request.QueryString["CrmCompanyID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }
            // The title is set on every load, before the data is queried.
            Control_PageTitle._SetPageTitle = new string[] { "客户管理", "查询我的客户", "查看客户详细信息" };
            _BeginRun();
        }
        //查询并打印数据
        private void _BeginRun()
        {
            int intCrmCompanyID = Convert.ToInt32(Request.QueryString["CrmCompanyID"]);
            string strCompanyName, strEnglishName, strTel, strOtherTel, strFax, strAddress, strZipCode, strEmail, strWebSite;
            string strOpEmployeeName;
            DateTime dateOpTime;
            Class._Crm cls_Crm = new Class._Crm();
            DataTable Table = cls_Crm._GetACrmInfo(intCrmCompanyID, out strCompanyName, out strEnglishName, out strTel, out strOtherTel, out strFax, out strAddress, out strZipCode, out strEmail, out strWebSite, out strOpEmployeeName, out dateOpTime);
            // InnerHtml inserts raw markup, so the name is HTML-encoded first.
            CrmCompanyName.InnerHtml = Server.HtmlEncode(strCompanyName);
            CrmEnglishName.Value = strEnglishName;
            CrmTel.Value = strTel;
            CrmOtherTel.Value = strOtherTel;
            CrmFax.Value = strFax;
            CrmAddress.Value = strAddress;
            CrmZipCode.Value = strZipCode;
            CrmEmail.Value = strEmail;
            CrmWebSite.Value = strWebSite;
            // The time is shown as year 年 month 月 day 日, followed by 24-hour
            // hours:minutes:seconds.
            OpEmployeeName.InnerHtml = Server.HtmlEncode(strOpEmployeeName) + "&nbsp;&nbsp;&nbsp;" + dateOpTime.ToString("yyyy年MM月dd日 HH:mm:ss");
            // _GridViewStyle is called here without the numeric argument that the list pages pass.
            GridView_List.DataSource = Table; _GridViewStyle(GridView_List); GridView_List.DataBind();
        }
        #endregion

        //*********************************************  执行操作       

        #region 执行操作 =============================================================================================
        //修改客户保存
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            int intCrmCompanyID = Convert.ToInt32(Request.QueryString["CrmCompanyID"]);
            // Only these eight fields are posted back; the company name is left as stored.
            string strEnglishName = Request.Form["CrmEnglishName"].ToString();
            string strTel = Request.Form["CrmTel"].ToString();
            string strOtherTel = Request.Form["CrmOtherTel"].ToString();
            string strFax = Request.Form["CrmFax"].ToString();
            string strAddress = Request.Form["CrmAddress"].ToString();
            string strZipCode = Request.Form["CrmZipCode"].ToString();
            string strEmail = Request.Form["CrmEmail"].ToString();
            string strWebSite = Request.Form["CrmWebSite"].ToString();
            Class._Crm cls_Crm = new Class._Crm();
            cls_Crm._SaveACrmInfo(intCrmCompanyID,strEnglishName, strTel, strOtherTel, strFax, strAddress, strZipCode, strEmail, strWebSite);
            // Setting returnValue to 'true' before closing lets the opener see that the save
            // happened.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
        #endregion
    }
}
