/*
 * Shows the logon restrictions returned by _Human._LogonRestrict_List in a grid. Page_Load tags
 * the page with the logon-restriction function, disables caching and sets the breadcrumb. It then
 * calls _BeginRun on every request, postbacks included, which binds the table through the shared
 * _GridViewStyle helper.
 */
namespace VALVIDEX.Aspx.Human
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using VALVIDEX.PublicClass;
    using VALVIDEX.Class;
    using VALVIDEX.Ascx;

	/// <summary>
    /// Human_LogonRestrict_Default 的摘要说明。
	/// </summary>
    public partial class Human_LogonRestrict_Default : _Public_Page
	{
		protected Control_PageTitle Control_PageTitle;
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//清理页面缓存
			Response.Expires = 0;

			//定义模块标识
			_FunctionID = FunctionIndex.人事权限_登录限制;

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "员工登陆限制", "查看修改登陆限制" };

            //开始程序
			_BeginRun();
		}

        #region "private void  _BeginRun()	开始运行程序"
        /// <summary>
		/// 用于开始运行程序
		/// </summary>
		private void _BeginRun()
		{
            //载入数据
            _Human cls = new _Human();
            DataTable DT = cls._LogonRestrict_List();

            GridView_List.DataSource = DT;
            // Unlike the role list, which calls the helper with the grid alone, this call passes
            // 20 as a second argument.
            _GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }
        #endregion
    }
}
