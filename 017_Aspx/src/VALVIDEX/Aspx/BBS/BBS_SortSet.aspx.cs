/*
 * Manages forum boards: it lists them in GridView_List and adds, renames or deletes one using the
 * BBSID and BBSName form fields. Each handler passes the values to the matching _BBS method and
 * then calls _BeginRun, which reloads the list and clears BBSName. Each handler also sets
 * window.returnValue to 'true' so the opener knows the boards changed. The page is tagged with
 * FunctionIndex.EmployeeForum_SortSet rather than the plain forum index.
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

namespace VALVIDEX.Aspx.BBS
{
    public class BBS_SortSet : _Public_Page
    {
        protected HtmlInputText SortName;
        protected HtmlButton AddSortEvent;
        protected HtmlInputText DelID;
        protected HtmlButton DelEvent;
        protected HtmlInputText ModifySortID;
        protected HtmlInputText ModifySortName;
        protected HtmlButton ModifyButtonEvent;
        protected HtmlButton DelEvents;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlInputText BBSID;
        protected HtmlInputText BBSName;
        protected HtmlButton BAddEvent;
        protected HtmlButton BModifyEvent;
        protected HtmlButton BDelEvent;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.EmployeeForum_SortSet;
            this.Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "员工交流论坛", "员工论坛板块管理" };

            // Postbacks skip the initial load because every handler reloads the grid after making
            // its change.
            if (!IsPostBack)
            {
                _BeginRun();
            }
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Class._BBS bbs = new VALVIDEX.Class._BBS();
            // The rows from _SortList are bound as they come. _GridViewStyle is applied to the
            // grid before DataBind.
            DataTable sql = bbs._SortList();
            this.GridView_List.DataSource = sql;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
            // Clearing the name box here means every reload, including the one after a rename,
            // leaves it empty.
            this.BBSName.Value = "";
        }

        protected void BAddEvent_ServerClick(object sender, EventArgs e)
        {
            // The name is trimmed before saving, so " News " is stored as "News".
            String BBSName = Request.Form["BBSName"].ToString().Trim();


            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._SortSet_Add(BBSName);

            this.BBSName.Value = "";
            _BeginRun();

            ResponseWriteJavascript("window.returnValue='true';");
        }

        protected void BModifyEvent_ServerClick(object sender, EventArgs e)
        {
            // Rename and delete both take the board id from the BBSID field; text that is not an
            // integer makes Convert.ToInt32 throw.
            Int32 SortID = Convert.ToInt32(Request.Form["BBSID"].ToString());
            String BBSName = Request.Form["BBSName"].ToString().Trim();


            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._SortSet_Modify(SortID, BBSName);
            _BeginRun();

            ResponseWriteJavascript("window.returnValue='true';");
        }

        /// <summary>
        /// 删除分类！
        /// </summary>
        protected void BDelEvent_ServerClick(object sender, EventArgs e)
        {
            int SortID = Convert.ToInt32(Request.Form["BBSID"].ToString());

            Class._BBS bbs = new VALVIDEX.Class._BBS();
            bbs._SortSet_Del(SortID);

            _BeginRun();
            ResponseWriteJavascript("window.returnValue='true';");
        }
    }
}
