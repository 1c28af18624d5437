/*
 * Lists quote bills, filtered by bill code, company, model and date range. Page_Load hides the add
 * button when the user lacks the add-quote function. Then, on every request, _BeginRun reads the
 * filters from the posted form, runs the query and binds the grid. Only the first load fills the
 * date boxes, with the same one-month default the query has already used.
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
	public class Price_QuotePrice_List : VALVIDEX.PublicClass._Public_Page
	{
		#region 创建控件
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText BillCode;
		protected System.Web.UI.HtmlControls.HtmlInputText CompanyName;
		protected System.Web.UI.HtmlControls.HtmlInputText ModelName;
		protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl EventButton;
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_QUOTE;
			// Viewing the list needs the quote function, but the add button also needs the
			// separate add-quote function.
			if(!_Function(VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_QUOTE_ADD)) 
			{
				EventButton.Visible=false;
			}

			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","报价信息列表"};
		
			_BeginRun();

			if(!this.IsPostBack)
			{
				BeginTime.Value=DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value=DateTime.Now.ToString("yyyy-MM-dd");
				
			}
		}
		private void _BeginRun()
		{
			// A missing field, as on the first load, means no filter for that value.
			string BillCode=Request.Form["BillCode"]==null?"":Request.Form["BillCode"].ToString();
			// Only the model name is upper-cased; the bill code and company name are passed as
			// typed.
			string ModelName=Request.Form["ModelName"]==null?"":Request.Form["ModelName"].ToString().ToUpper();
			// The default start is one month back, and it matches the value Page_Load writes into
			// the date box on the first load.
			string BeginTime=Request.Form["BeginTime"]==null?DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"):Request.Form["BeginTime"].ToString();
			string EndTime=Request.Form["EndTime"]==null?DateTime.Now.ToString("yyyy-MM-dd"):Request.Form["EndTime"].ToString();
			string CompanyName=Request.Form["CompanyName"]==null?"":Request.Form["CompanyName"].ToString();

			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			DataTable TB=_Price._Quote_ListInfo(BillCode,ModelName,BeginTime,EndTime,CompanyName);
			GridView_List.DataSource=TB;
			//绑定
			 _GridViewStyle(GridView_List,20);
			GridView_List.DataBind();

		}
	}
}
