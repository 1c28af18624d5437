/*
 * Lets a user pick employees to add as part-time staff of the department given by DepartmentId in
 * the query string. The grid lists employees from _Human._Employee_GetAllEmployee, filtered by the
 * Key box when Select is clicked. Each row gets a link calling the client function
 * PartTimeEmployee with the employee's ID and name. The picked IDs arrive in the SelectEmployeeIDS
 * text area. SaveInfo passes them unchanged, with the department ID, to _Human._Employee_PartTime
 * and then closes the window.
 */
using System;
using System.Data;
using VALVIDEX.PublicClass;


namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Department_EmployeePartTime.
	/// </summary>
	public class Human_Department_EmployeePartTime : VALVIDEX.PublicClass._Public_Page ,System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlInputText Key;
		protected System.Web.UI.HtmlControls.HtmlButton Select;
		protected System.Web.UI.HtmlControls.HtmlTextArea SelectEmployeeIDS;
		protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.人力资源管理;	
			Response.Expires = 0;					//增加此行，不缓存本页面

			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","人员组织管理","员工兼岗"};
			
			if( Request.QueryString["DepartmentId"] == null )
			{
				Public_Function.ResponseWriteEnd( "错误的请求！" );
			}

			// The first load passes an empty key; later listings come only from
			// Select_ServerClick.
			if( !IsPostBack )this._BeginRun( "" );
		}

		private void _BeginRun( string strKey )
		{
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._Employee_GetAllEmployee( strKey );

			System.Text.RegularExpressions.Regex r;	// 定义正则表达式用来清除不安全的代码

            // The lazy pattern removes each <...> run, across line breaks too, so "A<b>B</b>"
            // becomes "AB".
            r = new System.Text.RegularExpressions.Regex("(<)(.*?)(>)", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase); // 取得HTML标记

			dtDATA.Columns.Add( "SelectEvent" );
			for( int i = 0 ; i < dtDATA.Rows.Count ; i ++ )
			{
				int nEmployeeID = Convert.ToInt32( dtDATA.Rows[i]["EmployeeID"] );
				string strEmployeeName = dtDATA.Rows[i]["EmployeeName"].ToString();

				// The name is JavaScript-encoded for the quoted string argument. It is then
				// HTML-encoded because the whole call sits inside an href attribute, which the
				// browser decodes before running the script.
				dtDATA.Rows[i]["SelectEvent"] = "<a href=\"javascript:PartTimeEmployee( '" + nEmployeeID + "', '" + Server.HtmlEncode( System.Web.HttpUtility.JavaScriptStringEncode( r.Replace( strEmployeeName , "" ) ) ) + "' );\">选择</a>";
					
			}

			GridView_List.DataSource = dtDATA;
			this._GridViewStyle( GridView_List );
			GridView_List.DataBind();
		}

		protected void Select_ServerClick(object sender, System.EventArgs e)
		{
			string strKey = Request.Form["Key"].ToString().Trim();
			this._BeginRun( strKey );
		}

		protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
		{
			int nDepartmentID = Convert.ToInt32( Request.QueryString["DepartmentId"] );
			// Passed as posted, without parsing; its format is whatever the client script writes
			// into the text area.
			string strSelectEmployeeIDS = Request.Form["SelectEmployeeIDS"];

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			_Human._Employee_PartTime( nDepartmentID , strSelectEmployeeIDS );

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );
		}




	}
}
