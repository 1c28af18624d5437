/*
 * Shows one purchase request for editing and saves the changes. _BeginRun adds three columns to
 * the input-table control, loads the request with _BuyApply_ListExamineLook, and fills the
 * currency list and the remark. It then passes the item rows to _GetInputTableDefaultValueJS to
 * prefill the table. A request that has already been examined is shown locked.
 * SaveInfo_ServerClick reads the posted table back through _GetInputTableValue, builds one
 * Struct_BuyApplyInventory per row and passes them all to _BuyApply_Modify.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.Ascx;
using VALVIDEX.Class;
using VALVIDEX.PublicClass;


namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 查看采购申请的详细信息
    /// </summary>
    public partial class BuyApply_ListMyApply_Look : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            _FunctionID = FunctionIndex.采购管理_查看采购申请;


            if (Request.QueryString["BuyApplyBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            Control_PageTitle._SetPageTitle = new string[] { "采购管理", "查看我的采购申请", "查看采购申请详细信息" };
            _BeginRun();
        }

        private void _BeginRun()
        {
            int iBillID = Convert.ToInt32(Request.QueryString["BuyApplyBillID"]);

            // _AddTableNode is assigned three times, one array per column: quantity as a number,
            // estimated unit price as currency, and tax-included as a choice. This matches the
            // order in which SaveInfo_ServerClick reads number, price and tax flag from columns 4,
            // 5 and 6.
            Control_InputTable._AddTableNode = new string[2] {"数量","数字"};
            Control_InputTable._AddTableNode = new string[3] { "估计单价", "货币", "100" };
            Control_InputTable._AddTableNode = new string[3] { "含税", "选择", "1" };

            _Buy myClass = new _Buy();
            double nAllEstimatePrice;
            string sOpEmployeeName;
            string sMoneyTypeName;
            string BuyDemandsRemark;
            int nExamine=0, nMoneyType = 0;
            string strExamineRemark;
            string sExamineEmployeeName;
            DateTime datetime;

            DataTable myDataTable = myClass._BuyApply_ListExamineLook(iBillID, out nAllEstimatePrice, out nMoneyType,
                out sOpEmployeeName, out sMoneyTypeName, out BuyDemandsRemark, out nExamine,
                out strExamineRemark, out sExamineEmployeeName, out datetime);

            _Public_RequestPage myPublic_RequestPage = new _Public_RequestPage();
            // The currency list is built by _GetMoneyTypeList from the request's currency. Its
            // text is MoneyTypeName and its value is MoneyTypeID; that ID is what the save handler
            // reads back as an integer from the MoneyType form field.
            MoneyType.DataSource = myPublic_RequestPage._GetMoneyTypeList(nMoneyType);
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.Attributes["style"] = "width:100%";
            MoneyType.DataBind();
            BuyApplyRemark.Value = BuyDemandsRemark;




            // These two header-level columns are removed before the table goes to
            // _GetInputTableDefaultValueJS, so the defaults are built only from the remaining
            // columns.
            myDataTable.Columns.Remove("MoneyTypeName");
            myDataTable.Columns.Remove("AllEstimatePrice");

            myPublic_RequestPage._GetInputTableDefaultValueJS(myDataTable);

            // The same -1 rule as the approval page applies. Any examine result disables the
            // table, makes the remark read-only, disables the currency list and shows a notice
            // that the bill can no longer be modified.
            if (nExamine != -1)
            {
                Control_InputTable._HaveDisabled = true;

                BuyApplyRemark.Attributes["readonly"] = "true";
                MoneyType.Enabled = false;

                ModifyDiv.InnerHtml = "<font color=red>该单据已经被审批不能再修改！</font>";
            }
        }

        protected void SaveInfo_ServerClick(object sender, EventArgs e)
        {
            int nBillID = Convert.ToInt32(Request.QueryString["BuyApplyBillID"]);

            int MoneyType = Convert.ToInt32(Request.Form["MoneyType"]);
            string BuyApplyRemark = Request.Form["BuyApplyRemark"].ToString().Trim();


            _Public_RequestPage myPublic_RequestPage = new _Public_RequestPage();
            int nRows, nCols;
            // Returns the posted table as strings with nRows rows. Columns are read by fixed
            // position: 0 model, 2 batch, 3 envelop, 4 number, 5 estimated price, 6 tax flag and 7
            // remark; column 1 is not read.
            string[,] InputTableBillValue = myPublic_RequestPage._GetInputTableValue(out nRows, out nCols);

            _Buy.Struct_BuyApplyInventory[] myStruct_BuyApplyInventory = new _Buy.Struct_BuyApplyInventory[nRows];
            for (int i = 0; i < nRows; ++i)
            {
                myStruct_BuyApplyInventory[i] = new _Buy.Struct_BuyApplyInventory();

                myStruct_BuyApplyInventory[i].nModelID = Convert.ToInt32(InputTableBillValue[i, 0]);
                myStruct_BuyApplyInventory[i].nBatchID = Convert.ToInt32(InputTableBillValue[i, 2]);
                myStruct_BuyApplyInventory[i].nEnvelopID = Convert.ToInt32(InputTableBillValue[i, 3]);
                // Each cell is converted with Convert. For example, "12" becomes 12, a price of
                // "3.5" becomes 3.5 and a tax cell of "True" becomes true.
                myStruct_BuyApplyInventory[i].nNumber = Convert.ToInt32(InputTableBillValue[i, 4]);
                myStruct_BuyApplyInventory[i].dEstimatePrice = Convert.ToDouble(InputTableBillValue[i, 5]);
                myStruct_BuyApplyInventory[i].bIsTax = Convert.ToBoolean(InputTableBillValue[i, 6]);

                myStruct_BuyApplyInventory[i].strRemark = InputTableBillValue[i, 7].Trim();
            }


            _Buy myClass = new _Buy();
            // The bill ID from the query string, the currency, the remark and the complete item
            // list go to the store in one call.
            myClass._BuyApply_Modify(nBillID, MoneyType, BuyApplyRemark, myStruct_BuyApplyInventory);

            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
