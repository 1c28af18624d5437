/*
 * Dialog to create, edit or delete one announcement, chosen by the CallBoardID query string, where
 * -1 means a new one. For an existing id, _BeginRun loads the title, text and HaveShow flag
 * through _CallBoardManage._CallBoardManage_Get; for -1 it hides the delete button. Saving and
 * deleting call _CallBoardManage_Save, whose last argument is false for save and true for delete.
 * Both then return 'true' to the opener and close the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.InfoFunction 
{
    public class CallBoardManage_AddAndModify : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText CallBoardTitle;
        protected HtmlTextArea CallBoardInfo;
        protected HtmlInputCheckBox HaveShow;
        protected HtmlButton SaveInfo;
        protected HtmlButton DelInfo;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            this._FunctionID = FunctionIndex.AnnouncementManage;

            if (Request.QueryString["CallBoardID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "公告管理" };

            // This runs on postbacks too. The click handlers read Request.Form directly, so the
            // values set here do not replace what the user posted.
            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Int32 CallBoardID = Convert.ToInt32(Request.QueryString["CallBoardID"]);
            string Title, Info, EmployeeName;
            DateTime Time;
            Boolean HaveShow;

            // For an existing announcement, the stored values fill the form and the save button
            // caption switches to the modify wording.
            if (CallBoardID != -1)
            {
                Class._CallBoardManage la = new VALVIDEX.Class._CallBoardManage();
                la._CallBoardManage_Get(CallBoardID, out Title, out Info, out EmployeeName, out Time, out HaveShow);

                this.CallBoardTitle.Value = Title;
                this.CallBoardInfo.Value = Info;
                this.HaveShow.Checked = HaveShow;

                this.SaveInfo.InnerHtml = "修改该公告";
            }
            else
            {
                this.DelInfo.Visible = false;
            }
        }

        /// <summary>
        /// 保存！
        /// </summary>
        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            Int32 CallBoardID = Convert.ToInt32(Request.QueryString["CallBoardID"]);
            string Title = Request.Form["CallBoardTitle"].Trim();
            string Info = Request.Form["CallBoardInfo"].ToString();
            // An unchecked checkbox is not posted at all, so the mere presence of the HaveShow key
            // means checked; its value is not read.
            Boolean HaveShow = (Request.Form["HaveShow"]==null)?false:true ;

            Class._CallBoardManage cbm = new VALVIDEX.Class._CallBoardManage();
            cbm._CallBoardManage_Save(CallBoardID, Title, Info, HaveShow, false);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        /// <summary>
        /// 删除执行
        /// </summary>
        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            Int32 CallBoardID = Convert.ToInt32(Request.QueryString["CallBoardID"]);
            Class._CallBoardManage cbm = new VALVIDEX.Class._CallBoardManage();
            // Delete sends the id with an empty title and text, false for HaveShow and true as the
            // last argument.
            cbm._CallBoardManage_Save(CallBoardID, "", "", false, true);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
