/*
 * Form page for posting a new forum topic under the board given by the BBSSortID query string.
 * Page_Load requires that parameter and sets the two-part page title. The SaveInfo click reads the
 * board id plus the posted Title and Info fields and hands them to _BBS._AddNewTitle. It then
 * returns script that sets window.returnValue to 'true' and closes the window, so the opener
 * learns a topic was added.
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

namespace VALVIDEX.Aspx.BBS
{
    public class BBS_AddNewTitle : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected HtmlInputText Title;
        protected HtmlTextArea Info;
        protected HtmlButton SaveInfo;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.EmployeeForum;
            this.Response.Expires = 0;

            // A request without BBSSortID is answered with an error message through
            // Public_Function.ResponseWriteEnd.
            if (Request.QueryString["BBSSortID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求!");
            }

            Control_PageTitle._SetPageTitle = new string[] { "员工交流论坛", "添加一个新的论坛主题" };
        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            int BBSSortID = Convert.ToInt32(Request.QueryString["BBSSortID"]);
            string Title = Request.Form["Title"].ToString();
            string Info = Request.Form["Info"].ToString();

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._AddNewTitle(BBSSortID, Title, Info);

            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
