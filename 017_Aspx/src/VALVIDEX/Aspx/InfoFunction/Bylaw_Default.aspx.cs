/*
 * Lists the rules and regulations in GridView_List for users of FunctionIndex.ManagerForum.
 * _BeginRun runs on every request and binds the table from _Bylaw._Bylaw_List, passing 20 to
 * _GridViewStyle. It then hides the add link and the grid's fourth column when
 * _Function(FunctionIndex.ManagerForum_AddEvent) is false.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.InfoFunction 
{
    public class Bylaw_Default : _Public_Page
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlGenericControl AddEvent;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.ManagerForum;
            this.Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "信息功能", "规章制度" };

            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Class._Bylaw _BY = new VALVIDEX.Class._Bylaw();

            DataTable tab = _BY._Bylaw_List();

            this.GridView_List.DataSource = tab;
            this._GridViewStyle(this.GridView_List, 20);
            this.GridView_List.DataBind();

            if (!this._Function(FunctionIndex.ManagerForum_AddEvent))
            {
                this.AddEvent.Visible = false;
                // Columns is zero-based, so index 3 is the fourth column, and the grid markup must
                // define at least four columns.
                this.GridView_List.Columns[3].Visible = false;
            }
        }
    }
}
