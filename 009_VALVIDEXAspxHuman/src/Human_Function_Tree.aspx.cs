/*
 * Hosts a department tree control under the personnel-rights function. Page_Load only tags the
 * page with that function and disables caching; unlike the organisation tree page, it does not set
 * _HaveClickDepartment.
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
    /// Human_Function_Tree 的摘要说明。
    /// </summary>
    public partial class Human_Function_Tree : _Public_Page
    {
		protected Control_DepartmentTree Control_DepartmentTree;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        ///用于页面加载事件
        ///</summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //定义模块标识
            _FunctionID = FunctionIndex.人事权限_人员权限;

            //清理页面缓存
            Response.Expires = 0;
        }
    }
}
