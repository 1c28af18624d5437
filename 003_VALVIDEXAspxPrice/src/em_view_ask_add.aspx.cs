/*
 * Builds a page for entering several price lines at once. Every request rebuilds the input table
 * (three extra columns, five default rows) and the currency list, so the posted grid has the same
 * layout when it is read back. On submit, each grid row is converted and saved as its own record.
 * All rows share the posted currency, spot flag and linkman. The rows are written inside one
 * data-access scope that is committed after the last row, and the browser is then sent to the
 * enquiry list.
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
	public class Price_MyAskPrice_AddNew : VALVIDEX.PublicClass._Public_Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_ASK;
			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","询价信息列表","添加价格信息"};

			// Unlike the quote entry page, setup runs on postbacks as well, so the columns, row
			// count and currency list are set on every request.
			_BeginRun();
		}
		private void _BeginRun()
		{
			//输入列表
			Control_InputTable._AddTableNode=new string[]{"报价单价","货币","110"};
			Control_InputTable._AddTableNode=new string[]{"最少数量","数字","80"};
			Control_InputTable._AddTableNode=new string[]{"含税","选择","1"};
			Control_InputTable._DefaultRowCount=5;

			//增加下拉列表
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			MoneyType.DataSource=RequestPage._GetMoneyTypeList();
			MoneyType.DataTextField="MoneyTypeName";
			MoneyType.DataValueField="MoneyTypeID";
			MoneyType.DataBind();
		}

		#region 创建控件
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		protected System.Web.UI.WebControls.DropDownList MoneyType;
		protected VALVIDEX.Ascx.Control_InputTable Control_InputTable;
		protected System.Web.UI.HtmlControls.HtmlButton SubmitEvent;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		protected void SubmitEvent_ServerClick(object sender, EventArgs e)
		{
			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			int op_CRMLinkmanID=RequestPage._GetCRMLinkmanID(1);

			int MoneyType=Convert.ToInt32(Request.Form["MoneyType"]);
			// Only 1 gives true; a missing field becomes 0 through Convert.ToInt32, so it gives
			// false.
			bool IsSpot=Convert.ToInt32(Request.Form["IsSpot"])==1?true:false;


			int Count,ColumCount;
			// This overload returns the grid directly; ValueList[i,j] is row i, column j, and
			// Count is the loop bound on rows.
			string[,] ValueList=RequestPage._GetInputTableValue(out Count,out ColumCount);

			int op_AutoID;
			// Each row is saved as its own record, all in one transaction, so a bad value in a later
			// row leaves none of the rows stored.
			using(VALVIDEX.Class._DataAccess._Begin())
			{
				for(int i=0;i<Count;i++)
				{
					// Cells are taken by position, 0 and 2 to 7; column 1 is not read here.
					int Inv_InfoID=Convert.ToInt32(ValueList[i,0]);
					int Inv_BatchID=Convert.ToInt32(ValueList[i,2]);
					int Inv_EnvelopID=Convert.ToInt32(ValueList[i,3]);
					double SellPrice=Convert.ToDouble(ValueList[i,4]);
					int Quantity=Convert.ToInt32(ValueList[i,5]);
					bool IsTax=Convert.ToBoolean(ValueList[i,6]);
					// Trim throws on a null cell, which ends the loop before the commit.
					string Remark=ValueList[i,7].Trim();
					_Price._Ask_AddNewQuery(out op_AutoID,Inv_InfoID,Inv_BatchID,Inv_EnvelopID,Quantity,SellPrice,MoneyType,IsSpot,IsTax,op_CRMLinkmanID,Remark);
				}
				// The commit is reached only when every row has converted and saved.
				VALVIDEX.Class._DataAccess._Commit();
			}

			Response.Redirect("Price_MyAskPrice_List.aspx");

		}
	}
}
