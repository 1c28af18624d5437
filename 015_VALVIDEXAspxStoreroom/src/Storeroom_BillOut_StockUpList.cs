/*
 * Lists the stock-up entries of stock-out bills. Page_Load sets the storeroom function ID, turns
 * off response caching and sets a two-part title. It then calls _BeginRun, which binds the table
 * from _Storeroom._BillOut_StockUpList to GridView_List. No query string or form value is read, so
 * first loads and postbacks give the same result.
 */
namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_BillOut_StockUpList 的摘要说明
    ///</summary>
    public class Storeroom_BillOut_StockUpList : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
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
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Storeroom_StoreroomInformation_Define;
            // Expires = 0 makes the browser fetch the list again instead of showing a stale cached
            // copy.
            this.Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "查看备货列表"};
            // This call is not guarded by IsPostBack, so the data is read and bound on every
            // request.
            this._BeginRun();
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            System.Data.DataTable dtData = objNet._BillOut_StockUpList();
            this.GridView_List.DataSource = dtData;
            // This uses the single-argument form of the shared style helper, like the out-list
            // page.
            this._GridViewStyle(this.GridView_List);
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
