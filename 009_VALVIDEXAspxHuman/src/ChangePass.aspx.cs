/*
 * Sets a new logon password for one employee. Page_Load requires EmployeeID and EmployeeName in
 * the query string. The save click converts EmployeeID to an int and passes it, with the posted
 * Password field, to _Human._LogonRestrict_ChangePass.
 */
using System;
using System.Data.SqlClient;
using VALVIDEX.PublicClass;


namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_LogonRestrict_ChangePass.
	/// </summary>
	public class Human_LogonRestrict_ChangePass : VALVIDEX.PublicClass._Public_Page , System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlButton SavePass;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Response.Expires = 0;					//增加此行，不缓存本页面
			_FunctionID = FunctionIndex.修改登陆密码;	
			
			if( Request.QueryString["EmployeeID"] == null || Request.QueryString["EmployeeName"] == null )
			{
				Public_Function.ResponseWriteEnd( "错误的请求！" );
			}
            			
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","修改登陆密码"};
		}

		protected void SavePass_ServerClick(object sender, System.EventArgs e)
		{
			// The ID is read from the query string again on postback, so the form has to post back
			// to the same URL. A non-numeric ID makes Convert.ToInt32 throw.
			int nEmployeeID = Convert.ToInt32( Request.QueryString["EmployeeID"] );
			// The password is read from Request.Form by name; no server control field is declared
			// for it.
			string strNewPass = Request.Form["Password"].ToString();

			VALVIDEX.Class._Human bllHR = new VALVIDEX.Class._Human();
			bllHR._LogonRestrict_ChangePass( nEmployeeID, strNewPass );

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );

		}

	}
}
