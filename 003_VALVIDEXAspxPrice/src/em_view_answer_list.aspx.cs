/*
 * Lists replies to price enquiries, filtered by the search form. Every load, postbacks included,
 * reads the filters straight from Request.Form, runs the query and binds the grid, so the search
 * button needs no handler of its own. On the first load no fields are posted, so the query uses no
 * model filter and the last month. After that the date boxes are filled with the same range for
 * display.
 */
using System;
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
	public class Price_AskPrice_ReplyList : VALVIDEX.PublicClass._Public_Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_AskPrice;
			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","回复询价计划请求"};
		
			// This runs before the date boxes are filled, so on the first load the query takes its
			// dates from the defaults in _BeginRun and not from the controls.
			_BeginRun();

			if(!this.IsPostBack)
			{
				BeginTime.Value=DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value=DateTime.Now.ToString("yyyy-MM-dd");
				
			}
		}
		private void _BeginRun()
		{
			// The model name is upper-cased before the query; a missing field means no model
			// filter.
			string ModelName=Request.Form["ModelName"]==null?"":Request.Form["ModelName"].ToString().ToUpper();
			string BeginTime=Request.Form["BeginTime"]==null?DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"):Request.Form["BeginTime"].ToString();
			string EndTime=Request.Form["EndTime"]==null?DateTime.Now.ToString("yyyy-MM-dd"):Request.Form["EndTime"].ToString();
			// A non-numeric SelectType throws here; a missing one becomes 0.
			int SelectType=Request.Form["SelectType"]==null?0:Convert.ToInt32(Request.Form["SelectType"]);
			// A checkbox posts its name only when ticked, so the flag depends only on whether the
			// field is present.
			bool ReadonlyMy=Request.Form["ReadonlyMy"]==null?false:true;

			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();

			GridView_List.DataSource=_Price._Ask_ReplyList(ModelName,BeginTime,EndTime,SelectType,ReadonlyMy);
			//绑定
			_GridViewStyle(GridView_List,20);
			GridView_List.DataBind();

		}

		#region 创建控件
		protected System.Web.UI.HtmlControls.HtmlInputText BatchName;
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
		protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.HtmlControls.HtmlSelect SelectType;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox ReadonlyMy;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion
	}
}
