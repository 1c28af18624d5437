/*
 * Hosts the department tree for organisation management. Page_Load tags the page with the
 * organisation function, disables caching, and turns on the tree control's _HaveClickDepartment
 * flag before the control renders.
 */
namespace VALVIDEX.Aspx.Human
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using VALVIDEX.PublicClass;
    using VALVIDEX.Ascx;

    /// <summary>
    /// Human_Department_Tree 的摘要说明。
    /// </summary>
    public partial class Human_Department_Tree : _Public_Page
    {
		protected Control_DepartmentTree Control_DepartmentTree;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		///用于页面加载事件
		///</summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//定义模块标识
            _FunctionID = FunctionIndex.人事权限_组织管理;

            //清理页面缓存
            Response.Expires = 0;

            //授权部门链接模式为点击第二次链接页面
            Control_DepartmentTree._HaveClickDepartment = true;
        }
    }
}
