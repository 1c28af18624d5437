/*
 * One dialog adds, modifies or deletes a currency type with a name, a rate against the dollar and
 * a remark. MoneyTypeID -1 gives add mode; any other ID loads the record and hides the add button.
 * _BeginRun runs on every load, including postbacks, before the click handler. This does not
 * affect saving, because _SetMoneyTypeInfo reads Request.Form directly rather than the control
 * values. The set type (1 modify, 2 add, 3 delete) is forwarded to _SetHelp, and then the dialog
 * closes.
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
public class BasicParameterSet__MoneyType_ModifyAndAddNew : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText MoneyTypeName;
	protected HtmlInputText ForDollar;
	protected HtmlTextArea MoneyTypeRemark;
	protected HtmlButton AddInfo;
	protected HtmlButton ModifyInfo;
	protected HtmlButton DelInfo;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		// All later steps need this ID. A request without it is passed to ResponseWriteEnd with an
		// error message.
		if(Request.QueryString["MoneyTypeID"]==null)Public_Function.ResponseWriteEnd("错误的请求！");
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","货币信息设置"};
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		int nMoneyTypeID						=System.Convert.ToInt32(Request.QueryString["MoneyTypeID"]);
		if(nMoneyTypeID==-1)
		{
			this.ModifyInfo.Visible				=false;
			this.DelInfo.Visible				=false;
			return;
		}
		string MoneyTypeName,MoneyTypeRemark;
		double ForDollar;
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__MoneyType_GetAInfo(nMoneyTypeID,out MoneyTypeName,out ForDollar,out MoneyTypeRemark);
		this.MoneyTypeName.Value				=MoneyTypeName;
		// The rate is shown with double.ToString, which formats the value by the server's current
		// culture.
		this.ForDollar.Value					=ForDollar.ToString();
		this.MoneyTypeRemark.Value				=MoneyTypeRemark;
		this.AddInfo.Visible					=false;
	}
	#region SetUp
	protected void AddInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetMoneyTypeInfo(2);
	}

	protected void ModifyInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetMoneyTypeInfo(1);
	}

	protected void DelInfo_ServerClick(object sender, System.EventArgs e)
	{
		_SetMoneyTypeInfo(3);
	}
	////////////////////////////////////////////////////////////////
	private void _SetMoneyTypeInfo(int nSetTypeID)
	{
		int nMoneyTypeID						=System.Convert.ToInt32(Request.QueryString["MoneyTypeID"]);
		string sMoneyTypeName					=Request.Form["MoneyTypeName"].ToString();
		double dForDollar						=System.Convert.ToDouble(Request.Form["ForDollar"]);
		string sMoneyTypeRemark					=Request.Form["MoneyTypeRemark"].ToString();
		// run
		_SetHelp aSetHelp						=new _SetHelp();
		aSetHelp._BasicParameterSet__MoneyType_SetInfo(nSetTypeID,nMoneyTypeID,sMoneyTypeName,dForDollar,sMoneyTypeRemark);
		ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
	}
	#endregion
}
}
