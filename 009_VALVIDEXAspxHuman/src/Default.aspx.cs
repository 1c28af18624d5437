/*
 * Lists branches. Every request, postbacks included, sets the function ID and title. It then binds
 * the table from _Human._FilialeManage_List to GridView_List after applying the base page's grid
 * style.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_FilialeManage.
	/// </summary>
	public class Human_FilialeManage_Default : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.分公司管理设置;	
			Response.Expires = 0;					//增加此行，不缓存本页面
			
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","分公司管理设置"};
			// There is no IsPostBack check, so the grid is re-queried and rebound on every
			// request.
			this._BeginRun();
		}


		private void _BeginRun()
		{
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._FilialeManage_List();
			this.GridView_List.DataSource = dtDATA;
			this._GridViewStyle( GridView_List );
			this.GridView_List.DataBind();
		}

		
	}
}
