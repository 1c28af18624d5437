/*
 * Lists the user's own enquiry plans, filtered by the search form. Every load, postbacks included,
 * reads the filters from Request.Form, runs the query and binds the grid, so the search button
 * needs no handler. On the first load nothing is posted, so the query uses the last month and no
 * name filters. The date boxes are then filled with that same range.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using VALVIDEX;

namespace VALVIDEX.Aspx.Price
{
	public class Price_AskPrice_MyQuery : VALVIDEX.PublicClass._Public_Page
	{
		#region 创建控件
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		protected System.Web.UI.HtmlControls.HtmlInputText ModelName;
		protected System.Web.UI.HtmlControls.HtmlInputText BatchName;
		protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox HaveOnlyQuery;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_ASK_MY;

			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","我的询价计划请求"};
		
			_BeginRun();

			if(!this.IsPostBack)
			{
				BeginTime.Value=DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value=DateTime.Now.ToString("yyyy-MM-dd");
				
			}
		}
		private void _BeginRun()
		{
			// AddMonths(-1) clamps to the end of the month, so a load on the 31st that follows a
			// 30-day month starts on the 30th.
			string BeginTime=Request.Form["BeginTime"]==null?DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"):Request.Form["BeginTime"].ToString();
			string EndTime=Request.Form["EndTime"]==null?DateTime.Now.ToString("yyyy-MM-dd"):Request.Form["EndTime"].ToString();
			// The model name is trimmed and upper-cased; the batch name is only trimmed.
			string ModelName=Request.Form["ModelName"]==null?"":Request.Form["ModelName"].ToString().Trim().ToUpper();
			string BatchName=Request.Form["BatchName"]==null?"":Request.Form["BatchName"].ToString().Trim();
			// The checkbox field exists only when ticked, so the flag depends only on whether it
			// is present.
			Boolean HaveOnlyQuery=Request.Form["HaveOnlyQuery"]==null?false:true;
			
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			DataTable TB=_Price._Ask_ListMyQuery(BeginTime,EndTime,ModelName,BatchName,HaveOnlyQuery);
			
			//数据源
			GridView_List.DataSource=TB;
			//绑定
			_GridViewStyle(GridView_List,20);
			// The grid is bound before the date boxes are set, so a first load already shows one
			// month of records.
			GridView_List.DataBind();

		}

	}
}
