/*
 * Checks whether a login alias is already taken. _TestAlias sets a flag through ref, and a warning
 * text is written only when that flag is set, so an empty body means the alias is free.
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
    public class PublicPage_TestAlias : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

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
            Response.Expires = 0;

            if(Request.QueryString["Alias"]!=null)
            {
				_BeginRun();
			}		

			Response.End();
        }

        private void _BeginRun()
        {
			// Unlike the autocomplete and CRM lookups, the value is not trimmed, so leading or
			// trailing spaces reach the check as sent.
			string _Alias = Request.QueryString["Alias"].ToString();
			// Starts false, so the answer is "free" unless _TestAlias sets it.
			bool _Exist = false;

			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();
			_Public_RequestPageObject._TestAlias(_Alias,ref _Exist);
			if(_Exist)
            {
				Response.Write("该登陆别名已经使用过，请更换其他登陆别名！");
			}
        }

    }
}
