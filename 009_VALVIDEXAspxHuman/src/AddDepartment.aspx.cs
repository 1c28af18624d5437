/*
 * Adds a department. Page_Load sets the function ID and the title trail. The save click reads four
 * posted fields, passes them to _Human._Department_AddNew, and closes the window with returnValue
 * set to 'true'.
 */
using System;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Department_AddDepartment.
	/// </summary>
	public class Human_Department_AddDepartment : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText DepartmentName;
		protected System.Web.UI.HtmlControls.HtmlInputText CoExtension;
		protected System.Web.UI.HtmlControls.HtmlInputText Tel;
		protected System.Web.UI.HtmlControls.HtmlTextArea DepartmentMemo;
		protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            _FunctionID = FunctionIndex.人力资源管理;
			Response.Expires = 0;					//增加此行，不缓存本页面
					
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","人员组织管理","部门管理","添加一个新部门"};
		}

		protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
		{
			// Receives the new department's ID through the out parameter; nothing on this page
			// reads it after the call.
			int nNewDepartmentID;
			string strDepartmentName = Request.Form["DepartmentName"].ToString();
			string strCoExtension = Request.Form["CoExtension"].ToString();
			string strTel = Request.Form["Tel"].ToString();
			string strDepartmentMemo = Request.Form["DepartmentMemo"].ToString();

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			_Human._Department_AddNew( out nNewDepartmentID, strDepartmentName, strCoExtension, strTel, strDepartmentMemo );

			// Leaves 'true' as the window's return value for whatever opened it, then closes the
			// window.
			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );
		}



	}
}
