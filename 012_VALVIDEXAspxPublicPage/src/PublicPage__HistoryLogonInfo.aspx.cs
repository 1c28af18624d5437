/*
 * Shows the user's logon history in a grid. _BeginRun fetches the rows from _GetHistoryLogonInfo,
 * adds a Week column holding the weekday name for each row's LogonTime, applies the shared grid
 * style and binds the grid. This happens on every load, postbacks included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.PublicPage
{
    public class PublicPage__HistoryLogonInfo : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected System.Web.UI.WebControls.GridView GridView_List;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.PublicPage;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[]{"查看我的最新的 50条 历史登陆情况"};

            _BeginRun();
        }

        private void _BeginRun()
        {
            Class._PublicDesktop _PublicDesktopObject = new Class._PublicDesktop();
            System.Data.DataTable _DataTable = _PublicDesktopObject._GetHistoryLogonInfo();

            // The array is indexed by DayOfWeek, where Sunday is 0, so it must start with Sunday.
            // For example, a Wednesday logon gives index 3.
            string[] _WeekString = new string[7]{"星期日","星期一","星期二","星期三","星期四","星期五","星期六"};

            // The column is added after the query, so it exists only in this in-memory table,
            // which must not already contain a column named Week.
            _DataTable.Columns.Add("Week");

            for (int _Count=0;_Count<_DataTable.Rows.Count;_Count++)
            {
                // Each LogonTime is converted to a DateTime and its DayOfWeek value selects the
                // name, so a value that cannot convert stops the page.
                _DataTable.Rows[_Count]["Week"] = _WeekString[Convert.ToInt16(Convert.ToDateTime(_DataTable.Rows[_Count]["LogonTime"]).DayOfWeek)];
            }

            GridView_List.DataSource = _DataTable;
            // The style is applied to the grid before DataBind renders the rows.
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
        }
    }
}
