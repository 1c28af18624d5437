/*
 * Renders the page-title bar: an icon, the label `当前页: `, the current branch name from
 * `strNowFilialeName`, and then each title segment joined by ` >> `. The array set through
 * `_SetPageTitle` replaces the one-item default and is read in `Page_Load`, so it must be set
 * before Load. Text selection on the label is blocked.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace VALVIDEX.Ascx
{
	/// <summary>
	///		Control_PageTitle 的摘要说明。
	/// </summary>
	public class Control_PageTitle : VALVIDEX.PublicClass._Public_Control
	{
		#region 任务定义区
		protected System.Web.UI.WebControls.Label PageTitle;
		/// <summary>
		/// The default shows a single segment until a caller supplies its own array.
		/// </summary>
		string[] strAPageTitle={"未知标题"};					//[非必须] 页面标题(按照先后次序，可添加无数个)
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

		#region 外部属性
		//设置页面标题导向
		public string[] _SetPageTitle
		{
			set{ strAPageTitle = (string[])value; }
		}
		#endregion

		#region 页面载入任务区
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			Response.Expires = 0;

			//当前标题
			System.Text.StringBuilder strCurrentTitle= new StringBuilder();
			strCurrentTitle.Append("<img src=\"" + VALVIDEX.PublicClass._Public_Control.strWebPath + "Images/Desktop/Title.gif\" style=\"position:relative;top:2px\"> ");
			strCurrentTitle.Append("当前页: ");
			strCurrentTitle.Append(VALVIDEX.PublicClass._Public_Control.strNowFilialeName + " >> ");

			// Segments are trimmed and separated only between items, for example `{"A","B"}` gives
			// `... >> A >> B`.
			for ( int i=0; i<strAPageTitle.Length; i++ )
			{
				strCurrentTitle.Append(strAPageTitle[i].Trim());
				if ( i != strAPageTitle.Length-1 ) strCurrentTitle.Append(" >> ");
			}

			// Returning false from `onselectstart` stops the browser from starting a text
			// selection on the title.
			PageTitle.Attributes["onselectstart"] = "return false;";
			PageTitle.Text = strCurrentTitle.ToString();
		}
		#endregion
	}
}
