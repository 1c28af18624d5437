/*
 * Shows a stock list that can be filtered. On the first GET, the date boxes default to the last
 * three months and the storeroom position list is bound, with a change handler that submits the
 * form. On every request, postback or not, the filters are then read straight from Request.Form,
 * with the same defaults when a field is absent. The result of _ListInfo_List is bound to the
 * grid.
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
    public class Storeroom_ListInfo_List : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        #region 控件定义
        protected HtmlInputText BatchName;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected DropDownList DropDownList_StoreroomPosition;
        protected HtmlInputText ModelName;
        protected HtmlInputText BeginTime;
        protected HtmlInputText EndTime;
        protected HtmlInputCheckBox Select0Info;
        protected GridView GridView_List;
        protected HtmlForm Form1;
        #endregion

        #region 属性定义
        #region Profile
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
        /// <summary>
        /// 页面加载执行的动作
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.Storeroom_ListInfo;           
            Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle =
                new string[] { "库存管理", "查看库存信息" }; 
            this._BeginRun();
        }
        /// <summary>
        /// 动作执行
        /// </summary>
        private void _BeginRun()
        {
            _Storeroom Storeroom = new _Storeroom();
            if(! this.IsPostBack)
            {
                this.BeginTime.Value = DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd");
                this.EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
                this.DropDownList_StoreroomPosition.DataSource = Storeroom._ListInfo_Tree();
                this.DropDownList_StoreroomPosition.DataTextField = "HouseRoomName";
                this.DropDownList_StoreroomPosition.DataValueField = "StoreroomPositionID";
                this.DropDownList_StoreroomPosition.DataBind();
                // Changing the position posts the whole form at once, so the list refreshes
                // without a button press.
                this.DropDownList_StoreroomPosition.Attributes["onchange"] 
                    = "document.all.Form1.submit();DisabledButton();";
            }
            // On a first GET there are no form fields, so position -1, an empty model name and the
            // three-month window are passed.
            int iStoreroomPositionID = Request.Form["DropDownList_StoreroomPosition"] == null ? -1 : Convert.ToInt32(Request.Form["DropDownList_StoreroomPosition"]);
            // Model text is uppercased before querying.
            string sModelName = Request.Form["ModelName"]==null ? "" : Request.Form["ModelName"].ToString().ToUpper();
            string sBeginTime = Request.Form["BeginTime"]==null? DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
            string sEndTime = Request.Form["EndTime"] == null?DateTime.Now.ToString("yyyy-MM-dd"): Request.Form["EndTime"].ToString();
            // Browsers post a checkbox only when it is ticked, so the field's presence alone
            // yields true.
            bool bSelect0Info = (this.Request.Form["Select0Info"]==null?0:1)!=0;
            DataTable dt = Storeroom._ListInfo_List(iStoreroomPositionID,sModelName,sBeginTime,sEndTime,bSelect0Info);
            this.GridView_List.DataSource = dt;
            this._GridViewStyle(GridView_List, 20);
            this.GridView_List.DataBind();
            // Without the buy-price permission, column index 10 is hidden after binding. This
            // depends on the column order in the page markup, so adding or moving columns there
            // changes which column is hidden.
            if (!this._Function(FunctionIndex.Storeroom_BuyPrice))//进货单价
            {
                GridView_List.Columns[10].Visible = false;
            }
        }
        #endregion
    }
}
