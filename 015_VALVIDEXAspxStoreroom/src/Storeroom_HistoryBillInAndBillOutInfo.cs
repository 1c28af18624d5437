/*
 * Searches historical stock-in and stock-out bills by a bill keyword, a model code and a date
 * range. On every request Page_Load calls _BeginRun, which reads the four filters straight from
 * the posted form and queries _SelectHistoryInAndOutBill. When a field is missing, as on a first
 * load, it falls back to an empty keyword and model and to the range from one month ago to today.
 * The date boxes are filled only after the query, so the shown defaults and the queried defaults
 * are computed separately and must be kept in step.
 */
namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_HistoryBillInAndBillOutInfo 的摘要说明
    ///</summary>
    public class Storeroom_HistoryBillInAndBillOutInfo : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// InOutBillKey 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText InOutBillKey;
        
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
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Storeroom_StoreroomInformation_Define;
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "历史出入库单据查询"};
            // This runs before the IsPostBack block below, so on a first load the query cannot see
            // the box values set there and uses its own fallbacks.
            this._BeginRun();
            if ((!(this.IsPostBack))) {
                // Only on a first load does BeginTime get one month before today as yyyy-MM-dd. On
                // postbacks the user's typed value is kept.
                this.BeginTime.Value = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                this.EndTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            // A missing field becomes an empty string instead of null.
            string strInOutBillKey = ((this.Request.Form["InOutBillKey"] == null) ? "" : this.Request.Form["InOutBillKey"].ToString());
            // The model code is upper-cased before the query, so "ab12" is sent as "AB12".
            string strModelCode = ((this.Request.Form["ModelName"] == null) ? "" : this.Request.Form["ModelName"].ToString().ToUpper());
            // The date strings are passed to the data layer unparsed, in whatever form the user
            // typed them.
            string strBeginTime = ((this.Request.Form["BeginTime"] == null) ? System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : this.Request.Form["BeginTime"].ToString());
            string strEndTime = ((this.Request.Form["EndTime"] == null) ? System.DateTime.Now.ToString("yyyy-MM-dd") : this.Request.Form["EndTime"].ToString());
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            // All four filters go to the query on every request, including the first load, when
            // only the fallbacks apply.
            System.Data.DataTable dtData = objNet._SelectHistoryInAndOutBill(strInOutBillKey, strModelCode, strBeginTime, strEndTime);
            this.GridView_List.DataSource = dtData;
            // The helper gets 20 as its second argument, the same as the stock-in default list.
            this._GridViewStyle(this.GridView_List, 20);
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
