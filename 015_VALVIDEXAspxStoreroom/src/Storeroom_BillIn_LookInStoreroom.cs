/*
 * Shows one pending stock-in bill and records its receipt. Page_Load requires InBillId and
 * BillTypeID in the query string. _BeginRun fills the header cells through the ref outputs of
 * _BillIn_Inventory_List, and for every type but 11 it puts a position selector from
 * _GetPositionAddress into each row. On postback, Submit_ServerClick rebuilds one record per item
 * from form keys shaped Remark_{InventoryID}_{StoreroomID} and pairs each with the posted
 * StoreroomPositionID_ and Position_ fields. It saves them through _BillInEvent, starts a buy or
 * sell flow chosen by bill type, then returns 'true' to the opener and closes the window.
 */
namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_BillIn_LookInStoreroom 的摘要说明
    ///</summary>
    public class Storeroom_BillIn_LookInStoreroom : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        /// <summary>
        /// InBillCode 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell InBillCode;
        
        /// <summary>
        /// BillTypeName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell BillTypeName;
        
        /// <summary>
        /// CreateTime 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
        
        /// <summary>
        /// CompanyName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CompanyName;
        
        /// <summary>
        /// TradeTypeName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TradeTypeName;
        
        /// <summary>
        /// OpEmployeeName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell OpEmployeeName;
        
        /// <summary>
        /// Remark 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        /// <summary>
        /// Label_Info 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label_Info;
        
        /// <summary>
        /// GridView_List 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        
        /// <summary>
        /// Submit 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlButton Submit;
        
        /// <summary>
        /// Form1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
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

        /// <summary>
        ///Page_Load 事件
        ///</summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            // This page shares the function ID used by the other storeroom bill pages, while the
            // profit-and-loss pages use the CRM one.
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.Storeroom_StoreroomInformation_Define;
            this.Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "查看待入库单",
                    "查看待入库单详细资料"};
            // The check only tests that the keys are present. A non-numeric value passes here and
            // later throws FormatException in Convert.ToInt32.
            if (((this.Request.QueryString["InBillId"] == null) 
                        || (this.Request.QueryString["BillTypeID"] == null))) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("非法请求！");
            }
            // On a postback, Page_Load and so this call run before Submit_ServerClick, so the grid
            // is bound again ahead of the save.
            this._BeginRun();
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // for values beyond the Int32 range.
            int nInBillId = System.Convert.ToInt32(this.Request.QueryString["InBillId"]);
            int nBillTypeID = System.Convert.ToInt32(this.Request.QueryString["BillTypeID"]);
            // Only types 10, 11 and 12 are accepted. In Submit_ServerClick, 10 starts the purchase
            // flow, 11 the sales-return flow, and 12 starts no flow.
            if (!(nBillTypeID == 10 || nBillTypeID == 11 || nBillTypeID == 12)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误得入库类型！");
            }
            // These are the starting values for the ref outputs. If the callee leaves them as they
            // are, the cells stay empty.
            string strInBillCode = "";
            string strBillTypeName = "";
            string strCompanyName = "";
            string strTradeTypeName = "";
            string strOpEmployeeName = "";
            // If the callee does not set this value, it stays DateTime.MinValue and the cell shows
            // 0001年01月01日.
            System.DateTime objCreateTime = new System.DateTime();
            VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
            // One call returns the item rows and also fills the six header values through the ref
            // parameters.
            System.Data.DataTable dtData = objStoreroom._BillIn_Inventory_List(nInBillId,
                    nBillTypeID, ref strInBillCode, ref strBillTypeName, ref strCompanyName,
                    ref strTradeTypeName, ref strOpEmployeeName, ref objCreateTime);
            // Each header string is HTML-encoded before it goes into InnerHtml, so characters such
            // as < or & in a name show as literal text and are not parsed as markup.
            this.InBillCode.InnerHtml = this.Server.HtmlEncode(strInBillCode);
            this.BillTypeName.InnerHtml = this.Server.HtmlEncode(strBillTypeName);
            this.CompanyName.InnerHtml = this.Server.HtmlEncode(strCompanyName);
            this.TradeTypeName.InnerHtml = this.Server.HtmlEncode(strTradeTypeName);
            this.OpEmployeeName.InnerHtml = this.Server.HtmlEncode(strOpEmployeeName);
            // The format puts the literal 年, 月 and 日 characters after a four-digit year and a
            // zero-padded month and day.
            this.CreateTime.InnerHtml = objCreateTime.ToString("yyyy年MM月dd日");
            // Rows of type 11 get no position selector from this page, so their PositionAddress is
            // whatever the data layer returned.
            if (nBillTypeID != 11) {
                //读取该库存储哪些库房
                VALVIDEX.Class._Public_RequestPage objNetPage = new VALVIDEX.Class._Public_RequestPage();
                // The position table is read once and reused for every row, so each row's selector
                // offers the same options.
                System.Data.DataTable dtData_PositionInfo = objNetPage._GetStoreroomInfo();
                //组合
                for (int i = 0; i < dtData.Rows.Count; i++) {
                    // A DBNull InventoryID makes Convert.ToInt32 throw InvalidCastException.
                    int nInventoryID = System.Convert.ToInt32(dtData.Rows[i]["InventoryID"]);
                    // The DataTable must already have a PositionAddress column, because the row
                    // indexer throws ArgumentException for an unknown column name.
                    dtData.Rows[i]["PositionAddress"] = this._GetPositionAddress(nInventoryID, dtData_PositionInfo);
                }
            }
            this.GridView_List.DataSource = dtData;
            // This uses the one-argument style call, unlike the default list page, which passes
            // 20.
            this._GridViewStyle(this.GridView_List);
            this.GridView_List.DataBind();
        }
        
        /// <summary>
        ///_GetPositionAddress 的摘要说明
        ///</summary>
        private string _GetPositionAddress(int nInventoryID, System.Data.DataTable dtDATA) {
            // This builds raw select markup whose name is what Submit_ServerClick looks up. For
            // inventory 57 and positions (3, "A-1") and (4, "B-2") it returns <select
            // name="StoreroomPositionID_57"><option value="3">A-1</option><option
            // value="4">B-2</option></select>.
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            objStringBuilder.Append(("<select name=\"StoreroomPositionID_" + (nInventoryID + "\">")));
            for (int i = 0; i < dtDATA.Rows.Count; i++) {
                int nStoreroomPositionID = System.Convert.ToInt32(dtDATA.Rows[i]["StoreroomPositionID"]);
                string strRoomPosition = dtDATA.Rows[i]["RoomPosition"].ToString();
                // Only the position text is HTML-encoded, because the ID is an int and cannot
                // carry markup.
                objStringBuilder.Append(("<option value=\"" + (nStoreroomPositionID + ("\">" + (this.Server.HtmlEncode(strRoomPosition) + "</option>")))));
            }
            objStringBuilder.Append("</select>");
            return objStringBuilder.ToString();
        }
        
        /// <summary>
        ///Submit_ServerClick 事件
        ///</summary>
        protected void Submit_ServerClick(object sender, System.EventArgs e) {
            // The IDs are read again from the query string, which the postback to this page still
            // carries.
            int nInBillId = System.Convert.ToInt32(this.Request.QueryString["InBillId"]);
            int nBillTypeID = System.Convert.ToInt32(this.Request.QueryString["BillTypeID"]);
            // If the Remark field is not posted, the indexer returns null and Trim throws
            // NullReferenceException.
            string strRemark = this.Request.Form["Remark"].Trim();
            System.Collections.ArrayList objInventoryInfo = new System.Collections.ArrayList();
            // Every posted key is scanned. The plain Remark key has no underscore, so it fails the
            // prefix test and is not turned into an item.
            for (int i = 0; i < this.Request.Form.Keys.Count; i++) {
                string key = this.Request.Form.Keys[i].Trim();
                if (key.IndexOf("Remark_") == 0) {
                    VALVIDEX.Class._Storeroom.Struct_BillIn_Inventory objTemp;
                    objTemp = new VALVIDEX.Class._Storeroom.Struct_BillIn_Inventory();
                    // For key Remark_57_9, Split('_') gives Remark, 57 and 9, so InventoryID is 57
                    // and StoreroomID is 9. A key with fewer than three parts throws
                    // IndexOutOfRangeException.
                    int nInventoryID = System.Convert.ToInt32(key.Split('_')[1]);
                    int nStoreroomID = System.Convert.ToInt32(key.Split('_')[2]);
                    objTemp.nInventoryID = nInventoryID;
                    objTemp.nStoreroomID = nStoreroomID;
                    // Form[i] is the value at the same index as Keys[i], which is this item's
                    // remark.
                    objTemp.strRemark = this.Request.Form[i].Trim();
                    // The lookup name matches the select built by _GetPositionAddress. When no
                    // such field is posted, as for rows without a selector, the position is stored
                    // as -1.
                    if ((this.Request.Form[("StoreroomPositionID_" + nInventoryID)] != null)) {
                        objTemp.nStoreroomPositionID = System.Convert.ToInt32(this.Request.Form[("StoreroomPositionID_" + nInventoryID)]);
                    }
                    else {
                        objTemp.nStoreroomPositionID = -1;
                    }
                    // Depositary starts as an empty string, so it is never null even when no
                    // Position_ field is posted.
                    objTemp.strDepositary = "";
                    if ((this.Request.Form[("Position_" + nInventoryID)] != null)) {
                        objTemp.strDepositary = this.Request.Form[("Position_" + nInventoryID)].Trim();
                    }
                    objInventoryInfo.Add(objTemp);
                }
            }
            VALVIDEX.Class._Storeroom objStoreroom = new VALVIDEX.Class._Storeroom();
            // The serial number returned by _BillInEvent is what the flow calls below receive.
            int nSerialNumber = objStoreroom._BillInEvent(nInBillId, nBillTypeID, strRemark, objInventoryInfo);
            // 根据发生的类型产生相应的流信息
            switch (nBillTypeID) {
                case 10:
                    //采购入库
                    VALVIDEX.Class._Buy netBuy = new VALVIDEX.Class._Buy();
                    netBuy._Buy_AddNew_Flow(nSerialNumber);
                    break;
                case 11:
                    //销售退货
                    VALVIDEX.Class._Sell netSell = new VALVIDEX.Class._Sell();
                    netSell._Sell_Return_Flow(nSerialNumber);
                    break;
                case 12:
                    //其它入库
                    break;
                default:
                    VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误得流类型！");
                    break;
            }
            // This sets the opener-visible return value to 'true' and closes the window, and it
            // runs only after the save and flow calls.
            this.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
