/*
 * Lists envelope records in a grid filtered by a posted search key. Page_Load sets the function ID
 * and the title trail, then calls _BeginRun on every request. Submitting the search form therefore
 * rebinds the grid with the key, which _SetHelp uses for the lookup.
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
public class BasicParameterSet__Envelop : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText EnvelopKey;
	protected GridView GridView_List;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","基本信息设置","软件开关设置","封装信息设置"};
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		// The key is absent on the first GET, so an empty string is passed instead of null.
		string sEnvelopKey						=(Request.Form["EnvelopKey"]==null?"":Request.Form["EnvelopKey"].ToString());
		_SetHelp aSetHelp						=new _SetHelp();
		System.Data.DataTable theTable			=aSetHelp._BasicParameterSet__Envelop_List(sEnvelopKey);
		GridView_List.DataSource				=theTable;
		_GridViewStyle(GridView_List,20);
		GridView_List.DataBind();
	}
}
}
