/*
 * Shows and saves the functions granted to one role as a nested checkbox tree. Page_Load makes the
 * page read-only for users without FunctionIndex.角色管理编辑. On first load only, _BeginRun fetches the
 * role's function rows and renders them through the recursive _GetRoleFunction into the
 * RoleFunction label. Saving rechecks permission on the server and gathers the posted Function_
 * checkboxes into a semicolon list for _Human._Role_SaveRoleFunction. It then rebuilds the tree
 * and leaves the window open with returnValue set to 'true'.
 */
using System;
using System.Data;
using System.Text;
using VALVIDEX.PublicClass;


namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Role_Set.
	/// </summary>
	public class Human_Role_Set : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.Label RoleFunction;
		protected System.Web.UI.HtmlControls.HtmlButton SaveFunction;
		protected System.Web.UI.HtmlControls.HtmlGenericControl floater;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_Load(object sender, System.EventArgs e)
		{
			
			_FunctionID = FunctionIndex.角色管理;
			if( !this._Function( FunctionIndex.角色管理编辑 ) )
			{
				this.floater.Visible = false;
				base.AllReadonly();
			}
			
			Response.Expires = 0;					//增加此行，不缓存本页面
		
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","角色管理","设置权限"};
			if( Request.QueryString["RoleID"] == null )
			{
				Public_Function.ResponseWriteEnd( "错误的请求！" );
			}

			if( !IsPostBack )this._BeginRun();
		}

		private void _BeginRun()
		{
			int nRoleID = Convert.ToInt32( Request.QueryString["RoleID"] );

			bool bCAN_AUTHORIZE;
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._Role_GetRoleFunction( nRoleID, out bCAN_AUTHORIZE );

			this.RoleFunction.Text = this._GetRoleFunction( dtDATA, 0 );

			if( bCAN_AUTHORIZE && !base._Function( FunctionIndex.管理全部模块 ) )
			{
				this.floater.Visible = false;
				base.AllReadonly();
			}
		}

		/// <summary>
		/// Builds the HTML for all rows whose ParentFunctionID equals the argument, in OrderID
		/// order, and recurses into each row whose HaveChild is true; the top call passes 0. Take
		/// roots A and B, with C as A's only child. A gets 004.gif, and B gets 002.gif as the last
		/// sibling. C, being last at its level, gets 002.gif inside a nested table.
		/// </summary>
		private string _GetRoleFunction( DataTable dtDATA , int nParentFunctionID )	//递归取得所有节点信息
		{
			StringBuilder _StringBuilder = new StringBuilder();

			DataView dvDATA = new DataView( dtDATA , " ParentFunctionID = " + nParentFunctionID , " OrderID " , DataViewRowState.CurrentRows );

			for( int i = 0 ; i < dvDATA.Count ; i ++ )
			{
				int nFunctionID = Convert.ToInt32( dvDATA[i]["FunctionId"] );
				string strFunctionName = dvDATA[i]["FunctionName"].ToString();
				string strFunctionMemo = dvDATA[i]["FunctionMemo"].ToString();
				string strOpEmployeeName = dvDATA[i]["OpEmployeeName"].ToString();
				bool bHaveChild = Convert.ToBoolean( dvDATA[i]["HaveChild"] );
				bool bHaveFunction = Convert.ToBoolean( dvDATA[i]["HaveFunction"] );

				// The last sibling at a level uses a different image from the others, and the very
				// first root item overrides both.
				string strSrcfile = strWebPath + "images/Human/" + ( ( i == dvDATA.Count - 1 ) ? "002.gif" : "001.gif" );
				if( nParentFunctionID == 0 && i == 0 )
				{
					strSrcfile = strWebPath + "images/Human/004.gif";
				}
				// This image becomes the background of the cell beside the child rows, so it also
				// differs for the last sibling.
				string strBackImg = strWebPath + "images/Human/" + ( ( i == dvDATA.Count - 1 ) ? "000.gif" : "003.gif" );

				if( nParentFunctionID == 0 )
				{
					strFunctionName = "<span style=\"color:1D4C8C\">" + strFunctionName + "</span>";
				}

				string strOpEmployeeStr = "";
				if( bHaveFunction )
				{
					strOpEmployeeStr = "&nbsp;<span style=\"color:999999\">[授权人:" + strOpEmployeeName + "]</span>";
				}
				_StringBuilder.Append( "<table cellspacing=\"0\" cellpadding=\"0\" id=\"T" + nFunctionID + "\">" );
				_StringBuilder.Append( "<tr>" );
				_StringBuilder.Append( "<td><img src=\"" + strSrcfile + "\" ondragstart=\"return false\"></td>" );
				_StringBuilder.Append( "<td>" );
				// Each checkbox is named Function_ plus the function ID, with the ID as its value.
				// That is the pattern SaveFunction_ServerClick reads back.
				_StringBuilder.Append( "<input " + ( bHaveFunction ? "checked" : "" )
					+ " onclick=\"ChangeFunction(this)\" id=\"Function_" + nFunctionID + "\" value=\"" + nFunctionID + "\" name=\"Function_" + nFunctionID 
					+ "\" type=\"checkbox\" class=\"NoBorder\" onfocus=\"this.blur()\" >" );
				_StringBuilder.Append( "<nobr><label for=\"Function_" + nFunctionID + "\" style=\"position:relative;top:-2px;left:2px;\">" + strFunctionName + "</label><span style=\"position:relative;top:-2px;left:2px;\">" + strOpEmployeeStr + "</span></nobr>" );
				_StringBuilder.Append( "</td>" );
				_StringBuilder.Append( "</tr>" );
				if( bHaveChild )	//如果是主节点，得到下级节点
				{
					_StringBuilder.Append( "<tr>" );
					_StringBuilder.Append( "<td background=\"" + strBackImg + "\"><img src=\"" + strWebPath + "images/Human/000.gif\" ondragstart=\"return false\"></td>" );
					_StringBuilder.Append( "<td>" + this._GetRoleFunction( dtDATA , nFunctionID ) + "</td>" );
					_StringBuilder.Append( "</tr>" );
				}
				_StringBuilder.Append( "</table>" );
			}
			return _StringBuilder.ToString();
		}


		protected void SaveFunction_ServerClick(object sender, System.EventArgs e)
		{
			this._FunctionEnd( FunctionIndex.角色管理编辑 );
			string strALLID = "";
			int nRoleID = Convert.ToInt32( Request.QueryString["RoleID"] );

			bool bCAN_AUTHORIZE;
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			// The returned table is discarded. The call is made only to learn whether the role
			// needs the stronger permission, because floater's visibility is not recomputed on
			// postbacks.
			_Human._Role_GetRoleFunction( nRoleID, out bCAN_AUTHORIZE );
			if( bCAN_AUTHORIZE )
			{
				this._FunctionEnd( FunctionIndex.管理全部模块 );
			}

			int i;
			// Only checked boxes are posted, so checking functions 5 and 12 yields "5;12;", and
			// unchecking all yields an empty string.
			for( i = 0 ; i < Request.Form.Keys.Count ; i ++ )
			{
				if( Request.Form.Keys[i].IndexOf( "Function_" ) == 0 )
				{
					int nFunctionId = Convert.ToInt32( Request.Form[i] );
					strALLID += nFunctionId + ";";
				}
			}

			_Human._Role_SaveRoleFunction( nRoleID , strALLID );

			// _BeginRun is otherwise skipped on postback, so it is called here to redraw the tree
			// from the saved data.
			this._BeginRun();

			this.ResponseWriteJavascript( "window.returnValue='true';" );
		}
		
	}
}
