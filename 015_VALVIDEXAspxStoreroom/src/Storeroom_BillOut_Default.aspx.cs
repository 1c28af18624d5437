/*
 * Lists outbound bills so they can be given stock. On every load, it sets the page's function id
 * and title, asks _Storeroom for the bill list, applies the shared grid style and binds the table
 * to GridView_List. There is no IsPostBack branch, so the list is queried again on each request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VALVIDEX.Class;

namespace VALVIDEX.Aspx.Storeroom
{
    public class Storeroom_BillOut_Default : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected GridView GridView_List;
        protected HtmlForm Form1;
        #endregion

        #region 属性定义

        #region Profile
        /// <summary>
        /// Hides the base member with a typed view of Context.Profile; the cast throws
        /// InvalidCastException if the profile is of another class.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        #endregion

        #region 应用程序
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }


        #endregion
        #endregion

        #region 页面执行
        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.Storeroom_BillOut;
            // An Expires value of zero marks the response as stale at once, so the browser fetches
            // the list again instead of showing a cached copy.
            Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理", "出库单分配库存" };
            this._DefaultSet();
        }
        private void _DefaultSet()
        {
            _Storeroom Storeroom = new _Storeroom();
            DataTable dt = Storeroom._BillOut_List();
            this.GridView_List.DataSource = dt;
            this._GridViewStyle(GridView_List, 20);
            GridView_List.DataBind();
        }

        #endregion
    }
}
