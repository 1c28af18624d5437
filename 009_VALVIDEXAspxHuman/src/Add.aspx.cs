/*
 * Adds a branch record. Page_Load sets the base page's function ID and the title trail. The save
 * button's server click reads six posted fields and passes them to _Human._FilialeManage_AddNew.
 * It then writes script that leaves 'true' as the window's return value and closes the window.
 */
using System;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_FilialeManage_Add.
	/// </summary>
	public class Human_FilialeManage_Add : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeName;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeAlias;
		protected System.Web.UI.HtmlControls.HtmlInputText FilialeAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText DefaultStoreroomAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText StoreroomHouse;
		protected System.Web.UI.HtmlControls.HtmlInputText PositionName;
		protected System.Web.UI.HtmlControls.HtmlButton SaveFilialeInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.分公司管理设置;	
			Response.Expires = 0;					//增加此行，不缓存本页面
		
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","分公司管理设置","添加新得分公司"};
		}

		protected void SaveFilialeInfo_ServerClick(object sender, System.EventArgs e)
		{
			// Values come from Request.Form by field name, not from the HtmlInputText controls. A
			// missing field yields null, and the ToString or Trim call on it throws.
			string strFilialeName = Request.Form["FilialeName"].ToString();
			// The alias is upper-cased before saving, so "ab" is stored as "AB". Only the last two
			// fields are trimmed.
			string strFilialeAlias = Request.Form["FilialeAlias"].ToString().ToUpper();
			string strFilialeAddress = Request.Form["FilialeAddress"].ToString();
			string strDefaultStoreroomAddress = Request.Form["DefaultStoreroomAddress"].ToString();
            string strStoreroomHouse = Request.Form["StoreroomHouse"].Trim();
            string strPositionName = Request.Form["PositionName"].Trim();

			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();									
            _Human._FilialeManage_AddNew(strFilialeName, strFilialeAlias, strFilialeAddress, strDefaultStoreroomAddress, strStoreroomHouse, strPositionName);

			this.ResponseWriteJavascriptEnd( "window.returnValue='true';window.close();" );
		}



	}
}
