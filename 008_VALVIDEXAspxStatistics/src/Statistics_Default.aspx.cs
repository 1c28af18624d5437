/*
 * Shows one of five statistics views, chosen by the Type query value. Page_Load rejects a request
 * without Type, then calls _BeginRun. _BeginRun picks the title for Type and reads the model,
 * manufacturer, date range and three option codes from the form. It loads a DataTable through
 * _Statistics._Statistics_Data, and _GetStatistics turns the table's Value and Title columns into
 * HTML for the Statistics element. Date defaults are set on a first load, after the binding.
 */
using System;
using System.Data;
using System.Data.SqlClient;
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
	/// Statistics_Default(统计图默认页面) 的摘要说明.
	/// </summary>
	public partial class Statistics_Default : VALVIDEX.PublicClass._Public_Page,IRequiresSessionState
	{
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

		#region 页面加载
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            Response.Expires = 0;
            _FunctionID = FunctionIndex.订单管理;
			#region 检查合法请求
			// Type is required because _BeginRun uses it to index the title array.
			if (Request.QueryString["Type"] == null)
			{
				Public_Function.ResponseWriteEnd("错误的请求！");
			}
			#endregion

			#region 绑定数据
			this._BeginRun();
			#endregion

			#region 绑定默认值
			if (!IsPostBack)
			{
				BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
			}
			#endregion
		}
		
		#endregion

		#region 绑定数据
		
		private void _BeginRun()
		{
			#region 读取并绑定页面统计值

			#region 原始表业务：1 QuotePriceBill(报价单)；2 SellBill(销售单)；3 HandoutAtelic(询价单)；4 HandoutBuy(采购单)；5 Shelf(库存)

			// Type must be 1 to 5, since the title is GlobeClassValue[Type - 1]; for example,
			// Type=2 gives the sales title. A value outside that range throws
			// IndexOutOfRangeException, and non-numeric text makes Convert.ToInt32 throw.
			int Type = Convert.ToInt32(Request.QueryString["Type"]);
			string[] GlobeClassValue = {"报价统计分析","销售统计分析","询价统计分析","采购统计分析","库存可用数统计分析"};
			Control_PageTitle._SetPageTitle = new string[2]{"统计分析",GlobeClassValue[Type - 1]};
			// The model name is upper-cased before it is passed on as a filter.
			string ModelName = Request.Form["ModelName"] == null ? "" : Request.Form["ModelName"].ToString().ToUpper();
			string Manufacturer = Request.Form["Manufacturer"] == null ? "" : Request.Form["Manufacturer"].ToString();
			string btime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
			string etime = Request.Form["EndTime"] == null ? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
			// An absent option field defaults to OrderType 1, SizeType 3 or StatisticsType 1; a
			// non-numeric posted value throws.
			int OrderType = Request.Form["OrderType"] == null ? 1 : Convert.ToInt32(Request.Form["OrderType"]);
			int SizeType = Request.Form["SizeType"] == null ? 3 : Convert.ToInt32(Request.Form["SizeType"]);
			int StatisticsType = Request.Form["StatisticsType"] == null ? 1 : Convert.ToInt32(Request.Form["StatisticsType"]);
			_Statistics Statistics_Class = new _Statistics();
			DataTable Statistics_Datatable = Statistics_Class._Statistics_Data(Type,ModelName,Manufacturer,btime,etime,OrderType,SizeType,StatisticsType);
			Statistics.InnerHtml = Statistics_Class._GetStatistics(Statistics_Datatable,"Value","Title");
			#endregion

			#endregion
		}

		#endregion
	}
}
