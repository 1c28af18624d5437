/*
 * Builds the form for entering a new sales bill and saves it when posted. Page_Load picks one of
 * two paths. Without QuotedPriceID in the query string, _BeginRun shows empty lists and a
 * three-row item table. With it, _BeginRun_Default loads that quote and fills the linkman,
 * currency, bill remark and item rows from it. Both paths bind the MoneyType dropdown, build the
 * TradeType radio buttons by hand and give Control_InputTable the same three extra columns.
 * Submit_ServerClick turns the posted item table and form fields into one _Sell_AddNew call,
 * starts the approval flow only when that call asks for it, then redirects to the list page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web.SessionState;

namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_AddNew : VALVIDEX.PublicClass._Public_Page, System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Tags the page with the Sell_New function index, a field held by the base page class.
            _FunctionID = PublicClass._Public_Page.FunctionIndex.Sell_New;
            // Zero minutes, so the browser treats the form as already expired instead of showing a
            // cached copy.
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "添加新的销售单" };
            // Points the contract control at the textarea with id "Contract", the same name
            // Submit_ServerClick later reads from Request.Form.
            Control_Contract._SetContractTextareaID = "Contract";
            // Only the presence of the key picks the path; its text is parsed in
            // _BeginRun_Default.
            if (Request.QueryString["QuotedPriceID"] == null)
            {
                _BeginRun();
            }
            else
            {
                _BeginRun_Default();
            }
        }

        #region 直接从报价单转销售单的页面处理

        private void _BeginRun_Default()
        {
            int nQuotedPriceID = Convert.ToInt32(Request.QueryString["QuotedPriceID"]);
            int nCRM_LinkmanID;
            int nTradeTypeID_DefaultSelect;
            int nMoneyTypeID_DefaultSelect;
            DateTime ExamineTime;
            string nShowGridViewJSArray;
            string strBillRemark;
            Class._Price PriceInfo = new Class._Price();
            // The returned table holds the quote's item rows, and the out values carry the header
            // data (linkman, currency, bill remark and more) used below.
            DataTable DT_InventoryList = PriceInfo._Quote_Examine(nQuotedPriceID, out nTradeTypeID_DefaultSelect, out nShowGridViewJSArray, out strBillRemark,
                out nCRM_LinkmanID, out nMoneyTypeID_DefaultSelect, out ExamineTime);
            //基本信息
            Control_CRMInput._GetDefaultCrmLinkmanID = nCRM_LinkmanID;
            Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
            MoneyType.DataSource = RequestInfo._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            // The quote's currency is selected in the browser by a startup script, not on the
            // server; a currency id of 2 gives "document.all.MoneyType.value=2;".
            ClientScript.RegisterStartupScript(this.GetType(), "MoneyTypeDefaultJs", "<script language=\"javascript\">document.all.MoneyType.value=" + nMoneyTypeID_DefaultSelect + ";</script>");
            DataTable DT_TradeTypeList = RequestInfo._GetTradeTypeList();
            StringBuilder sb = new StringBuilder();
            // Each trade type becomes a radio named TradeType whose id is "TradeType" plus the
            // type id, so its label can point at it with for=. Only the first row (i == 0) is
            // checked. For example, rows with ids 3 and 5 give TradeType3 (checked) and
            // TradeType5.
            for (int i = 0; i < DT_TradeTypeList.Rows.Count; i++)
            {
                int TradeTypeId = Convert.ToInt32(DT_TradeTypeList.Rows[i]["TradeTypeID"]);
                string TradeTypeName = DT_TradeTypeList.Rows[i]["TradeTypeName"].ToString();
                sb.Append("<input type=\"radio\" value=\"" + TradeTypeId + "\" class=\"NoBorder\" "
                        + (i == 0 ? "checked" : "")
                        + " name=\"TradeType\" id=\"TradeType" + TradeTypeId + "\">");
                sb.Append("<label style=\"position:relative;top:-2px;\" for=\"TradeType" + TradeTypeId + "\">"
                           + TradeTypeName + "</label>&nbsp;");
            }
            TradeTypeHtml.Text = sb.ToString();
            // _AddTableNode is set three times in a row, once for each extra item column: unit
            // price as currency, quantity as number, and tax-included as a choice. The same three
            // lines appear in _BeginRun and on the view page.
            Control_InputTable._AddTableNode = new string[] { "单价", "货币" };
            Control_InputTable._AddTableNode = new string[] { "数量", "数字" };
            Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" }; //1-可选还是含税   2-可选还是不含税 
            BillRemark.Value = strBillRemark;
            //库存列表show
            DT_InventoryList.Columns.Remove("QuotePriceInventoryID");
            // The quote's row-id column is removed from the table just before this call, so only
            // item columns go in. The call emits the script that fills the input table in the
            // browser.
            RequestInfo._GetInputTableDefaultValueJS(DT_InventoryList); //输出JS初始化代码
        }
        #endregion

        /// <summary>
        /// Sets up the empty form when the page is not opened from a quote.
        /// </summary>
        private void _BeginRun()
        {
            //货币类型show
            Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
            MoneyType.DataSource = RequestInfo._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            DataTable DT_TradeTypeList = RequestInfo._GetTradeTypeList();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < DT_TradeTypeList.Rows.Count; i++)
            {
                int TradeTypeId = Convert.ToInt32(DT_TradeTypeList.Rows[i]["TradeTypeID"]);
                string TradeTypeName = DT_TradeTypeList.Rows[i]["TradeTypeName"].ToString();
                sb.Append("<input type=\"radio\" value=\"" + TradeTypeId + "\" style=\"border:0px;\" "
                        + (i == 0 ? "checked" : "")
                        + " name=\"TradeType\" id=\"TradeType" + TradeTypeId + "\">");
                sb.Append("<label style=\"position:relative;top:-2px;\" for=\"TradeType" + TradeTypeId + "\">"
                           + TradeTypeName + "</label>&nbsp;");
            }
            TradeTypeHtml.Text = sb.ToString();
            //库存列表show
            Control_InputTable._AddTableNode = new string[] { "单价", "货币" };
            Control_InputTable._AddTableNode = new string[] { "数量", "数字" };
            Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" }; //1-可选还是含税   2-可选还是不含税 
            // The empty form starts with three item rows. The quote path sets no row count and
            // fills its rows by script instead.
            Control_InputTable._DefaultRowCount = 3;
        }

        /// <summary>
        /// Gathers the posted bill and saves it as a new sales bill.
        /// </summary>
        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            Class._Public_RequestPage RequestInfo = new Class._Public_RequestPage();
            // Reads the selected linkman from the posted CRM input.
            int CRM_LinkmanID = RequestInfo._GetCRMLinkmanID(2);
            int nForNumber;
            int nCellNumber;
            // Returns one string row per posted item line, and nForNumber holds the row count.
            // Columns 0, 2, 3, 4, 5, 6 and 7 are read; column 1 is not. A row "12, x, 4, 7, 9.5,
            // 3, True, note" becomes model 12, batch 4, envelop 7, price 9.5, quantity 3, tax
            // included, remark "note".
            string[,] InputTableArray = RequestInfo._GetInputTableValue(out nForNumber, out nCellNumber);
            Class._Sell.Struct_SellInventory[] INVENTORY=new Class._Sell.Struct_SellInventory[nForNumber];
            for (int i = 0; i < nForNumber; i++)
            {
                INVENTORY[i]=new Class._Sell.Struct_SellInventory();
                INVENTORY[i].nModelID = Convert.ToInt32(InputTableArray[i, 0]);
                INVENTORY[i].nBatchID = Convert.ToInt32(InputTableArray[i, 2]);
                INVENTORY[i].nEnvelopID = Convert.ToInt32(InputTableArray[i, 3]);
                INVENTORY[i].dPrice = Convert.ToDouble(InputTableArray[i, 4]);
                INVENTORY[i].nNumber = Convert.ToInt32(InputTableArray[i, 5]);
                // Convert.ToBoolean on a string accepts only "True" or "False" text, in any case.
                INVENTORY[i].bIsTax = Convert.ToBoolean(InputTableArray[i, 6]);
                INVENTORY[i].strRemark = InputTableArray[i, 7].Trim();
            }
            double Money_Freightage = Request.Form["Money_Freightage"]=="" ? 0 : Convert.ToDouble(Request.Form["Money_Freightage"]);  //运费
            double Money_Back = Request.Form["Money_Back"] == "" ? 0 : Convert.ToDouble(Request.Form["Money_Back"]);  //退款
            double Money_Other = Request.Form["Money_Other"] == "" ? 0 : Convert.ToDouble(Request.Form["Money_Other"]);  //其他费用
            string Money_OtherRemark=Request.Form["Money_OtherRemark"].ToString().Trim();       //其他费用备注
            // The shipping date is passed on as the raw posted text.
            string ConsignDay = Request.Form["ConsignDay"].ToString();
            int nMoneyTypeID = Convert.ToInt32(Request.Form["MoneyType"]);
            int nTradeTypeID = Convert.ToInt32(Request.Form["TradeType"]);
            string DeliverAddress = Request.Form["DeliverAddress"].Trim();
            string BillRemark = Request.Form["BillRemark"].Trim();
            string Contract=Request.Form["Contract"].ToString();
            bool IsAudit;   //是否需要审批
            int nSellBillID;
            //记录
            Class._Sell SellInfo = new Class._Sell();
            // The save returns the new bill id and reports through IsAudit whether the bill needs
            // approval.
            nSellBillID=SellInfo._Sell_AddNew(CRM_LinkmanID,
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
                            INVENTORY,
                            out IsAudit);
            // Runs after the save because the flow is started for the id that the save returned.
            if (IsAudit == true)
            {
                SellInfo._Sell_AddNew_Flow(nSellBillID);    //销售单的初始化，生成工作流
            }
            // Redirects to the bill list once saving and any flow setup are done.
            Response.Redirect("Sell_ListData.aspx");
        }
}
}
