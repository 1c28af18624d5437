/*
 * Adds a contract record from a popup dialog. Page_Load tags the request with the basic-parameter
 * function ID and sets a four-level title trail. The add button's server click reads the title and
 * memo straight from the posted form, trims them, and saves them through _SetHelp. It then sends
 * script that sets the dialog's return value to 'true' and closes the window, so the opener can
 * tell that a record was added.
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

public class Aspx_SetHelp_BasicParameterSet__ContractAddNew : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText ContractTitle;
	protected HtmlTextArea ContractMemo;
	protected HtmlButton ADDNew;
	protected HtmlForm form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","基本信息设置","软件开关设置","添加新的合同信息"};
	}
	#region ButtonClick
	protected void ADDNew_ServerClick(object sender, System.EventArgs e)
	{
		// Both fields are read from Request.Form rather than from the control properties. If a
		// field is absent, the indexer yields null and ToString throws.
		string sContractTitle					=Request.Form["ContractTitle"].ToString().Trim();
		string sContractMemo					=Request.Form["ContractMemo"].ToString().Trim();
		_SetHelp aSetHelp						=new _SetHelp();
		// 0 is the first argument here.
		aSetHelp._BasicParameterSet__Contract_Save(0,sContractTitle,sContractMemo);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}
	#endregion
}
