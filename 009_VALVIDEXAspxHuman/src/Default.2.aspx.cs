/*
 * Manages which employees may see purchase prices. On first load, _BeginRun lists employees from
 * _Human._PriceManage_List and renders one checkbox per row from its IsLookBuyPrice flag. The save
 * click collects the checked boxes into a semicolon list, passes it to _PriceManage_Save, and then
 * rebuilds the grid.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_PriceManage_Default.
	/// </summary>
	public class Human_PriceManage_Default : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Ascx.Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.价格授权管理人;	
			Response.Expires = 0;					//增加此行，不缓存本页面
		
			this.Control_PageTitle._SetPageTitle = new string[]{"人事权限","价格授权管理"};
			if( !IsPostBack )this._BeginRun();
		}


		private void _BeginRun()
		{
			VALVIDEX.Class._Human _Human = new VALVIDEX.Class._Human();
			DataTable dtDATA = _Human._PriceManage_List();

			// The extra column holds raw checkbox HTML named Employee_ plus the ID. That is the
			// name prefix SaveInfo_ServerClick looks for.
			dtDATA.Columns.Add("LookBuyPriceChecked");
			for( int i = 0 ; i < dtDATA.Rows.Count ; i ++ )
			{
				int nEmployeeID = Convert.ToInt32( dtDATA.Rows[i]["EmployeeID"] );
				bool bIsLookBuyPrice = Convert.ToBoolean( dtDATA.Rows[i]["IsLookBuyPrice"] );
				string strChecked = bIsLookBuyPrice?"checked":"";

				dtDATA.Rows[i]["LookBuyPriceChecked"] = "<input type=\"checkbox\" value=\"" + nEmployeeID + "\" name=\"Employee_" + nEmployeeID + "\" " + strChecked + " style=\"border:0px\">";
			}
			
			this.GridView_List.DataSource = dtDATA;
			this._GridViewStyle( GridView_List );
			this.GridView_List.DataBind();
		}

		protected void SaveInfo_ServerClick(object sender, System.EventArgs e)
		{
			string strALLEmployeeID = "";
			// Browsers post only checked boxes, so the list holds just the employees to grant.
			// With boxes for IDs 3 and 7 checked it becomes "3;7;", and with none checked it stays
			// empty.
			for( int i = 0 ; i < Request.Form.Keys.Count ; i ++ )
			{
				if( Request.Form.Keys[i].IndexOf( "Employee_" ) == 0 )
				{
					int nEmployeeID = Convert.ToInt32( Request.Form[i] );
					strALLEmployeeID += nEmployeeID + ";";
				}
			}

			Class._Human bllHR = new VALVIDEX.Class._Human();
			bllHR._PriceManage_Save( strALLEmployeeID );

			// Rebinding is needed here because Page_Load calls _BeginRun only when the request is
			// not a postback.
			this._BeginRun();
		}
	}
}
