/*
 * Lists the company's unfinished purchase contracts, filtered by bill code, company name, person
 * name and date range. Page_Load sets the function ID and page title, then calls _BeginRun.
 * _BeginRun reads the posted filter fields, gets a DataTable from
 * _Statistics._Statistics_AtelicBuy and binds it to GridView_List. On a first load, the date
 * inputs are filled only after that binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VALVIDEX;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Statistics
{
	/// <summary>
	/// Statistics_AtelicBuy(未完成采购统计) 的摘要说明。
	/// </summary>
	public partial class Statistics_AtelicBuy : _Public_Page,IRequiresSessionState
	{
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

		#region 页面加载

		private void Page_Load(object sender, System.EventArgs e)
		{
            Response.Expires = 0;
            _FunctionID = FunctionIndex.订单管理;
			Control_PageTitle._SetPageTitle = new string[2] { "统计分析","查看本公司未完成的采购合同" };
			this._BeginRun();
			// This runs after _BeginRun, so a first request is already bound with the one-month
			// defaults that _BeginRun builds for itself.
			if (!IsPostBack)
			{
				BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
			}
		}

	    #endregion

		#region 绑定数据
		
		private void _BeginRun()
		{
			// A missing form field becomes an empty string, which is passed on as that filter's
			// value.
			string BuyBillCode = Request.Form["BuyBillCodeKey"] == null ? "" : Request.Form["BuyBillCodeKey"].ToString();
			string CompanyName = Request.Form["CompanyNameKey"] == null ? "" : Request.Form["CompanyNameKey"].ToString();
			string PersonName = Request.Form["PersonNameKey"] == null ? "" : Request.Form["PersonNameKey"].ToString();
			// With no posted dates, the range runs from today minus one month to today, both as
			// yyyy-MM-dd.
			string btime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
			string etime = Request.Form["EndTime"] == null? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
			_Statistics Statistics_Class = new _Statistics();
			DataTable Statistics_Datatable = Statistics_Class._Statistics_AtelicBuy(BuyBillCode,CompanyName,PersonName,btime,etime);
			GridView_List.DataSource = Statistics_Datatable;
			this._GridViewStyle(GridView_List,20);
			GridView_List.DataBind();
		}
		#endregion
	}
}
