/*
 * Builds and saves a profit-and-loss application for the storeroom rows whose IDs come in the
 * comma-separated StoreroomIDS query value. _BeginRun checks that each non-blank ID is an integer
 * and loads the rows with _ProfitAndLoss_List. It adds a ProfitAndLossType column holding a select
 * named ProfitAndLossType_{StoreroomID}, filled with options from _ProfitAndLoss_GetTypeList.
 * SubmitInfo_ServerClick pairs each posted ApplyNumber_{StoreroomID} with the type and
 * ApplyRemark_ fields of the same ID into Struct_ProfitAndLoss_Inventory records. It requires at
 * least one record, saves them with the shared Remark through _ProfitAndLoss_AddNew, and returns
 * 'ThisTrue' to the opener.
 */
namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_ProfitAndLoss_ApplyLook 的摘要说明
    ///</summary>
    public class Storeroom_ProfitAndLoss_ApplyLook : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// Remark 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        /// <summary>
        /// GridView_List 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        
        /// <summary>
        /// SubmitInfo 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlButton SubmitInfo;
        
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
            // This uses the CRM function ID like the apply search page, not the storeroom ID of
            // the bill pages.
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Crm_CrmInformation_Define;
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "添加库存损益申请"};
            // Only the key's presence is checked here. The format of the IDs is checked in
            // _BeginRun.
            if ((this.Request.QueryString["StoreroomIDS"] == null)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            this._BeginRun();
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            //处理参数
            string strStoreroomIDS = this.Request.QueryString["StoreroomIDS"].ToString();
            // Splitting "3,,7" gives "3", "" and "7". The empty piece passes the length test, but
            // "3,x" is rejected at "x".
            foreach (string strID in strStoreroomIDS.Split(',')) {
                int nID;
                // Parsed values are thrown away, and the raw string goes to _ProfitAndLoss_List.
                // Blank entries and spaces around IDs therefore reach it unchanged.
                if (strID.Trim().Length > 0 && !int.TryParse(strID.Trim(), out nID)) {
                    VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
                }
            }
            //读取数据
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            System.Data.DataTable dtData = objNet._ProfitAndLoss_List(strStoreroomIDS);
            // The type list is read once per request and shared by every row's selector.
            System.Data.DataTable dtDataType = objNet._ProfitAndLoss_GetTypeList();
            //组合type项
            System.Text.StringBuilder strTypeOption = new System.Text.StringBuilder();
            for (int i = 0; i < dtDataType.Rows.Count; i++) {
                int nProfitAndLossTypeID = System.Convert.ToInt32(dtDataType.Rows[i]["ProfitAndLossTypeID"]);
                string nProfitAndLossTypeName = dtDataType.Rows[i]["ProfitAndLossTypeName"].ToString();
                // Only the type name is HTML-encoded, because the numeric ID is inserted as it is.
                strTypeOption.Append(("<option value=\"" + (nProfitAndLossTypeID + ("\">" + (this.Server.HtmlEncode(nProfitAndLossTypeName) + "</option>")))));
            }
            // The column is added after the query, so the data layer does not need to return it.
            dtData.Columns.Add("ProfitAndLossType");
            for (int i = 0; i < dtData.Rows.Count; i++) {
                int nStoreroomID = System.Convert.ToInt32(dtData.Rows[i]["StoreroomID"]);
                // For StoreroomID 12 the cell holds <select name="ProfitAndLossType_12"> plus the
                // shared options and </select>. SubmitInfo_ServerClick reads that name back.
                dtData.Rows[i]["ProfitAndLossType"] = (("<select name=\"ProfitAndLossType_" + (nStoreroomID + ("\">" + (strTypeOption.ToString() + "</select>")))));
            }
            //加载
            this.GridView_List.DataSource = dtData;
            // This uses the single-argument form of the style helper.
            this._GridViewStyle(this.GridView_List);
            this.GridView_List.DataBind();
        }
        
        /// <summary>
        ///SubmitInfo_ServerClick 事件
        ///</summary>
        protected void SubmitInfo_ServerClick(object sender, System.EventArgs e) {
            //处理参数
            string strRemark = this.Request.Form["Remark"].ToString();
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            System.Collections.ArrayList objIDS = new System.Collections.ArrayList();
            // Each key starting with ApplyNumber_ adds its ID, so ApplyNumber_12 adds 12. A
            // non-numeric suffix throws FormatException.
            for (int i = 0; i < this.Request.Form.Keys.Count; i++) {
                string key = this.Request.Form.Keys[i].Trim();
                if (key.IndexOf("ApplyNumber_") == 0) {
                    int nStoreroomID = System.Convert.ToInt32(key.Replace("ApplyNumber_", ""));
                    objIDS.Add(nStoreroomID);
                }
            }
            // The array is sized to the collected IDs and filled in the same order, one record per
            // ID.
            VALVIDEX.Class._Storeroom.Struct_ProfitAndLoss_Inventory[] nStatus = new VALVIDEX.Class._Storeroom.Struct_ProfitAndLoss_Inventory[objIDS.Count];
            for (int i = 0; i < objIDS.Count; i++) {
                nStatus[i] = new VALVIDEX.Class._Storeroom.Struct_ProfitAndLoss_Inventory();
                int nStoreroomID = System.Convert.ToInt32(objIDS[i]);
                // A missing field converts to 0, and an empty or non-numeric one throws
                // FormatException.
                nStatus[i].nApplyNumber = System.Convert.ToInt32(this.Request.Form[("ApplyNumber_" + nStoreroomID)]);
                // Math.Abs turns a negative posted type ID positive, so -3 becomes 3. The
                // int.MinValue input throws OverflowException.
                nStatus[i].nProfitAndLossTypeID = System.Math.Abs(System.Convert.ToInt32(this.Request.Form[("ProfitAndLossType_" + nStoreroomID)]));
                nStatus[i].nStoreroomID = nStoreroomID;
                // If the ApplyRemark_ field for this ID is not posted, the indexer returns null
                // and ToString throws NullReferenceException.
                nStatus[i].strApplyRemark = this.Request.Form[("ApplyRemark_" + nStoreroomID)].ToString();
            }
            // When no ApplyNumber_ key is posted, the array is empty and this message is reached
            // before anything is saved.
            if ((nStatus.Length == 0)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("提交的申请数量至少得有一条！");
            }
            // The shared Remark and every per-row record are sent in one call.
            objNet._ProfitAndLoss_AddNew(strRemark, nStatus);
            // 'ThisTrue' is the value the opening window receives. The stock-in detail dialog
            // returns 'true' instead.
            this.ResponseWriteJavascriptEnd("window.returnValue='ThisTrue';window.close();");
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
                // This returns the HttpApplication object that serves the current request.
                return this.Context.ApplicationInstance;
            }
        }
    }
}
