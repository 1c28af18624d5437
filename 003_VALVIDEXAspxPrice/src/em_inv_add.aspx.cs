/*
 * Builds a page that creates a quote bill and its item rows. Every request adds the three extra
 * input-table columns, so the columns are in place on postbacks too, but only the first load sets
 * five default rows and fills the currency list. On submit it reads the remark, linkman and
 * currency. Then, inside one data-access scope, it writes the bill header, reads the posted grid
 * and adds one item per row under the new bill id, commits after the last row and redirects to the
 * quote list.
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
	public class Price_QuotePrice_AddNew : VALVIDEX.PublicClass._Public_Page
	{
		#region 创建控件
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
		protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
		protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{return (System.Web.HttpApplication)this.Context.ApplicationInstance;}
		}
		protected System.Web.UI.WebControls.DropDownList MoneyType;
		protected VALVIDEX.Ascx.Control_InputTable Control_InputTable;
		protected System.Web.UI.HtmlControls.HtmlButton Submit;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DropDownList DropDownList_Money;
		#endregion

		protected void Page_Load(object sender, EventArgs e)
		{
			_FunctionID=VALVIDEX.PublicClass._Public_Page.FunctionIndex.Price_QUOTE_ADD;
			//清除缓冲
			Response.Expires=0;
			Control_PageTitle._SetPageTitle=new string[]{"询价报价","报价信息列表","添加新的报价信息"};

			// These lines run on postbacks too, so the input table still has these columns when
			// the submit handler reads the grid back.
			Control_InputTable._AddTableNode=new string[]{"报价单价","货币","110"};
			Control_InputTable._AddTableNode=new string[]{"数量","数字"};
			Control_InputTable._AddTableNode=new string[]{"含税","选择","1"};
			if(!this.IsPostBack)
			{
				// Only the first load sets the row count and binds the currency list; on postback
				// the dropdown keeps its items through view state.
				Control_InputTable._DefaultRowCount=5;
				_DefaultRun();
			}
		}
		private void _DefaultRun()
		{
			//增加下拉列表
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			// Each item shows MoneyTypeName and posts MoneyTypeID, which the submit handler reads
			// back from Request.Form as an int.
			MoneyType.DataSource=RequestPage._GetMoneyTypeList();
			MoneyType.DataTextField="MoneyTypeName";
			MoneyType.DataValueField="MoneyTypeID";
			MoneyType.DataBind();

		}

		protected void Submit_ServerClick(object sender, EventArgs e)
		{
			// Trim is called on the raw form value, so a post without a Remark field throws before
			// anything is saved.
			string Remark=Request.Form["Remark"].Trim();

			int Count,ColumCount;
			string[,] ValueList,TitleList;
			//获取规格输入的值
			VALVIDEX.Class._Public_RequestPage RequestPage=new VALVIDEX.Class._Public_RequestPage();
			int op_CRMLinkmanID=RequestPage._GetCRMLinkmanID(2);

			VALVIDEX.Class._Price _Price=new VALVIDEX.Class._Price();
			int op_BillID,op_AutoID;

			// The local variable MoneyType hides the dropdown field, so the value comes from the
			// posted form by name.
			int MoneyType=Convert.ToInt32(Request.Form["MoneyType"]);

			//报价记录单和它的型号在同一事务中保存，有一个型号出错时都不保存
			using(VALVIDEX.Class._DataAccess._Begin())
			{
				//添加报价记录单
				_Price._Quote_AddBasicInfo(out op_BillID,op_CRMLinkmanID,Remark,MoneyType);
	
				// The grid is read after the header insert, so op_BillID already exists for every
				// item; Count is the number of rows the loop stores.
				RequestPage._GetInputTableValue(out Count,out ColumCount,out TitleList,out ValueList);

				for(int i=0;i<Count;i++)
				{
					// A non-numeric cell throws here, and the bill header and earlier items are
					// rolled back with it.
					int Inv_DicID=Convert.ToInt32(ValueList[i,0]);
					// Cells are read by position (0, then 2 to 7), so adding or reordering
					// input-table columns shifts these indexes.
					int Quantity=Convert.ToInt32(ValueList[i,2]);
					int InPoint=Convert.ToInt32(ValueList[i,3]);
					double SellPrice=Convert.ToDouble(ValueList[i,4]);
					int MinNumber=Convert.ToInt32(ValueList[i,5]);
					bool IsTax=Convert.ToBoolean(ValueList[i,6]);
					string Remark_Inv=ValueList[i,7].ToString();

					_Price._Quote_AddInventory(out op_AutoID,op_BillID,Inv_DicID,Quantity,InPoint,SellPrice,MinNumber,IsTax,Remark_Inv); 
				}
				// Commit comes after the last item, so any row that throws leaves the using block
				// without reaching it.
				VALVIDEX.Class._DataAccess._Commit();
			}

			// The redirect is reached only after a commit, because any exception above skips it.
			Response.Redirect("Price_QuotePrice_List.aspx");
		}

	}
}
