/*
 * Edits or deletes one storeroom, identified by StoreroomHouseID in the query string. _BeginRun
 * fills the name and address from _SetHelp on every load. The save handler sends the trimmed
 * posted values with the same ID, and the delete handler sends only the ID. Both end by closing
 * the dialog with a 'true' return value.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using VALVIDEX.Class;
using VALVIDEX.Ascx;
namespace VALVIDEX.Aspx.SetHelp
{
public class BasicParameterSet__Storeroom_ModifyStoreroom : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText StoreroomName;
	protected HtmlInputText StoreroomAddress;
	protected HtmlButton SaveInfo;
	protected HtmlButton DelInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		// Each step below converts this value with Convert.ToInt32. A missing ID is sent to
		// ResponseWriteEnd with an error message.
		if(Request.QueryString["StoreroomHouseID"]==null)Public_Function.ResponseWriteEnd("错误的请求！");
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","库房信息操作"};
		// This runs on postbacks too. Saving still uses the user's input, because the handler
		// reads Request.Form rather than the control values.
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		int nStoreroomHouseID					=System.Convert.ToInt32(Request.QueryString["StoreroomHouseID"]);
		string StoreroomName,StoreroomAddress;
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__Storeroom_GetInfo(nStoreroomHouseID,out StoreroomName,out StoreroomAddress);
		this.StoreroomName.Value				=StoreroomName;
		this.StoreroomAddress.Value				=StoreroomAddress;
	}
	#region ButtonClick
	protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
	{
		// The ID is taken from the query string again instead of being kept in view state or a
		// hidden field.
		int nStoreroomHouseID					=System.Convert.ToInt32(Request.QueryString["StoreroomHouseID"]);
		string sStoreroomName					=Request.Form["StoreroomName"].Trim();
		string sStoreroomAddress				=Request.Form["StoreroomAddress"].Trim();
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__Storeroom_ModifyInfo(nStoreroomHouseID,sStoreroomName,sStoreroomAddress);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}

	/// <summary>
	/// Only the ID is sent; the posted name and address are ignored.
	/// </summary>
	protected void DelInfo_ServerClick(object sender, System.EventArgs e)
	{
		int nStoreroomHouseID					=System.Convert.ToInt32(Request.QueryString["StoreroomHouseID"]);
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__Storeroom_DelInfo(nStoreroomHouseID);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}
	#endregion
}
}
