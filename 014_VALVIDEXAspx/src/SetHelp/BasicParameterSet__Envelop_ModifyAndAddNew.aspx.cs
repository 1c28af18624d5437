/*
 * One dialog adds, modifies or deletes a single envelope record. The EnvelopID query value selects
 * the mode. With -1 the form opens blank with only the add button; otherwise it is filled from
 * _SetHelp and only the modify and delete buttons show. Each button maps to a numeric set type,
 * which _SetEnvelopInfo forwards with the ID and the posted fields. The response then closes the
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
public class BasicParameterSet__Envelop_ModifyAndAddNew : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText EnvelopName;
	protected HtmlTextArea EnvelopRemark;
	protected HtmlButton AddInfo;
	protected HtmlButton ModifyInfo;
	protected HtmlButton DelInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		// Every later step converts this query value to an int. A request without it is handed to
		// ResponseWriteEnd with an error message.
		if(Request.QueryString["EnvelopID"]==null)Public_Function.ResponseWriteEnd("错误的请求！");
		Control_PageTitle._SetPageTitle=new string[]{"参数信息管理","修改删除增加封装信息"};
		// The form is filled only on the first GET, so a postback does not overwrite what the user
		// typed before a button handler runs.
		if(!IsPostBack)_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		int nEnvelopID=System.Convert.ToInt32(Request.QueryString["EnvelopID"]);
		// -1 is the add-mode marker. It hides the modify and delete buttons and leaves the fields
		// empty.
		if(nEnvelopID==-1)
		{
			this.ModifyInfo.Visible	=false;
			this.DelInfo.Visible	=false;
			return;
		}
		string EnvelopRemark,EnvelopName;
		_SetHelp aSetHelp							=new _SetHelp();
		aSetHelp._BasicParameterSet__Envelop_GetAInfo(nEnvelopID,out EnvelopRemark,out EnvelopName);
		this.EnvelopName.Value						=EnvelopRemark;
		this.EnvelopRemark.Value					=EnvelopName;
		// In edit mode only modify and delete stay visible.
		this.AddInfo.Visible						=false;
	}
	#region SetUp
	protected void AddInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetEnvelopInfo(2);
	}

	protected void ModifyInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetEnvelopInfo(1);
	}

	protected void DelInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetEnvelopInfo(3);
	}
	////////////////////////////////////////////////////////////////
	private void _SetEnvelopInfo(int nSetTypeID)
	{
		int nEnvelopID							=Convert.ToInt32(Request.QueryString["EnvelopID"]);
		string sEnvelopName						=Request.Form["EnvelopName"].ToString();
		string sEnvelopRemark					=Request.Form["EnvelopRemark"].ToString();
		// run
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__Envelop_SetInfo(nSetTypeID,nEnvelopID,sEnvelopName,sEnvelopRemark);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}
	#endregion
}
}
