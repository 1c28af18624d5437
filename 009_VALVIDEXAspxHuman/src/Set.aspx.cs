/*
 * Views and edits one branch given by FilialeID in the query string. _BeginRun runs on every
 * request and loads the branch fields and an employee table through
 * _Human._FilialeManage_GetAInfo. It fills the inputs and binds the manager drop-down with the
 * current manager selected. The save click reads the posted values, not the controls, and passes
 * them to _FilialeManage_SaveAInfo before closing the window with returnValue 'true'.
 */
using System;
using System.Data;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_FilialeManage_Set.
	/// </summary>
	public class Human_FilialeManage_Set : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeName;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeAlias;
		protected System.Web.UI.WebControls.DropDownList DropDownList_ManagerPerson;
		protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox HaveShow;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText DefaultStoreroomAddress;
		protected System.Web.UI.HtmlControls.HtmlButton SaveFilialeInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.分公司管理设置;	
			Response.Expires = 0;					//增加此行，不缓存本页面

			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","分公司管理设置","查看设置信息"};
			if( Request.QueryString["FilialeID"] == null )
			{
				Public_Function.ResponseWriteEnd( "错误得请求！" );
			}

			// This runs on postbacks too, so the controls are refilled from the database before
			// the save handler runs. The handler reads Request.Form, so what the user posted is
			// not replaced.
			this._BeginRun();
		}

		private void _BeginRun()
		{
			int nFilialeID = Convert.ToInt32( Request.QueryString["FilialeID"] );
			int nManagerPersonID;
			DateTime dtCreateTime;
			bool bHaveShow;
			string strFilialeName, strFilialeAlias, strFilialeAddress, strDefaultStoreroomAddress;

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtEMPLOYEE = _Human._FilialeManage_GetAInfo( nFilialeID, out strFilialeName, out strFilialeAlias, out nManagerPersonID 
				, out strFilialeAddress, out strDefaultStoreroomAddress, out dtCreateTime, out bHaveShow );

			this.FilialeName.Value = strFilialeName;
			this.FilialeAlias.Value = strFilialeAlias;
			this.FilialeAddress.Value = strFilialeAddress;
			this.DefaultStoreroomAddress.Value = strDefaultStoreroomAddress;
			// Two-digit year, then month and day, each followed by its Chinese unit character.
			this.CreateTime.InnerHtml = "<nobr>" + dtCreateTime.ToString( "yy年MM月dd日" ) + "</nobr>";
			this.HaveShow.Checked = bHaveShow;

			this.DropDownList_ManagerPerson.DataSource = dtEMPLOYEE;
			this.DropDownList_ManagerPerson.DataTextField = "EmployeeName";
			this.DropDownList_ManagerPerson.DataValueField = "EmployeeID";
			this.DropDownList_ManagerPerson.DataBind();
			// When the manager ID is not in the list, FindByValue returns null and IndexOf gives
			// -1. SelectedIndex -1 then leaves no item selected.
			this.DropDownList_ManagerPerson.SelectedIndex = this.DropDownList_ManagerPerson.Items.IndexOf( this.DropDownList_ManagerPerson.Items.FindByValue( nManagerPersonID.ToString() ) );
		}

		protected void SaveFilialeInfo_ServerClick(object sender, System.EventArgs e)
		{
			int nFilialeID = Convert.ToInt32( Request.QueryString["FilialeID"] );
			string strFilialeName = Request.Form["FilialeName"].ToString();
			// The alias is upper-cased, as on the add page.
			string strFilialeAlias = Request.Form["FilialeAlias"].ToString().ToUpper();
			string strFilialeAddress = Request.Form["FilialeAddress"].ToString();
			string strDefaultStoreroomAddress = Request.Form["DefaultStoreroomAddress"].ToString();
			// An unchecked checkbox is not posted at all, so a null field means false.
			bool bHaveShow = Request.Form["HaveShow"] == null ? false : true;
			// Convert.ToInt32 turns a missing field into 0 rather than throwing.
			int nManagerPersonID = Convert.ToInt32( Request.Form["DropDownList_ManagerPerson"] );

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();									
			_Human._FilialeManage_SaveAInfo( nFilialeID, strFilialeName, strFilialeAlias, nManagerPersonID, strFilialeAddress, strDefaultStoreroomAddress, bHaveShow );

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );
		}


	}
}
