/*
 * Adds an enquiry plan for the current user. Page_Load only sets the function and title, and
 * Submit_ServerClick does the work. It turns the typed model (with manufacturer), batch and
 * package names into ids, and reads the validity period and minimum quantity. It then stores the
 * record and redirects to the user's enquiry list.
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
	public class Price_AskPrice_MyQuery_Add : VALVIDEX.PublicClass._Public_Page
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
		protected System.Web.UI.HtmlControls.HtmlInputText Manufacturer;
		protected System.Web.UI.HtmlControls.HtmlInputText BatchName;
		protected System.Web.UI.HtmlControls.HtmlInputText Availability;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton AvailabilityType1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton AvailabilityType2;
		protected System.Web.UI.HtmlControls.HtmlInputText MinNumber;
		protected System.Web.UI.HtmlControls.HtmlInputText EnvelopName;
		protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
		protected System.Web.UI.HtmlControls.HtmlButton Submit;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_ASK_MY;

			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","我的询价计划请求","添加询价计划记录"};
		}

		protected void Submit_ServerClick(object sender, EventArgs e)
		{
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			string ManufacturerName=Request.Form["Manufacturer"].ToString();
			// Names typed by the user are turned into ids here; the model lookup also takes the
			// manufacturer name.
			int Inv_InfoID=RequestPage._GetInputID("型号",Request.Form["ModelName"].ToString(),ManufacturerName);
			int Inv_BatchID=RequestPage._GetInputID("批号",Request.Form["BatchName"].ToString());
			int Inv_EnvelopID=RequestPage._GetInputID("封装",Request.Form["EnvelopName"].ToString());
			// A non-numeric Availability, AvailabilityType or MinNumber throws here, before the
			// record is stored.
			int Availability=Convert.ToInt32(Request.Form["Availability"].ToString());
			int AvailabilityType=Convert.ToInt32(Request.Form["AvailabilityType"].ToString());
			int MinNumber=Convert.ToInt32(Request.Form["MinNumber"].ToString());

			// Type 1 values are multiplied by 24 (3 becomes 72), so the stored validity is in
			// hours, the unit the reply page adds to the creation time; any other type is stored
			// as entered.
			if(AvailabilityType==1)
			{
				Availability*=24;
			}

			string Remark=Request.Form["Remark"].ToString();
			int op_AutoID;
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			_Price._Ask_AddMyQuery(out op_AutoID,Inv_InfoID,Inv_BatchID,Inv_EnvelopID,Availability,MinNumber,Remark);

			// The redirect happens only after the insert returns, because an exception above skips
			// it.
			Response.Redirect("Price_AskPrice_MyQuery.aspx");
		}
	}
}
