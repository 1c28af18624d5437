/*
 * Collects a new client company and its contacts, then saves them. On every load the company-type
 * drop-down is filled from _GetCrmCompanyTypeList. On save, the handler reads the company fields
 * and any number of contact rows from the posted form. It passes everything to _Crm_AddNew in a
 * single call and then redirects to the client list page. Contact rows are found by scanning the
 * posted keys, so the form can send as many rows as the user adds.
 */
using System;
using VALVIDEX.Ascx;
using VALVIDEX.PublicClass;
using System.Data;
using System.Collections;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_AddNew : _Public_Page
    {
        //加载数据

        #region 加载数据
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.Crm_CrmName1;
            Control_PageTitle._SetPageTitle = new string[] { "客户管理", "添加新的客户信息" };
            // _BeginRun runs on postbacks too, so the type list is rebound on every request; the
            // save handler reads CompanyType from Request.Form directly rather than from the
            // control.
            _BeginRun();
        }
        //绑定数据
        private void _BeginRun()
        {
            Class._Public_RequestPage cls_InPub = new Class._Public_RequestPage();
            DataTable Table = cls_InPub._GetCrmCompanyTypeList();
            CompanyType.DataSource = Table;
            CompanyType.DataTextField = "CompanyTypeName";
            // The value field is CompanyTypeID, so the posted CompanyType is that ID, which the
            // save handler converts to int.
            CompanyType.DataValueField = "CompanyTypeID";
            CompanyType.DataBind();
        }
        #endregion

        //执行操作

        #region 执行操作
        //添加客户
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            // Every field read below must be present in the post: a missing key gives null, and
            // ToString on it throws.
            string strCrmCompanyName = Request.Form["CrmCompanyName"].ToString();
            string strCrmEnglishName = Request.Form["CrmEnglishName"].ToString();
            int intCompanyType = Convert.ToInt32(Request.Form["CompanyType"]);
            string strCrmTel = Request.Form["CrmTel"].ToString();
            string strCrmOtherTel = Request.Form["CrmOtherTel"].ToString();
            string strCrmFax = Request.Form["CrmFax"].ToString();
            string strCrmEmail = Request.Form["CrmEmail"].ToString();
            string strCrmWebSite = Request.Form["CrmWebSite"].ToString();
            string strCrmZipCode = Request.Form["CrmZipCode"].ToString();
            string strCrmAddress = Request.Form["CrmAddress"].ToString();

            //联系人信息
            ArrayList arrInfo = new ArrayList();
            // Contact rows arrive as LinkmanName_N, Mobile_N and PositionName_N sharing a suffix
            // N; for example, keys LinkmanName_3 and LinkmanName_7 produce two rows with Tid 3 and
            // 7, in posted key order, and gaps in numbering do no harm.
            for (int j = 0; j < Request.Form.Keys.Count; j++)
            {
                // IndexOf returning 0 means the key starts with the prefix.
                if (Request.Form.Keys[j].IndexOf("LinkmanName_") == 0)
                {
                    // The suffix must be an integer or Convert throws, and the matching Mobile_N
                    // and PositionName_N must also be posted.
                    int Tid = Convert.ToInt32(Request.Form.Keys[j].Replace("LinkmanName_", ""));
                    Class._Crm.Struct_CrmLinkman CrmLinkman_Info = new Class._Crm.Struct_CrmLinkman();
                    CrmLinkman_Info.strLinkmanName = Request.Form["LinkmanName_" + Tid].ToString();
                    CrmLinkman_Info.strMobile = Request.Form["Mobile_" + Tid].ToString();
                    CrmLinkman_Info.strPositionName = Request.Form["PositionName_" + Tid].ToString();
                    arrInfo.Add(CrmLinkman_Info);
                }
            }
            Class._Crm cls_Crm = new Class._Crm();
            cls_Crm._Crm_AddNew(
            strCrmCompanyName, strCrmEnglishName, intCompanyType, strCrmTel, strCrmOtherTel, strCrmFax, strCrmEmail, strCrmWebSite, strCrmZipCode, strCrmAddress, arrInfo);
            Response.Redirect("Crm_SelectMyClient.aspx");
        }
        #endregion
    }
}
