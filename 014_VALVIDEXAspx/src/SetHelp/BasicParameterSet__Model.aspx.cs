/*
 * Lists product models in a paged grid, filtered by a model key and a manufacturer key from the
 * posted form. _BeginRun runs on every request. It asks _SetHelp for one page of 20 rows at the
 * index supplied by the base page, and receives the total row count through an out parameter. It
 * then sets the grid's styling and pager from that count before binding.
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
public class BasicParameterSet__Model : _Public_Page
{
	protected Control_PageTitle Control_PageTitle;
	protected HtmlInputText ModelKey;
	protected HtmlInputText ManuFacturerKey;
	protected GridView GridView_List;
	protected HtmlForm Form1;
	////////////////////////////////////////////////////////////////
	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Expires=0;
		_FunctionID=_FunctionIndex._560000_BasicParameterSet;
		Control_PageTitle._SetPageTitle=new string[]{"设置帮助","基本信息设置","软件开关设置","型号信息设置"};
		_BeginRun();
	}
	////////////////////////////////////////////////////////////////
	private void _BeginRun()
	{
		// Both keys fall back to an empty string when the form has not been posted yet.
		string sModelKey						=(Request.Form["ModelKey"]==null?"":Request.Form["ModelKey"].ToString());
		string sManuFacturerKey					=(Request.Form["ManuFacturerKey"]==null?"":Request.Form["ManuFacturerKey"].ToString());
		int nCounts;
		int nPagerSize							=20;
		// The page index comes from the base class, so pager links feed back into this query.
		int nPagerIndex							=_GridViewStyle_RequestPage;
		_SetHelp aSetHelp						=new _SetHelp();
		// Only the requested page is returned. nCounts carries the total match count, which the
		// pager needs to compute the number of pages, for example 45 rows at 20 per page giving 3
		// pages.
		System.Data.DataTable theTable			=aSetHelp._BasicParameterSet__Model_List(sModelKey,sManuFacturerKey,out nCounts,nPagerSize,nPagerIndex);
		GridView_List.DataSource				=theTable;
		_GridViewStyle_StyleSet(GridView_List);
		_GridViewStyle_PageSet(GridView_List,nCounts,nPagerSize,nPagerIndex);
		GridView_List.DataBind();
	}
}
}
