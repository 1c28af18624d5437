/*
 * Edit dialog for one regulation that also creates new ones. A BylawID of -1 means a new entry,
 * while any other id loads the existing title and text into the form. Saving and deleting both go
 * through _Bylaw._Bylaw_Save, whose last argument is false for save and true for delete. Both then
 * return 'true' to the opener and close the window. The page is tagged with
 * FunctionIndex.ManagerForum_AddEvent.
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
    public class Bylaw_LookAndAddNew : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText BylawTitle;
        protected HtmlTextArea BylawInfo;
        protected HtmlButton SaveInfo;
        protected HtmlButton DelInfo;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            this._FunctionID = FunctionIndex.ManagerForum_AddEvent;

            if (Request.QueryString["BylawID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "规章制度", "操作规章制度" };

            // This runs on postbacks too. The click handlers read Request.Form directly, so
            // resetting the fields here does not replace what the user posted.
            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Int32 BylawID = Convert.ToInt32(Request.QueryString["BylawID"]);
            string Title, Info, EmployeeName;

            // For an existing regulation, the stored values fill the form and the save button
            // caption switches to the modify wording. For -1, the delete button is hidden because
            // there is nothing to delete.
            if (BylawID != -1)
            {
                DateTime Time;

                Class._Bylaw _BY = new VALVIDEX.Class._Bylaw();
                _BY._Bylaw_Look(BylawID, out Title, out Info, out EmployeeName, out Time);

                this.BylawTitle.Value = Title;
                this.BylawInfo.Value = Info;
                this.SaveInfo.InnerHtml = "修改该制度";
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
            // The same BylawID, including -1, goes to _Bylaw_Save along with the trimmed title and
            // the untrimmed body.
            Int32 BylawID = Convert.ToInt32(Request.QueryString["BylawID"]);
            string Title = Request.Form["BylawTitle"].Trim();
            string Info = Request.Form["BylawInfo"].ToString();

            Class._Bylaw _BY = new VALVIDEX.Class._Bylaw();
            _BY._Bylaw_Save(BylawID, Title, Info, false);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        /// <summary>
        /// 删除执行
        /// </summary>
        protected void DelInfo_ServerClick(object sender, EventArgs e)
        {
            Int32 BylawID = Convert.ToInt32(Request.QueryString["BylawID"]);
            Class._Bylaw _BY = new VALVIDEX.Class._Bylaw();
            // Delete sends the id with an empty title and text and true as the last argument.
            _BY._Bylaw_Save(BylawID, "", "", true);
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
