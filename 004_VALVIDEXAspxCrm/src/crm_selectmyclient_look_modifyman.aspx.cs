/*
 * Adds, edits or deletes one contact of a client company from a dialog window. A CrmLinkmanID of
 * -1 means add: the fields stay empty and the delete button is hidden. Any other ID loads that
 * contact's name, mobile and position into the inputs. Save passes the contact ID, including -1,
 * together with CrmCompanyID to _SaveACrmInfo_LinkMan. Both handlers end by setting
 * window.returnValue to 'true' and closing the window, so the opener can see that a change was
 * made.
 */
using System;
using VALVIDEX.Ascx;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Crm
{
    public partial class Crm_SelectMyClient_Look_ModifyMan : _Public_Page
    {
        //加载数据

        #region 加载数据

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.Crm_CrmName1; //声明该页功能编号 
            // Both IDs are required, even though delete uses only the contact ID.
            if (Request.QueryString["CrmLinkmanID"] == null || Request.QueryString["CrmCompanyID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求");
            }
            _BeginRun();
        }
        //查询并绑定数据
        private void _BeginRun()
        {
            int intLinkManID = Convert.ToInt32(Request.QueryString["CrmLinkmanID"]);
            // -1 marks the add case; any other value is loaded as an existing contact.
            if (intLinkManID != -1)
            {
                string strLinkmanName, strMobile, strPositionName;
                Class._Crm cls_Crm = new Class._Crm();
                cls_Crm._GetACrmInfo_LinkMan(intLinkManID, out strLinkmanName, out strMobile, out strPositionName);
                LinkManName.Value = strLinkmanName;
                Mobile.Value = strMobile;
                PositionName.Value = strPositionName;
                Control_PageTitle._SetPageTitle = new string[] { "客户管理", "修改联系人信息" };
            }
            else
            {
                Control_PageTitle._SetPageTitle = new string[] { "客户管理", "添加联系人信息" };
                // A new contact has nothing to delete, so the delete button is hidden.
                DelInfo.Visible = false; //删除按钮不可见
            }
        }
        #endregion

        //执行操作

        #region 执行操作
        //保存联系人
        protected void ModifyInfo_ServerClick(object sender, EventArgs e)
        {
            int intLinkManID = Convert.ToInt32(Request.QueryString["CrmLinkmanID"]);
            int intCrmCompanyID = Convert.ToInt32(Request.QueryString["CrmCompanyID"]);
            // These form names match the inputs filled in _BeginRun.
            string strLinkmanName = Request.Form["LinkManName"].ToString();
            string strMobile = Request.Form["Mobile"].ToString();
            string strPositionName = Request.Form["PositionName"].ToString();

            Class._Crm cls_Crm = new Class._Crm();
            // On the add path the ID -1 is passed unchanged.
            cls_Crm._SaveACrmInfo_LinkMan(intLinkManID, intCrmCompanyID, strLinkmanName, strMobile, strPositionName);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");

        }
        //删除联系人
        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            int intLinkManID = Convert.ToInt32(Request.QueryString["CrmLinkmanID"]);
            Class._Crm cls_Crm = new Class._Crm();
            cls_Crm._DelACrmInfo_LinkMan(intLinkManID);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");

        }
        #endregion
    }
}
