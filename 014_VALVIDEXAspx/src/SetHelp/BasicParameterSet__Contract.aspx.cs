/*
 * Shows all contract records in a grid. Page_Load sets the function ID and the title trail, then
 * calls _BeginRun on every request. _BeginRun takes the whole table from _SetHelp, applies the
 * shared grid styling and binds it.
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
public class BasicParameterSet__Contract : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected GridView GridView_List;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","基本信息设置","软件开关设置","合同信息设置"};
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		_SetHelp aSetHelp						=new _SetHelp();
		// Unlike the batch and envelope lists, no search key is read or passed.
		System.Data.DataTable theTable			=aSetHelp._BasicParameterSet__Contract_List();
		GridView_List.DataSource				=theTable;
		_GridViewStyle(GridView_List);
		GridView_List.DataBind();
	}
}
}
