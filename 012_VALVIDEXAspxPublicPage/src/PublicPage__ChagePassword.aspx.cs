/*
 * Hosts a password-change form. Page_Load registers the page's function ID, disables caching and
 * sets the title. Change_ServerClick reads the posted OldPass and NewPass fields and hands them to
 * _ChangePassword. A false result shows an alert and leaves the page open; a true result registers
 * a startup script that shows a success alert and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.PublicPage
{
    public class PublicPage__ChagePassword : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        /// <summary>
        /// These fields are bound by ASP.NET to the markup controls with the same IDs.
        /// </summary>
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputPassword OldPass;
        protected System.Web.UI.HtmlControls.HtmlInputPassword NewPass;
        protected System.Web.UI.HtmlControls.HtmlInputPassword NewPass2;
        protected System.Web.UI.HtmlControls.HtmlButton Change;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputText OldPass2NewPass;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.PublicPage;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[]{"修改我的登陆密码"};
        }
        protected void Change_ServerClick(object sender, EventArgs e)
        {
            // The values are read from Request.Form by field name rather than through the control
            // fields. The indexer returns null for a field that was not posted, and ToString would
            // then throw.
            string _OldPass = Request.Form["OldPass"].ToString(); 
            string _NewPass = Request.Form["NewPass"].ToString(); 

            Class._PublicDesktop _PublicDesktopObject = new Class._PublicDesktop();
            // A false return is reported to the user as a wrong old password, and the method
            // returns before the success script is registered.
            if (!_PublicDesktopObject._ChangePassword(_OldPass,_NewPass))
            {
                ResponseWriteJavascript("alert('原密码不正确，密码没有修改！');");
                return;
            }
            
            // Registered as a startup script, it runs when the returned page loads, so the window
            // closes only after a successful change.
            ClientScript.RegisterStartupScript(this.GetType(), "", "<script language=\"javascript\">alert('修改成功！');window.close();</script>");
        }
    }
}
