/*
 * Sets the base page's function ID to FunctionIndex.职能管理 and turns off caching; it loads no data.
 */
using System;

namespace VALVIDEX.Aspx.Human
{
	/// <summary>
	/// Human_Function_Default.
	/// </summary>
	public class Human_Function_Default : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			_FunctionID = FunctionIndex.职能管理;	
			Response.Expires = 0;					//增加此行，不缓存本页面
			
		}

	}
}
