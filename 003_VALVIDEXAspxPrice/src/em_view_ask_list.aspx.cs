/*
 * Shows one of the user's own enquiries, read-only, with the replies it has received. Page_Load
 * writes an error when AskPriceQueryID is missing and then calls _BeginRun. _BeginRun loads the
 * header fields and the reply table in a single call, writes the header into table cells and binds
 * the replies to the grid. It uses the same loader and layout as the reply page, but it has no
 * expiry check, currency list or submit handler.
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
	public class Price_AskPrice_MyQuery_ReplyLook : VALVIDEX.PublicClass._Public_Page
	{
		#region 创建控件
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.HtmlControls.HtmlTableCell ModelName;
		protected System.Web.UI.HtmlControls.HtmlTableCell ManufacturerName;
		protected System.Web.UI.HtmlControls.HtmlTableCell BatchName;
		protected System.Web.UI.HtmlControls.HtmlTableCell EnvelopName;
		protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
		protected System.Web.UI.HtmlControls.HtmlTableCell Availability;
		protected System.Web.UI.HtmlControls.HtmlTableCell MinNumber;
		protected System.Web.UI.HtmlControls.HtmlTableCell OpEmployeeName;
		protected System.Web.UI.HtmlControls.HtmlTableCell Remark;
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_ASK_MY;
			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","我得询价计划请求","查看我得询价回复"};
			// Only absence is checked; a non-numeric id throws in Convert.ToInt32 inside
			// _BeginRun.
			if(Request.QueryString["AskPriceQueryID"]==null)
			{
				VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
			}

			_BeginRun();

		}

		private void _BeginRun()
		{
			int AskPriceQueryID=Convert.ToInt32(Request.QueryString["AskPriceQueryID"]);
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			DateTime OpTime;int Availability;int MinNumber;
			string ModelName,ManufacturerName,BatchName,EnvelopName,OpEmployeeName,Remark;
			// The header values come back as out parameters, while the returned table holds the
			// reply rows.
			DataTable TB=_Price._Ask_ListMyQueryReply(AskPriceQueryID,out ModelName,out ManufacturerName,out BatchName,out EnvelopName,out OpTime,out Availability,out MinNumber,out OpEmployeeName,out Remark);
			// Text typed by users is HTML-encoded before it is placed in InnerHtml.
			this.ModelName.InnerHtml=HttpUtility.HtmlEncode(ModelName);
			this.ManufacturerName.InnerHtml=HttpUtility.HtmlEncode(ManufacturerName)+"&nbsp;";
			this.BatchName.InnerHtml=HttpUtility.HtmlEncode(BatchName);
			this.EnvelopName.InnerHtml=HttpUtility.HtmlEncode(EnvelopName);
			this.CreateTime.InnerHtml=OpTime.ToString();
			// Availability is labelled in hours, the unit the enquiry add page stores after it
			// converts days (3 days becomes 72).
			this.Availability.InnerHtml=Availability.ToString()+" (小时)";
			this.MinNumber.InnerHtml=MinNumber.ToString();
			this.OpEmployeeName.InnerHtml=HttpUtility.HtmlEncode(OpEmployeeName);
			// The trailing &nbsp; keeps the remark cell from being empty when there is no remark.
			this.Remark.InnerHtml=HttpUtility.HtmlEncode(Remark)+"&nbsp;";

			//数据源
			GridView_List.DataSource=TB;
			//绑定
			_GridViewStyle(GridView_List);
			// The grid is rebound on every request, because Page_Load calls _BeginRun without a
			// postback check.
			GridView_List.DataBind();
		}
	}
}
