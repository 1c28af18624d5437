/*
 * Manages personal address groups: a grid lists them. The Add, Del and Modify handlers each call
 * _Address_SetTree with a mode number and set returnValue to 'true' for the opener. Each handler
 * then rebinds the grid.
 */
using System;
using System.Web.SessionState;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.Address
{
	/// <summary>
	/// Address_Tree_Set 通讯簿设置分页
	/// </summary>
	public  partial class Address_Tree_Set : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
	{
		protected void Page_Load(object sender, EventArgs e)
		{
            //没有缓存
            this.Response.Expires = 0;
            //当前页的模块索引
            _FunctionID = FunctionIndex.UserAddress;

            Control_PageTitle._SetPageTitle = new string[] {"信息功能","通讯录菜单设置"};

            //页面才开始，应该显示的数据
            if(!IsPostBack)
            {
                _BeginRun();
            }
		}

        /// <summary>
        /// 由页面的开始，显示文件夹列表
        /// </summary>
        private void _BeginRun()
        {
            VALVIDEX.Class._Address myadd = new VALVIDEX.Class._Address();
            System.Data.DataTable dt=myadd._Address_GetMyGroup();
            GridView_List.DataSource=dt;
            _GridViewStyle( GridView_List );
            GridView_List.DataBind();
            // Clears the group-name input, so the text just used for an add or rename is not shown
            // again.
            GroupName.Value="";
        }

        /// <summary>
        /// 添加新的文件夹
        /// </summary>
        protected void Add_ServerClick(object sender, EventArgs e)
        {
            string NewGroupName = Request.Form["GroupName"].Trim();
            VALVIDEX.Class._Address myadd = new VALVIDEX.Class._Address();
            // Mode 1 with group ID -1 adds a group; Del passes mode 3 with an empty name, and
            // Modify passes mode 2.
            myadd._Address_SetTree(-1, NewGroupName, 1);
            ResponseWriteJavascript("window.returnValue='true';");
            _BeginRun();
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        protected void Del_ServerClick(object sender, EventArgs e)
        {
            // GroupID comes from the posted form rather than the query string; a missing value
            // becomes 0 through Convert.ToInt32.
            int GroupId = Convert.ToInt32(Request.Form["GroupID"]);
            VALVIDEX.Class._Address myadd = new VALVIDEX.Class._Address();
            myadd._Address_SetTree(GroupId, "", 3);
            ResponseWriteJavascript("window.returnValue='true';");
            _BeginRun();
        }

        /// <summary>
        /// 修改文件夹
        /// </summary>
        protected void Modify_ServerClick(object sender, EventArgs e)
        {
            int GroupId = Convert.ToInt32(Request.Form["GroupID"]);
            string GroupName = Request.Form["GroupName"].Trim();
            VALVIDEX.Class._Address myadd = new VALVIDEX.Class._Address();
            myadd._Address_SetTree(GroupId, GroupName, 2);
            ResponseWriteJavascript("window.returnValue='true';");
            _BeginRun();
        }

	}
}
