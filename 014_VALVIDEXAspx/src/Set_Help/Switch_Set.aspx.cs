/*
 * Shows and saves two on/off switches that control review of sales and of purchases. On the first
 * GET, _BeginRun reads both flags from _SetHelp into the check boxes. The save handler derives
 * each flag from whether its check box was posted, stores both, and then reloads them, so the page
 * shows what was actually stored.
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
namespace VALVIDEX.Aspx.Set_Help
{
public class Switch_Set : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputCheckBox Switch_IfExamineSell;
	protected HtmlInputCheckBox Switch_IfExamineBuy;
	protected HtmlButton SaveInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		// This settings page uses the product-model function ID, not the basic-parameter one.
		_FunctionID=_FunctionIndex._600000_ProductModel;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","分公司软件开关设置"};
		if(!IsPostBack)_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		bool bIfExamineSell,bIfExamineBuy;
		_SetHelp aSetHelp							=new _SetHelp();
		aSetHelp._GetSwitch(out bIfExamineSell,out bIfExamineBuy);
		Switch_IfExamineSell.Checked				=bIfExamineSell;
		Switch_IfExamineBuy.Checked					=bIfExamineBuy;
	}
	#region ButtonClick
	protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
	{
		// Browsers post a check box only when it is checked, so a missing form key means false.
		bool bIfExamineSell							=(Request.Form["Switch_IfExamineSell"]==null?false:true);
		bool bIfExamineBuy							=(Request.Form["Switch_IfExamineBuy"]==null?false:true);
		_SetHelp aSetHelp							=new _SetHelp();
		aSetHelp._SaveSwitch(bIfExamineSell,bIfExamineBuy);
		// Re-reads the stored switches after saving. This is needed because _BeginRun is skipped
		// on postbacks.
		_BeginRun();
	}
	#endregion
}
}
