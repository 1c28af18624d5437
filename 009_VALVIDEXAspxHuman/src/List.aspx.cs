/*
 * Lists roles from _Human._Role_List into GridView_List on every request, under function ID
 * FunctionIndex.角色管理.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Role_List.
	/// </summary>
    public class Human_Role_List : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlGenericControl AddEvent;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		
			_FunctionID = FunctionIndex.角色管理;	

			// Users without FunctionIndex.角色管理编辑 lose the add link and the grid column at index 7.
			// The index is positional, so reordering the grid's columns in markup changes which
			// column this hides.
			if( !this._Function( FunctionIndex.角色管理编辑 ) )
			{
				this.AddEvent.Visible = false;
				this.GridView_List.Columns[7].Visible = false;	//删除操作
			}
			
			Response.Expires = 0;					//增加此行，不缓存本页面

			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","角色管理"};
			
			this._BeginRun();
		}

		private void _BeginRun()
		{
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._Role_List();

			GridView_List.DataSource = dtDATA;
			this._GridViewStyle( GridView_List );
			GridView_List.DataBind();
		}

		
	}
}
