/*
 * Lets the user filter stock rows by storeroom position, model code and date range before choosing
 * rows for a profit-and-loss application. On a first load _BeginRun sets the date boxes to run
 * from three months ago to today. It also fills the position dropdown from _ListInfo_Tree and
 * makes a change of selection post the form. On every request it reads the filters from the posted
 * form and binds the result of _ListInfo_List, called with false as its last argument, to
 * GridView_List.
 */
namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_ProfitAndLoss_Apply 的摘要说明
    ///</summary>
    public class Storeroom_ProfitAndLoss_Apply : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// BatchName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText BatchName;
        
        /// <summary>
        /// Select0Info 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Select0Info;
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// DropDownList_StoreroomPosition 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList DropDownList_StoreroomPosition;
        
        /// <summary>
        /// ModelName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText ModelName;
        
        /// <summary>
        /// BeginTime 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        
        /// <summary>
        /// EndTime 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndTime;
        
        /// <summary>
        /// GridView_List 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        
        /// <summary>
        /// SaveSelectStoreroom 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText SaveSelectStoreroom;
        
        /// <summary>
        /// Form1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        ///Page_Load 事件
        ///</summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            this.Response.Expires = 0;
            // The profit-and-loss pages use the CRM function ID, not the storeroom one set by the
            // bill pages.
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Crm_CrmInformation_Define;
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库房管理",
                    "查询库房提交损益申请"};
            // This is called on every request because the grid is rebuilt from the current filters
            // each time.
            this._BeginRun();
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            //初始化时加载条件	
            if ((!(this.IsPostBack))) {
                this.BeginTime.Value = System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd");
                this.EndTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                this.DropDownList_StoreroomPosition.DataSource = objNet._ListInfo_Tree();
                this.DropDownList_StoreroomPosition.DataTextField = "HouseRoomName";
                this.DropDownList_StoreroomPosition.DataValueField = "StoreroomPositionID";
                this.DropDownList_StoreroomPosition.DataBind();
                // A change of position posts the form at once through document.all, an Internet
                // Explorer object model, and then calls the page script's DisabledButton.
                this.DropDownList_StoreroomPosition.Attributes["onchange"] = "document.all.Form1.submit();DisabledButton();";
            }
            //初始化数据
            int nStoreroomPositionID = ((this.Request.Form["DropDownList_StoreroomPosition"] == null) ? -1 : System.Convert.ToInt32(this.Request.Form["DropDownList_StoreroomPosition"]));
            // The model filter is upper-cased, so "ab12" is queried as "AB12".
            string strModelCode = ((this.Request.Form["ModelName"] == null) ? "" : this.Request.Form["ModelName"].ToString().ToUpper());
            // This three-month fallback matches the first-load value given to BeginTime above, so
            // the first query and the shown range agree. The two spots must change together.
            string strBeginTime = ((this.Request.Form["BeginTime"] == null) ? System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") : this.Request.Form["BeginTime"].ToString());
            string strEndTime = ((this.Request.Form["EndTime"] == null) ? System.DateTime.Now.ToString("yyyy-MM-dd") : this.Request.Form["EndTime"].ToString());
            // The date strings are passed on unparsed, and the final false argument is fixed on
            // this page.
            System.Data.DataTable dtData = objNet._ListInfo_List(nStoreroomPositionID, strModelCode, strBeginTime, strEndTime, false);
            this.GridView_List.DataSource = dtData;
            // The helper gets 15 as its second argument here, while the history and stock-in lists
            // pass 20.
            this._GridViewStyle(this.GridView_List, 15);
            this.GridView_List.DataBind();
        }
        
        /// <summary>
        ///Profile 的摘要说明
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // This is a direct cast, so it throws InvalidCastException if the context profile
                // is some other type.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance 的摘要说明
        ///</summary>
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
    }
}
