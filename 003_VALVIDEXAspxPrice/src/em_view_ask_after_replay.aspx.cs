/*
 * Shows one price enquiry with its replies and lets the user add a reply. Page_Load writes an
 * error when AskPriceQueryID is absent from the query string. Otherwise _BeginRun loads the
 * enquiry header and reply table in one call and fills the header cells. It also hides the reply
 * form once the enquiry has expired, and binds the grid and currency list on every request. The
 * submit handler reads the reply fields and stores them against the same AskPriceQueryID. It then
 * answers with a script that sets window.returnValue and closes the window.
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
	public class Price_AskPrice_ReplyQuery : VALVIDEX.PublicClass._Public_Page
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
		protected System.Web.UI.HtmlControls.HtmlTableCell QueryMinNumber;
		protected System.Web.UI.HtmlControls.HtmlTableCell OpEmployeeName;
		protected System.Web.UI.HtmlControls.HtmlTableCell QueryRemark;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
		protected System.Web.UI.HtmlControls.HtmlInputText SellPrice;
		protected System.Web.UI.WebControls.DropDownList MoneyType;
		protected System.Web.UI.HtmlControls.HtmlInputText MinNumber;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox IsTax;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox IsSpot;
		protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
		protected System.Web.UI.HtmlControls.HtmlButton SubmitEventQuery;
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		protected System.Web.UI.HtmlControls.HtmlGenericControl QueryEvent;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlTableCell Td1;
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_AskPrice;
			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","回复询价计划请求","答复询价计划"};
			// Only a missing parameter is caught; a present but non-numeric value throws later in
			// Convert.ToInt32.
			if(Request.QueryString["AskPriceQueryID"]==null)
			{
				VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
			}

			_BeginRun();
		}

		private void _BeginRun()
		{
			int AskPriceQueryID=Convert.ToInt32(Request.QueryString["AskPriceQueryID"]);
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			DateTime OpTime;int Availability;int MinNumber;
			string ModelName,ManufacturerName,BatchName,EnvelopName,OpEmployeeName,Remark;
			// One call returns the reply rows as the table and the enquiry's header fields as out
			// parameters.
			DataTable TB=_Price._Ask_ListMyQueryReply(AskPriceQueryID,out ModelName,out ManufacturerName,out BatchName,out EnvelopName,out OpTime,out Availability,out MinNumber,out OpEmployeeName,out Remark);
			// Text values are HTML-encoded before they go into InnerHtml; the time and numbers are
			// formatted directly.
			this.ModelName.InnerHtml=HttpUtility.HtmlEncode(ModelName);
			// The trailing &nbsp; keeps the cell from being empty when the manufacturer or remark
			// is blank.
			this.ManufacturerName.InnerHtml=HttpUtility.HtmlEncode(ManufacturerName)+"&nbsp;";
			this.BatchName.InnerHtml=HttpUtility.HtmlEncode(BatchName);
			this.EnvelopName.InnerHtml=HttpUtility.HtmlEncode(EnvelopName);
			this.CreateTime.InnerHtml=OpTime.ToString();
			// Availability is a number of hours, the same unit the expiry check adds to OpTime.
			this.Availability.InnerHtml=Availability.ToString()+" (小时)";
			this.QueryMinNumber.InnerHtml=MinNumber.ToString();
			this.OpEmployeeName.InnerHtml=HttpUtility.HtmlEncode(OpEmployeeName);
			this.QueryRemark.InnerHtml=HttpUtility.HtmlEncode(Remark)+"&nbsp;";

			//判断是否过期
			if(OpTime.AddHours(Availability)<DateTime.Now)
			{
				QueryEvent.Visible=false;
			}

			//数据源
			GridView_List.DataSource=TB;
			//绑定
			_GridViewStyle(GridView_List);
			GridView_List.DataBind();

			

			//增加下拉列表
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			// The currency list is bound on every request, postbacks included, because _BeginRun
			// runs unconditionally.
			MoneyType.DataSource=RequestPage._GetMoneyTypeList();
			MoneyType.DataTextField="MoneyTypeName";
			MoneyType.DataValueField="MoneyTypeID";
			MoneyType.DataBind();
		}

		protected void SubmitEventQuery_ServerClick(object sender, EventArgs e)
		{
			double SellPrice=Convert.ToDouble(Request.Form["SellPrice"]);
			int MoneyType=Convert.ToInt32(Request.Form["MoneyType"]);
			// An empty MinNumber becomes 0, and so does a missing one, because Convert.ToInt32
			// returns 0 for a null string; non-numeric text throws.
			int MinNumber=Request.Form["MinNumber"]==""?0:Convert.ToInt32(Request.Form["MinNumber"]);
			// Checkboxes post only when ticked, so each flag depends only on whether its field is
			// present.
			bool IsTax=Request.Form["IsTax"]==null?false:true;
			bool IsSpot=Request.Form["IsSpot"]==null?false:true;

			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			int op_CRMLinkmanID=RequestPage._GetCRMLinkmanID(2);
			string Remark=Request.Form["Remark"].ToString();
			
			int op_AutoID=0;
			// The id is read from the query string again; the postback goes to the same URL, so
			// the parameter is still there.
			int AskPriceQueryID=Convert.ToInt32(Request.QueryString["AskPriceQueryID"]);
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			_Price._Ask_RestoreQuery(out op_AutoID,AskPriceQueryID,MinNumber,SellPrice,MoneyType,IsSpot,IsTax,op_CRMLinkmanID,Remark);

			// Instead of redirecting, the response sets window.returnValue to the string 'true'
			// and closes the window.
			ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
		}
	}
}
