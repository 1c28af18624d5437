/*
 * Shows and edits one role given by RoleID in the query string. _BeginRun runs on every request
 * and loads name, memo, type and a flag from _Human._Role_GetInfo. When the flag is set and the
 * user lacks FunctionIndex.管理全部模块, it hides the ModifyEvent block and makes the form read-only.
 * The submit and delete clicks then read ModifyEvent.Visible to decide whether that extra
 * permission check applies before calling _Role_ModifyInfo or _Role_Del.
 */
using System;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Role_InfoModify.
	/// </summary>
	public class Human_Role_InfoModify : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText RoleName;
		protected System.Web.UI.HtmlControls.HtmlTableCell RoleType;
		protected System.Web.UI.HtmlControls.HtmlTextArea RoleMemo;
		protected System.Web.UI.HtmlControls.HtmlButton SubmitEvent;
		protected System.Web.UI.HtmlControls.HtmlButton DelRole;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ModifyEvent;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.角色管理编辑;	
			Response.Expires = 0;					//增加此行，不缓存本页面

			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","角色管理","修改角色信息"};
			if( Request.QueryString["RoleID"] == null )
			{
				Public_Function.ResponseWriteEnd( "错误的请求" );
			}

			// This runs before the click handlers on every postback, and that is what resets
			// ModifyEvent.Visible for the current user. The handlers' checks depend on this call
			// staying outside any IsPostBack test.
			this._BeginRun();
		}

		private void _BeginRun()
		{
			int nRoleID = Convert.ToInt32( Request.QueryString["RoleID"] );

			string strRoleName,strRoleMemo, strRoleType;
			bool bCAN_MODIFY;

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			_Human._Role_GetInfo( nRoleID , out strRoleName , out strRoleMemo , out strRoleType , out bCAN_MODIFY ) ;

			this.RoleName.Value = strRoleName;
			this.RoleMemo.Value = strRoleMemo;
			this.RoleType.InnerHtml = "<nobr>" + strRoleType + "</nobr>";

			if( bCAN_MODIFY && !base._Function( FunctionIndex.管理全部模块 ) )
			{
				this.ModifyEvent.Visible = false;
				this.AllReadonly();
			}
		}


		protected void SubmitEvent_ServerClick(object sender, System.EventArgs e)
		{		
			if( !this.ModifyEvent.Visible ) this._FunctionEnd( FunctionIndex.管理全部模块 );	//受保护的角色只有拥有“管理全部模块”的员工可以修改
			int nRoleID = Convert.ToInt32( Request.QueryString["RoleID"] );
			// Name and memo are saved trimmed, taken from the posted form rather than from the
			// controls that _BeginRun has just refilled.
			string strRoleName = Request.Form["RoleName"].Trim();
			string strRoleMemo = Request.Form["RoleMemo"].Trim();

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			_Human._Role_ModifyInfo( nRoleID , strRoleName , strRoleMemo );

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );
		}

		protected void DelRole_ServerClick(object sender, System.EventArgs e)
		{
			// Same guard as on submit: if the block was hidden, deletion also requires 管理全部模块.
			if( !this.ModifyEvent.Visible ) this._FunctionEnd( FunctionIndex.管理全部模块 );
			int nRoleID = Convert.ToInt32( Request.QueryString["RoleID"] );

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			_Human._Role_Del( nRoleID );

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );

		}
	}
}
