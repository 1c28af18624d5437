/*
 * Lists all announcements for users of FunctionIndex.AnnouncementManage. _BeginRun binds the table
 * from _CallBoardManage._CallBoardManage_List to GridView_List, passing 20 to _GridViewStyle
 * before DataBind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.InfoFunction 
{
    public class CallBoardManage_Default : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            this._FunctionID = FunctionIndex.AnnouncementManage;

            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "公告管理" };

            // There is no IsPostBack check, so the grid is reloaded from _CallBoardManage_List on
            // every request, including postbacks.
            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Class._CallBoardManage cbm = new VALVIDEX.Class._CallBoardManage();
            DataTable sql = cbm._CallBoardManage_List();
            this.GridView_List.DataSource = sql;
            this._GridViewStyle(this.GridView_List,20);
            this.GridView_List.DataBind();
        }
    }
}
