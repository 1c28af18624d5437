/*
 * Lists sales bills for a return request, filtered by bill code, company name and a date range
 * that defaults to the last month. Every request, whether a postback or not, rereads the filters
 * from the posted form and queries through _Sell_HistoryBargainList. It then adds a formatted
 * consign-date column before binding the grid.
 */
using System;
using System.Data;

using VALVIDEX.PublicClass;
using VALVIDEX.Class;
using VALVIDEX.Ascx;
namespace VALVIDEX.Aspx.Sell
{
	public class Sell_SellReturn : _Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText SellBillCodeKey;
		protected System.Web.UI.HtmlControls.HtmlInputText CompanyNameKey;
		protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected  System.Web.Profile.DefaultProfile Profile {get{return (System.Web.Profile.DefaultProfile)this.Context.Profile;}} 
        protected  System.Web.HttpApplication ApplicationInstance {get{return this.Context.ApplicationInstance;} }
 
		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.Go_回SellReturn;
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[2]{"销售管理","销售退货申请"};
			this._BeginRun();
		}
		
		//页面处理
		private void _BeginRun()
		{
			// Only the first load prefills the date boxes; on a postback they keep the values the
			// user posted.
			if(!IsPostBack)
			{
				this.BeginTime.Value=DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				this.EndTime.Value=DateTime.Now.ToString("yyyy-MM-dd");
			}
			
			string ConsignCode=(Request.Form["SellBillCodeKey"]==null)? "" :Request.Form["SellBillCodeKey"].Trim();
			string CompanyName=(Request.Form["CompanyNameKey"]==null)? "" :Request.Form["CompanyNameKey"].Trim();
			// A first GET posts none of these fields, so the same one-month default as the
			// prefilled boxes is used. AddMonths clamps the day, so the 31st maps to the last day
			// of a shorter previous month.
			string BeginTimeStr=(Request.Form["BeginTime"]==null)?DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
			string EndTimeStr=(Request.Form["EndTime"]==null)?DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
			bool OperateImage=_Function(FunctionIndex.L销售_SalesReturn_认定员工查看员工);			
			_Sell Sell=new _Sell();
			DataTable dt=Sell._Sell_HistoryBargainList(ConsignCode, CompanyName, BeginTimeStr, EndTimeStr, OperateImage);
			// The added column has no type given, so it holds strings and can take either a
			// formatted date or "-".
			dt.Columns.Add("ThisConsignDAy");
			for(int i=0;i<dt.Rows.Count;i++)
			{
				// DBNull consign dates show as "-"; all other dates are rendered in the
				// yyyy年MM月dd日 pattern.
				dt.Rows[i]["ThisConsignDAy"] = (dt.Rows[i]["ConsignDAy"]==System.DBNull.Value)?"-":Convert.ToDateTime(dt.Rows[i]["ConsignDAy"]).ToString("yyyy年MM月dd日");
			}
			
			GridView_List.DataSource=dt;
			
			_GridViewStyle(GridView_List,20);
			GridView_List.DataBind();
		}
	}
}
