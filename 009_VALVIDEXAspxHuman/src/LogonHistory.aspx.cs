/*
 * Shows one employee's logon history and requires the EmployeeID query value. _BeginRun loads rows
 * from _Human._LogonRestrict_GetAEmployeeLogonHistory and adds a Week column holding the weekday
 * of each LogonTime. It then binds the rows to the grid.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_LogonRestrict_LogonHistory.
	/// </summary>
	public class Human_LogonRestrict_LogonHistory : VALVIDEX.PublicClass._Public_Page , System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Response.Expires = 0;					//增加此行，不缓存本页面
			_FunctionID = FunctionIndex.修改登陆密码;	
			
			if( Request.QueryString["EmployeeID"] == null )
			{			
				Public_Function.ResponseWriteEnd( "错误的请求!" );
			}

			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","员工登陆限制","查看员工登陆历史记录"};
			this._BeginRun();
		}

		private void _BeginRun()
		{	
			// Re-read on every request, since Page_Load calls _BeginRun without an IsPostBack
			// check.
			int nEmployeeID = Convert.ToInt32( Request.QueryString["EmployeeID"] );

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._LogonRestrict_GetAEmployeeLogonHistory( nEmployeeID );

			// The names start with Sunday because DayOfWeek numbers Sunday as 0 through Saturday
			// as 6. A Wednesday LogonTime gives 3 and picks the fourth name.
			string[] strWeek = {"星期日","星期一","星期二","星期三","星期四","星期五","星期六"};
			dtDATA.Columns.Add("Week");
			for( int i = 0 ; i < dtDATA.Rows.Count ; i ++ )
			{
				dtDATA.Rows[i]["Week"] = strWeek[ Convert.ToInt16( Convert.ToDateTime( dtDATA.Rows[i]["LogonTime"] ).DayOfWeek ) ];
			}
			GridView_List.DataSource = dtDATA;
			this._GridViewStyle( GridView_List , 20 );
			GridView_List.DataBind();
		}
	}
}
