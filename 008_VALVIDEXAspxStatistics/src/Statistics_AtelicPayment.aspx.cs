/*
 * Lists the company's unfinished payment documents. Page_Load sets the function ID and title on
 * every request, then _BeginRun binds the result of the parameterless _Statistics_AtelicPayment to
 * GridView_List. No filters are read, so every request shows the same query result.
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
	/// Statistics_AtelicPayment(未完成付款统计) 的摘要说明。
	/// </summary>
	public partial class Statistics_AtelicPayment : _Public_Page,IRequiresSessionState
	{
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		
		/// <summary>
		/// Casts Context.Profile to DefaultProfile; a profile of another type makes the cast throw.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}
		
		/// <summary>
		/// Gives the application instance that is serving this request.
		/// </summary>
		protected System.Web.HttpApplication ApplicationInstance
		{
			get
			{
				return (System.Web.HttpApplication)(this.Context.ApplicationInstance);
			}
		}
		
		#region 页面加载
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            Response.Expires = 0;
            _FunctionID = FunctionIndex.订单管理;
			Control_PageTitle._SetPageTitle = new string[2] { "统计分析","查看本公司未完成的付款单据" };
			this._BeginRun();
		}
		
		#endregion

		#region 绑定数据
		
		private void _BeginRun()
		{
			_Statistics Statistics_Class = new _Statistics();
			DataTable Statistics_Datatable = Statistics_Class._Statistics_AtelicPayment();
			GridView_List.DataSource = Statistics_Datatable;
			this._GridViewStyle(GridView_List,20);
			GridView_List.DataBind();
		}
		#endregion
	}
}
