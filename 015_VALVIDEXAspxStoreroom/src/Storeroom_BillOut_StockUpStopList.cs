namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_BillOut_StockUpStopList 的摘要说明
    ///</summary>
    public class Storeroom_BillOut_StockUpStopList : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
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
            // All storeroom pages here share the Storeroom_StoreroomInformation_Define function
            // ID.
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Storeroom_StoreroomInformation_Define;
            // Setting Expires to zero asks the browser not to cache the page.
            this.Response.Expires = 0;
            // Only the title is set here. No list is loaded by this class.
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "备货完成出库列表"};
        }
        
        /// <summary>
        ///Profile 的摘要说明
        ///</summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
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
