/*
 * Adds a storeroom from a popup form. Page_Load only sets the function ID and the title trail. The
 * save button reads the trimmed name and address from the posted form and passes them to _SetHelp.
 * It then sends script that sets the return value to 'true' and closes the window.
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
public class BasicParameterSet__Storeroom_ModifyAndAddNew : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText StoreroomName;
	protected HtmlInputText StoreroomAddress;
	protected HtmlButton SaveInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","库房信息操作"};
	}
	#region ButtonClick
	protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
	{
		string sStoreroomName					=Request.Form["StoreroomName"].Trim();
		string sStoreroomAddress				=Request.Form["StoreroomAddress"].Trim();
		_SetHelp aSetHelp						=new _SetHelp();
		// The two trailing numeric arguments are the same fixed values for every add from this
		// page.
		aSetHelp._BasicParameterSet__Storeroom_AddNew(sStoreroomName,sStoreroomAddress,-1,1);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}
	#endregion
}
}
