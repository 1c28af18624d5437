/*
 * One dialog adds, modifies or deletes a product model together with its manufacturer fields.
 * ModelID -1 opens a blank form showing only the add button. Any other ID loads four values
 * through _SetHelp and shows only the modify and delete buttons. Each button calls _ModelSet with
 * a set type: 1 modify, 2 add, 3 delete. _ModelSet sends the trimmed posted fields and closes the
 * dialog with a 'true' return value.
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
public class BasicParameterSet__Model_ModifyAndAddNew : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText ModelName;
	protected HtmlTextArea ModelRemark;
	protected HtmlInputText ManuFacturerName;
	protected HtmlTextArea ManuFactureRemark;
	protected HtmlButton AddInfo;
	protected HtmlButton ModifyInfo;
	protected HtmlButton DelInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		// The ID is required by both _BeginRun and _ModelSet. Without it, ResponseWriteEnd is
		// called with an error message.
		if(Request.QueryString["ModelID"]==null)Public_Function.ResponseWriteEnd("错误的请求！");
		Control_PageTitle._SetPageTitle=new string[]{"参数信息管理","修改删除增加参数信息"};
		// Loading only on the first GET keeps edited values from being replaced before the click
		// handler reads them.
		if(!IsPostBack)_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		int nModelID							=System.Convert.ToInt32(Request.QueryString["ModelID"]);
		// -1 means a new record, so there is nothing to load.
		if(nModelID==-1)
		{
			this.ModifyInfo.Visible				=false;
			this.DelInfo.Visible				=false;
			return;
		}
		string ModelName,ModelRemark;
		string ManuFacturerName,ManuFactureRemark;
		_SetHelp aSetHelp						=new _SetHelp();
		// The out values arrive in the order model name, model remark, manufacturer name,
		// manufacturer remark. Each one fills its matching control.
		aSetHelp._BasicParameterSet__Model_GetAInfo(nModelID,out ModelName,out ModelRemark,out ManuFacturerName,out ManuFactureRemark);
		this.ModelName.Value					=ModelName;
		this.ModelRemark.Value					=ModelRemark;
		this.ManuFacturerName.Value				=ManuFacturerName;
		this.ManuFactureRemark.Value			=ManuFactureRemark;
		this.AddInfo.Visible					=false;
	}
	#region UpDown
	/// <summary>
	/// The ID is re-read from the query string, so an add sends -1. Trim is called directly on the
	/// form values, so a missing field throws before anything is saved.
	/// </summary>
	private void _ModelSet(int nSetTypeID)
	{
		int nModelID							=System.Convert.ToInt32(Request.QueryString["ModelID"]);
		string sModelName						=Request.Form["ModelName"].Trim();
		string sModelRemark						=Request.Form["ModelRemark"].Trim();
		string sManuFacturerName				=Request.Form["ManuFacturerName"].Trim();
		string sManuFactureRemark				=Request.Form["ManuFactureRemark"].Trim();
		// run
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__Model_SetInfo(nSetTypeID,nModelID,sModelName,sModelRemark,sManuFacturerName,sManuFactureRemark);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}

	protected void ModifyInfo_ServerClick(object sender, System.EventArgs e)
	{
		_ModelSet(1);
	}

	protected void AddInfo_ServerClick(object sender, System.EventArgs e)
	{
		_ModelSet(2);
	}

	protected void DelInfo_ServerClick(object sender, System.EventArgs e)
	{
		_ModelSet(3);
	}
	#endregion
}
}
