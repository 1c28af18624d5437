namespace VALVIDEX.Aspx.Storeroom {
    
    /// <summary>
    ///Storeroom_BillOut_OutList_Look 的摘要说明
    ///</summary>
    public class Storeroom_BillOut_OutList_Look : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// CrmCompanyNameHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmCompanyNameHtml;
        
        /// <summary>
        /// CrmLinkmanNameHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmLinkmanNameHtml;
        
        /// <summary>
        /// CrmTelHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmTelHtml;
        
        /// <summary>
        /// CrmEmailHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmEmailHtml;
        
        /// <summary>
        /// CrmMobileHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmMobileHtml;
        
        /// <summary>
        /// Td1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Td1;
        
        /// <summary>
        /// CrmAddressHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmAddressHtml;
        
        /// <summary>
        /// CrmZipCodeHtml 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CrmZipCodeHtml;
        
        /// <summary>
        /// Control_PageTitle 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// Control_CRMInput 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        
        /// <summary>
        /// CRMInfo 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CRMInfo;
        
        /// <summary>
        /// OutBillCode 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell OutBillCode;
        
        /// <summary>
        /// SellPersonName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SellPersonName;
        
        /// <summary>
        /// BillTypeName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell BillTypeName;
        
        /// <summary>
        /// ConsignDay 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ConsignDay;
        
        /// <summary>
        /// SellTime 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell SellTime;
        
        /// <summary>
        /// DeliverAddress 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableCell DeliverAddress;
        
        /// <summary>
        /// FreightCompanyName 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText FreightCompanyName;
        
        /// <summary>
        /// FreightLinkMan 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText FreightLinkMan;
        
        /// <summary>
        /// FreightCrmTel 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText FreightCrmTel;
        
        /// <summary>
        /// FreightAddress 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText FreightAddress;
        
        /// <summary>
        /// Freightage 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Freightage;
        
        /// <summary>
        /// MoneyType 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList MoneyType;
        
        /// <summary>
        /// GridView_List 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        
        /// <summary>
        /// SendStock 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlButton SendStock;
        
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
            this.Control_PageTitle._SetPageTitle = new string[] {
                    "库存管理",
                    "出库单出库操作",
                    "查看出库"};
            // OutBillID must be in the query string. SendStock_ServerClick reads it from there
            // again.
            if ((this.Request.QueryString["OutBillID"] == null)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            // _BeginRun runs on postbacks as well, so the MoneyType list is rebound before the
            // click handler runs.
            this._BeginRun();
        }
        
        /// <summary>
        ///_BeginRun 的摘要说明
        ///</summary>
        private void _BeginRun() {
            // Convert.ToInt32 throws on a value that is not numeric.
            int nOutBillID = System.Convert.ToInt32(this.Request.QueryString["OutBillID"]);
            //显示出库基础信息
            int nCrmLinkmanID;
            System.DateTime dtConsignDate;
            System.DateTime dtSellTime;
            string strOutBillCode, strSellPersonName, strDeliverAddress, strConsignDay, strBillTypeName;
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            // One call returns the header fields through out parameters and the item rows as a
            // table.
            System.Data.DataTable objData = objNet._BillOut_StockUpListAInfo(nOutBillID, out strOutBillCode, 
                    out nCrmLinkmanID, out dtConsignDate, out strSellPersonName, 
                    out strConsignDay, out dtSellTime, out strDeliverAddress, out strBillTypeName);
            // Every text header field is HTML-encoded before it goes into the page.
            OutBillCode.InnerHtml = this.Server.HtmlEncode(strOutBillCode);
            SellPersonName.InnerHtml = this.Server.HtmlEncode(strSellPersonName);
            // The non-breaking space keeps the cell from collapsing when the text is empty.
            ConsignDay.InnerHtml = (this.Server.HtmlEncode(strConsignDay) + "&nbsp;");
            // The sell time uses the server's default DateTime format, not a fixed pattern.
            SellTime.InnerHtml = dtSellTime.ToString();
            DeliverAddress.InnerHtml = (this.Server.HtmlEncode(strDeliverAddress) + "&nbsp;");
            BillTypeName.InnerHtml = this.Server.HtmlEncode(strBillTypeName);
            //加载出库清单
            this.GridView_List.DataSource = objData;
            this._GridViewStyle(this.GridView_List);
            this.GridView_List.DataBind();
            // A linkman ID of -1 means the bill has no customer, so the customer block is hidden.
            if ((nCrmLinkmanID == -1)) {
                this.CRMInfo.Visible = false;
            }
            else {
                //给客户控件赋值
                this.Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
                this.Control_CRMInput._SetInputReadonly = true;
            }
            //货币组合
            VALVIDEX.Class._Public_RequestPage objNetPage = new VALVIDEX.Class._Public_RequestPage();
            // The currency list is rebound on every request, so the MoneyType posted on a click is
            // read from Request.Form, not from the control.
            this.MoneyType.DataSource = objNetPage._GetMoneyTypeList();
            this.MoneyType.DataTextField = "MoneyTypeName";
            this.MoneyType.DataValueField = "MoneyTypeID";
            this.MoneyType.DataBind();
        }
        
        /// <summary>
        ///SendStock_ServerClick 事件
        ///</summary>
        protected void SendStock_ServerClick(object sender, System.EventArgs e) {
            int nOutBillID = System.Convert.ToInt32(this.Request.QueryString["OutBillID"]);
            // These fields are trimmed and used as posted. Each one must be in the form, or Trim
            // throws.
            string strFreightCompanyName = this.Request.Form["FreightCompanyName"].Trim();
            string strFreightLinkMan = this.Request.Form["FreightLinkMan"].Trim();
            string strFreightCrmTel = this.Request.Form["FreightCrmTel"].Trim();
            string strFreightAddress = this.Request.Form["FreightAddress"].Trim();
            double nFreightage = this.Request.Form["Freightage"].Trim() == "" ? 0 : System.Convert.ToDouble(this.Request.Form["Freightage"]);
            int nMoneyType = System.Convert.ToInt32(this.Request.Form["MoneyType"]);
            // The carrier linkman stays -1 when the freight is zero. No carrier contact is looked
            // up or created in that case.
            int nCrmLinkmanID = -1;
            if ((nFreightage != 0)) {
                VALVIDEX.Class._Public_RequestPage objNetPage = new VALVIDEX.Class._Public_RequestPage();
                // Only the company, linkman, phone and address are passed. The other contact
                // fields are sent as empty strings, with type code 4.
                nCrmLinkmanID = objNetPage._GetCRMLinkmanID(4, strFreightCompanyName, 
                        "", strFreightLinkMan, strFreightCrmTel, "", "", "", strFreightAddress, "", "", "", "");
            }
            string strRemark = this.Request.Form["Remark"].ToString();
            int nSerialID;
            int nStockUpState;
            VALVIDEX.Class._Storeroom objNet = new VALVIDEX.Class._Storeroom();
            // _BillOut_StockUpSave returns a serial ID and a stock-up state through out
            // parameters. The state picks the flow record below.
            objNet._BillOut_StockUpSave(nOutBillID, strRemark, nCrmLinkmanID, nFreightage, nMoneyType, 
                    out nSerialID, out nStockUpState);
            // 根据备货状态产生相应的流信息
            switch (nStockUpState) {
                case 20:
                    //备货
                    VALVIDEX.Class._Sell netSell = new VALVIDEX.Class._Sell();
                    netSell._Sell_AddNew_Flow(nSerialID);
                    break;
                case 21:
                    // 备货(销售退货引发)
                    VALVIDEX.Class._Buy netBuy = new VALVIDEX.Class._Buy();
                    netBuy._Buy_BuyReturn_Flow(nSerialID);
                    break;
                case 22:
                    // 备货(无客户引发)
                    break;
                default:
                    VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的货物出库引发的流类型！");
                    break;
            }
            // After shipping, the user goes back to the outbound list.
            this.Response.Redirect("Storeroom_BillOut_OutList.aspx");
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
