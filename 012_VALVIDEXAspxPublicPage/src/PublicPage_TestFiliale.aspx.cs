/*
 * Checks either a company name or a company alias for duplicates, as chosen by TestType.
 * FilialeName, FilialeID and TestType must all be present. _TestFilialeName reports through a ref
 * flag, and a warning is written only when that flag is set.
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
    public class PublicPage_TestFiliale : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;

            if(Request.QueryString["FilialeName"]!=null && 
                Request.QueryString["FilialeID"]!=null && 
            Request.QueryString["TestType"]!=null)
            {
				_BeginRun();
			}		

			Response.End();
        }

        private void _BeginRun()
        {
			string _FilialeName = Request.QueryString["FilialeName"].ToString();
			Int32 _FilialeID = Convert.ToInt32(Request.QueryString["FilialeID"]);
			// TestType is passed to the check and also picks the message. Convert.ToInt32 throws
			// if it is not numeric.
			Int32 _TestType = Convert.ToInt32(Request.QueryString["TestType"]);
			bool _Exist = false;

			Class._Public_RequestPage _Public_RequestPageObject = new Class._Public_RequestPage();
			_Public_RequestPageObject._TestFilialeName(_FilialeID,_FilialeName,_TestType,ref _Exist);
			if(_Exist)
            {
				// Only the value 1 gives the company-name message; any other number, such as 0 or
				// 2, gives the alias message.
				if(_TestType==1)
				{
					Response.Write("该公司名称已经使用过，请更换其他公司名称！");
				}
				else
				{
					Response.Write("该公司别名已经使用过，请更换其他公司别名！");
				}
			}
        }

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

    }
}
