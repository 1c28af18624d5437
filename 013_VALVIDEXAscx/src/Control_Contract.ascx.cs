/*
 * Renders a drop-down of contract templates followed by a script variable. `_BeginRun` reads the
 * list from `_GetContractList` and builds a select element: a leading "no template" option, then
 * one option per row with the title HTML-encoded. It then writes `ContractTextareaID` from the
 * value given to `_SetContractTextareaID`. The markup goes into the Label as raw text, so the
 * setter must be called before Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace VALVIDEX.Ascx
{
	/// <summary>
	///		Control_Contract 的摘要说明。
	/// </summary>
	public class Control_Contract : VALVIDEX.PublicClass._Public_Control
	{
		#region 任务定义区
		protected System.Web.UI.WebControls.Label ContractSelect;
		/// <summary>
		/// Stays empty unless set, in which case the script variable is an empty string.
		/// </summary>
		string  strContractTextareaID="";			//多行文本框ID
		#endregion

		#region 继承一些变量
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)Context.Profile; } 
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{ return this.Context.ApplicationInstance; } 
		}
		#endregion
	    #region 页面载入初始化区
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			Response.Expires = 0;

			_BeginRun();
		}
		#endregion
		
		#region 外部属性
		//设置合同模板改变时的ID
		public string _SetContractTextareaID
		{
			set{ strContractTextareaID = (string)value; }
		}

		#endregion
	    #region 私有方法
		private void _BeginRun()
		{
			//本类使用接口
			VALVIDEX.Class._Public_RequestPage VALVIDEX_Class = new VALVIDEX.Class._Public_RequestPage();
			System.Data.DataTable dtData = VALVIDEX_Class._GetContractList();

			System.Text.StringBuilder strResult = new StringBuilder();
			// The change handler GetSelectContractInfo is defined in Control_Contract.ascx; the field
			// posts as Public_Contract.
			strResult.Append("<select onchange=\"GetSelectContractInfo(this)\" name=\"Public_Contract\">");
			// Value -1 marks "no template"; as the first option it is the one selected by default.
			strResult.Append("<option value=\"-1\">[不选择(清空)任何模板]</option>");
			for ( int i=0; i<dtData.Rows.Count; i++ )
			{
				// `Convert.ToInt32` throws if a row's `ContractID` is `DBNull`.
				int ContractID = Convert.ToInt32(dtData.Rows[i]["ContractID"]);
				string ContractTitle = dtData.Rows[i]["ContractTitle"].ToString();

				strResult.Append("<option value=\"" + ContractID + "\">" + HttpUtility.HtmlEncode(ContractTitle) + "</option>");
			}
			strResult.Append("</select>");
			// The ID is written into a double-quoted JavaScript string as given.
			strResult.Append("<script language=\"javascript\">var ContractTextareaID = \"" + strContractTextareaID + "\";</script>");


			ContractSelect.Text = strResult.ToString();
		}

		#endregion
	}
}
