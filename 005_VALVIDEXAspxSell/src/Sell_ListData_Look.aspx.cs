/*
 * Shows one sales bill and lets it be edited and saved while it is still unexamined. _BeginRun
 * loads the bill through _Sell_ListData_Look, and an examine-result id of -1 puts the page in edit
 * mode. Edit mode fills the input fields, rebuilds the trade-type radios with the stored one
 * checked, and selects the stored currency by script. Any other id gives read-only mode: values go
 * into the *Html display cells, the item table is disabled, the button area and the
 * contract-template cell are hidden, and the examine outcome is shown. Submit_ServerClick reads
 * the posted form the same way the add page does, calls _Sell_Modify, then closes the dialog
 * window with returnValue 'true'.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VALVIDEX.Ascx;
using VALVIDEX.Class;
using System.Data;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_ListData_Look : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = PublicClass._Public_Page.FunctionIndex.Sell_Bill_View;
            Response.Expires = 0;
            // Without a bill id the page writes an error text through ResponseWriteEnd.
            if (Request.QueryString["SellBillID"] == null)
            {
                PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "查看销售单" };
            // Points the contract control at the textarea named "Contract", which
            // Submit_ServerClick reads back.
            Control_Contract._SetContractTextareaID = "Contract";
            _BeginRun();
        }

        /// <summary>
        /// 数据显示执行
        /// </summary>
        private void _BeginRun()
        {
            int nSellBillID = Convert.ToInt32(Request.QueryString["SellBillID"]);
            // The three item columns are set before the load, so both modes share the same column
            // layout.
            Control_InputTable._AddTableNode = new string[] { "单价", "货币" };
            Control_InputTable._AddTableNode = new string[] { "数量", "数字" };
            Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" }; //1-可选还是含税   2-可选还是不含税 
            int nCRM_LinkmanID;
            int nTradeTypeID_DefaultSelect;
            int nMoneyTypeID_DefaultSelect;
            int nExamineResultTypeID_DefaultSelect;
            double dMoney_Freightage; //运费
            double dMoney_Back;  //退款
            double dMoney_Other; //其他费用
            string strMoney_OtherRemark;   //其他费用说明
            string strConsignDay;  //预计出货日期
            string strTradeTypeName;
            string strMoneyTypeName;
            string strDeliverAddress;  //地址
            string strBillRemark;  //备注
            string strContract;    //合同
            string ExamineResultTypeDescri; //审批状态描述
            DateTime ExamineTime; //审批结果时间
            Class._Sell SellInfo = new Class._Sell();
            // Returns the bill's item rows; the out values carry every header field needed by
            // either mode, including the examine-result id, its description and its time.
            DataTable DT_InventoryList = SellInfo._Sell_ListData_Look(nSellBillID, 
                                                                                    out nCRM_LinkmanID, 
                                                                                    out dMoney_Freightage, 
                                                                                    out dMoney_Back, 
                                                                                    out dMoney_Other, 
                                                                                    out strMoney_OtherRemark, 
                                                                                    out strConsignDay, 
                                                                                    out nTradeTypeID_DefaultSelect, 
                                                                                    out strTradeTypeName, 
                                                                                    out nMoneyTypeID_DefaultSelect, 
                                                                                    out strMoneyTypeName, 
                                                                                    out strDeliverAddress,
                                                                                    out strBillRemark, 
                                                                                    out strContract, 
                                                                                    out nExamineResultTypeID_DefaultSelect,
                                                                                    out ExamineResultTypeDescri, 
                                                                                    out ExamineTime);
            // -1 marks a bill not yet examined (see the inline note). Any other value is treated
            // as examined: 1 shows "[同意]", and every other value shows "[拒绝]".
            if (nExamineResultTypeID_DefaultSelect == -1)
            {
                //还没有审批
                Control_CRMInput._GetDefaultCrmLinkmanID = nCRM_LinkmanID;
                // Amounts are written with group separators and four decimals, so 1234.5 appears
                // as "1,234.5000" in the input.
                Money_Freightage.Value = dMoney_Freightage.ToString("###,###,###,###,##0.0000");
                Money_Back.Value = dMoney_Back.ToString("###,###,###,###,##0.0000");
                Money_Other.Value = dMoney_Other.ToString("###,###,###,###,##0.0000");
                Money_OtherRemark.Value = strMoney_OtherRemark;
                // An empty stored date stays empty; anything else is parsed and rewritten in
                // yyyy-MM-dd form.
                ConsignDay.Value = strConsignDay==""?"":Convert.ToDateTime(strConsignDay).ToString("yyyy-MM-dd");
                DeliverAddress.Value = strDeliverAddress;
                BillRemark.Value = strBillRemark;
                Contract.Value = strContract;
                //交易方式show
                Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
                DataTable DT_TradeTypeList = RequestInfo._GetTradeTypeList();
                StringBuilder sb = new StringBuilder();

                // The radio whose id equals the stored trade type is checked, and if no id
                // matches, none is checked. The column is read as "TradeTypeId"; DataTable column
                // lookup by name ignores case when there is no exact match.
                for (int i = 0; i < DT_TradeTypeList.Rows.Count; i++)
                {
                    int TradeTypeId = Convert.ToInt32(DT_TradeTypeList.Rows[i]["TradeTypeId"]);
                    string TradeTypeName = DT_TradeTypeList.Rows[i]["TradeTypeName"].ToString();
                    sb.Append("<input type=\"radio\" value=\"" + TradeTypeId + "\" style=\"border:0px;\" "
                            + (TradeTypeId == nTradeTypeID_DefaultSelect ? "checked" : "")
                            + " name=\"TradeType\" id=\"TradeType" + TradeTypeId + "\">");
                    sb.Append("<label style=\"position:relative;top:-2px;\" for=\"TradeType" + TradeTypeId + "\">"
                               + TradeTypeName + "</label>&nbsp;");
                }
                TradeTypeHtml.Text = sb.ToString();
                //货币类型show
                MoneyType.DataSource = RequestInfo._GetMoneyTypeList();
                MoneyType.DataTextField = "MoneyTypeName";
                MoneyType.DataValueField = "MoneyTypeID";
                MoneyType.DataBind();
                // Selects the stored currency in the browser once the dropdown has been bound.
                ClientScript.RegisterStartupScript(this.GetType(), "MoneyTypeDefaultJs", "<script language=\"javascript\">document.all.MoneyType.value=" + nMoneyTypeID_DefaultSelect + ";</script>");
                //库存列表show
                DT_InventoryList.Columns.Remove("SellBillInventoryID");
                // The bill's row-id column is removed just before this call, so the script fills
                // only the item columns.
                RequestInfo._GetInputTableDefaultValueJS(DT_InventoryList); //输出JS初始化代码
                // Shows the "未审批" (not yet examined) status in red.
                ExamineResultType.InnerHtml = "<nobr style=\"color:ff0000\">&nbsp;未审批&nbsp;</nobr>";
            }
            else
            {
                //处理过了的
                Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
                // The examined branch shows the same linkman, but read-only.
                Control_CRMInput._GetDefaultCrmLinkmanID = nCRM_LinkmanID;
                Control_CRMInput._SetInputReadonly = true;
                Money_FreightageHtml.InnerHtml = dMoney_Freightage.ToString("###,###,###,###,##0.0000");
                Money_BackHtml.InnerHtml = dMoney_Back.ToString("###,###,###,###,##0.0000");
                Money_OtherHtml.InnerHtml = dMoney_Other.ToString("###,###,###,###,##0.0000");
                Money_OtherRemarkHtml.InnerHtml = Server.HtmlEncode(strMoney_OtherRemark) + "&nbsp;";
                // An empty date shows as &nbsp;; otherwise it is shown in yyyy-MM-dd form.
                ConsignDayHtml.InnerHtml = strConsignDay == "" ? "&nbsp;" : Convert.ToDateTime(strConsignDay).ToString("yyyy-MM-dd");
                DeliverAddressHtml.InnerHtml = Server.HtmlEncode(strDeliverAddress)+"&nbsp;";
                BillRemarkHtml.InnerHtml = Server.HtmlEncode(strBillRemark) + "&nbsp;";
                TradeTypeHtml.Text = strTradeTypeName;
                MoneyTypeHtml.InnerHtml = strMoneyTypeName;
                Contract.Value = strContract;

                // The contract text stays visible but is marked readonly.
                Contract.Attributes["readonly"] = "true";
                //库存列表show
                DT_InventoryList.Columns.Remove("SellBillInventoryID");
                // The row-id column was removed just before this call, as in the edit branch.
                RequestInfo._GetInputTableDefaultValueJS(DT_InventoryList); //输出JS初始化代码
                // Disables every input in the item table.
                Control_InputTable._HaveDisabled = true;  // 控评输入  禁用所有
                // Hides the ButtonEvent element and the contract-template cell, so an examined
                // bill shows no edit actions.
                ButtonEvent.Visible = false;
                Control_ContractTd.Visible = false;    //合同模板 隐藏
                // Builds the status text from the examine description, the time in
                // "MM月dd日HH:mm:ss" form and a verdict: "[同意]" when the result id is 1, "[拒绝]"
                // otherwise.
                ExamineResultType.InnerHtml = "<nobr style=\"color:ff0000\">" + ExamineResultTypeDescri +
                      "于 " + ExamineTime.ToString("MM月dd日HH:mm:ss") + " &nbsp;" +
                      (nExamineResultTypeID_DefaultSelect == 1 ? "[同意]" : "[拒绝]") + "该申请。&nbsp;</nobr>"; //已处理
            }
        }

        /// <summary>
        /// Saves edits to the bill named in the query string, which the postback keeps in the
        /// form's URL.
        /// </summary>
        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int SellBillID = Convert.ToInt32(Request.QueryString["SellBillID"]);

            Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
            int CRM_LinkmanID = RequestInfo._GetCRMLinkmanID(2);
            int nForNumber;
            int nCellNumber;
            // Uses the same column mapping as the add page: 0 model, 2 batch, 3 envelop, 4 price,
            // 5 quantity, 6 tax flag ("True"/"False"), 7 remark.
            string[,] InputTableArray = RequestInfo._GetInputTableValue(out nForNumber, out nCellNumber);
            Class._Sell.Struct_SellInventory[] INVENTORY = new Class._Sell.Struct_SellInventory[nForNumber];
            for (int i = 0; i < nForNumber; i++)
            {
                INVENTORY[i] = new Class._Sell.Struct_SellInventory();
                INVENTORY[i].nModelID = Convert.ToInt32(InputTableArray[i, 0]);
                INVENTORY[i].nBatchID = Convert.ToInt32(InputTableArray[i, 2]);
                INVENTORY[i].nEnvelopID = Convert.ToInt32(InputTableArray[i, 3]);
                INVENTORY[i].dPrice = Convert.ToDouble(InputTableArray[i, 4]);
                INVENTORY[i].nNumber = Convert.ToInt32(InputTableArray[i, 5]);
                INVENTORY[i].bIsTax = Convert.ToBoolean(InputTableArray[i, 6]);
                INVENTORY[i].strRemark = InputTableArray[i, 7].Trim();
            }
            double Money_Freightage = Request.Form["Money_Freightage"] == "" ? 0 : Convert.ToDouble(Request.Form["Money_Freightage"]);  //运费
            double Money_Back = Request.Form["Money_Back"] == "" ? 0 : Convert.ToDouble(Request.Form["Money_Back"]);  //退款
            double Money_Other = Request.Form["Money_Other"] == "" ? 0 : Convert.ToDouble(Request.Form["Money_Other"]);  //其他费用
            string Money_OtherRemark = Request.Form["Money_OtherRemark"].ToString().Trim();       //其他费用备注
            string ConsignDay = Request.Form["ConsignDay"].ToString();
            int nMoneyTypeID = Convert.ToInt32(Request.Form["MoneyType"]);
            int nTradeTypeID = Convert.ToInt32(Request.Form["TradeType"]);
            string DeliverAddress = Request.Form["DeliverAddress"].Trim();
            string BillRemark = Request.Form["BillRemark"].Trim();
            // The contract text is trimmed here before saving.
            string Contract = Request.Form["Contract"].Trim();

            Class._Sell SellInfo = new Class._Sell();
            // The modify call runs for the existing bill id and starts no approval flow; once it
            // returns, the window is closed.
            SellInfo._Sell_Modify(SellBillID,
                            CRM_LinkmanID,
                            ConsignDay,
                            nTradeTypeID,
                            Money_Back,
                            Money_Freightage,
                            Money_Other,
                            Money_OtherRemark,
                            nMoneyTypeID,
                            DeliverAddress,
                            BillRemark,
                            Contract,
                            INVENTORY);

            //关闭窗口
            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
