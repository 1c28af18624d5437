/*
 * Offers a form for creating a role. _BeginRun runs on every request and renders the role-type
 * cell as a select between a public role (1) and a branch role (0) when the user holds the
 * add-public-role right, or as fixed branch-role text otherwise. SubmitEvent_ServerClick reads the
 * name, memo and chosen type, creates the role through _Human._Role_AddNew, and closes the window
 * with window.returnValue set to 'true'.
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
    using VALVIDEX.Class;
    using VALVIDEX.Ascx;
    using System.Text;

    /// <summary>
    /// Human_Role_AddNew 的摘要说明。
    /// </summary>
    public partial class Human_Role_AddNew : _Public_Page
    {
        protected Control_PageTitle Control_PageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText RoleName;
        protected System.Web.UI.HtmlControls.HtmlTableCell RoleType;
        protected System.Web.UI.HtmlControls.HtmlTextArea RoleMemo;
        protected System.Web.UI.HtmlControls.HtmlButton SubmitEvent;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// 用于页面加载事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //定义模块标识
            _FunctionID = FunctionIndex.人事权限_角色管理;

            //清理页面缓存
            Response.Expires = 0;

            //填充导航栏
            Control_PageTitle._SetPageTitle = new string[] { "人事权限", "角色管理", "添加一个新的分公司角色" };

            //开始程序
            _BeginRun();
        }

        #region "private void _BeginRun()	开始运行程序"
        /// <summary>
        /// 用于开始运行程序
        /// </summary>
        private void _BeginRun()
        {
            //===权限判断===
            if(_Function(FunctionIndex.人事权限_添加公共角色))
            {
                // The select is written as raw HTML into the cell and posted under the name
                // RoleTypeID, where option value 1 is the public role.
                StringBuilder SB = new StringBuilder();
                SB.Append("<select name=\"RoleTypeID\">");
                SB.Append("<option value=\"1\">公共角色</option>");
                SB.Append("<option value=\"0\">分公司角色</option>");
                SB.Append("</select>");

                RoleType.InnerHtml = SB.ToString();
            }
            else 
            {
                RoleType.InnerHtml = "分公司角色";
            }
        }


        #endregion

        /// <summary>
		/// 新增一个角色后续处理程序
		/// </summary>
        protected void SubmitEvent_ServerClick(object sender, System.EventArgs e)
        {
            bool comPublic = false;
            // The right is checked again here, so a posted RoleTypeID is ignored without the right
            // and the role stays a branch role. With the right, 1 gives a public role and 0 gives
            // a branch role.
            if(_Function(FunctionIndex.人事权限_添加公共角色) && Request.Form["RoleTypeID"] != null)
            {
                comPublic = Convert.ToInt32(Request.Form["RoleTypeID"]) == 1;
            }

            // Both fields must be posted, because ToString on a missing entry throws
            // NullReferenceException.
            string roleName = Request.Form["RoleName"].ToString();
            string roleMemo = Request.Form["RoleMemo"].ToString();
            int roleID;

            //执行代码
            _Human cls = new _Human();
            cls._Role_AddNew(out roleID, roleName, roleMemo, comPublic);

            //返回值
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
