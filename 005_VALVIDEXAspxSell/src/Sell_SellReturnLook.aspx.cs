/*
 * Shows a sales bill so that a return request can be filed against it. On first load, _BeginRun
 * fetches the bill's header values and item rows through _Sell._Sell_Return_GetSellInfo and fills
 * read-only controls and GridView_List. SubmitEventButton_ServerClick later collects the posted
 * return quantities for each item and passes them, with the compensation fields, to
 * _Sell._Sell_Retuan_AddNew. Both methods read SellBillID from the query string, which Page_Load
 * checks first.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using VALVIDEX.PublicClass;
using VALVIDEX.Class;
namespace VALVIDEX.Aspx.Sell
{
    public partial class Sell_SellReturnLook : _Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.Sell_SellReturnLook;
            Response.Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] { "销售管理", "销售退货申请", "提交销售退货申请" };
            if (Request.QueryString["SellBillID"] == null)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误得请求");
            }
            // Data is loaded only on the first request, so the submit postback does not query the
            // bill again.
            if (!IsPostBack)
            {
                _BeginRun();
            }
        }
        private void _BeginRun()
        {
            int nSellBillID = Convert.ToInt32(Request.QueryString["SellBillID"]);

            string strBillCode; DateTime dtToDate; int nCrmLinkmanID;
            double dMoney_AllMoney, dMoney_Freightage, dMoney_Back, dMoney_Other;
            string strMoney_OtherRemark, strConsignDay, strTradeTypeName, strMoneyTypeName, strRemark;
            string strContract;
            bool bIsExamineStay;
            VALVIDEX.Class._Sell _Sell = new VALVIDEX.Class._Sell();

            DataTable dtData = _Sell._Sell_Return_GetSellInfo(nSellBillID,
                                                                out strBillCode, out dtToDate, out nCrmLinkmanID,
                                                                out dMoney_AllMoney, out dMoney_Freightage, out dMoney_Back, out dMoney_Other,
                                                                out strMoney_OtherRemark, out strConsignDay,
                                                                out strTradeTypeName, out strMoneyTypeName, out strRemark, out strContract,
                                                                out bIsExamineStay);

            // The customer input is preset to the bill's linkman and made read-only, so it only
            // displays.
            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
            Control_CRMInput._SetInputReadonly = true;
            SellBillCode.InnerHtml = Server.HtmlEncode(strBillCode);
            // Amounts show four decimals with thousands separators, followed by the encoded
            // currency name; for example, 1234.5 becomes 1,234.5000.
            AllMoney.InnerHtml = dMoney_AllMoney.ToString("###,###,###,###,##0.0000") + " " + Server.HtmlEncode(strMoneyTypeName);
            Money_Freightage.InnerHtml = dMoney_Freightage.ToString("###,###,###,###,##0.0000") + " " + Server.HtmlEncode(strMoneyTypeName);
            Money_Back.InnerHtml = dMoney_Back.ToString("###,###,###,###,##0.0000") + " " + Server.HtmlEncode(strMoneyTypeName);
            Money_Other.InnerHtml = dMoney_Other.ToString("###,###,###,###,##0.0000") + " " + Server.HtmlEncode(strMoneyTypeName);
            Money_OtherRemark.InnerHtml = Server.HtmlEncode(strMoney_OtherRemark) + "&nbsp;";
            ConsignDay.InnerHtml = Server.HtmlEncode(strConsignDay) + "&nbsp;";
            TradeTypeName.InnerHtml = Server.HtmlEncode(strTradeTypeName);
            MoneyTypeName.InnerHtml = Server.HtmlEncode(strMoneyTypeName);
            Remark.InnerHtml = Server.HtmlEncode(strRemark) + "&nbsp;";
            CompensateMoneyType.InnerHtml = "<nobr>(" + Server.HtmlEncode(strMoneyTypeName) + ")</nobr>";
            Contract.Value = strContract;
            Contract.Attributes["readonly"] = "true";

            GridView_List.DataSource = dtData;
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();

            // While an earlier return request still awaits approval, the submit area is replaced
            // by a notice and the grid column at index 9 is hidden, so this page offers no second
            // submission.
            if (bIsExamineStay == true)
            {
                EventButton.InnerHtml = "您曾提交了一个退货申请，该操作申请审批后，才能进行第二次操作。";
                GridView_List.Columns[9].Visible = false;
            }

        }
        protected void SubmitEventButton_ServerClick(object sender, EventArgs e)
        {
            int nSellBillID = Convert.ToInt32(Request.QueryString["SellBillID"]);
            // ReturnInfo and CompensateMemo must be posted, because ToString on a missing field
            // throws. A missing CompensateMoney converts to 0, while a blank one throws
            // FormatException.
            string strReturnInfo = Request.Form["ReturnInfo"].ToString();
            double dCompensateMoney = Convert.ToDouble(Request.Form["CompensateMoney"]);
            string strCompensateMemo = Request.Form["CompensateMemo"].ToString();
            ArrayList _Struct_ReturnSellBillInventory = new ArrayList();
            // Every form key that starts with ReturnInfoInventory_ is read as
            // ReturnInfoInventory_{bill inventory ID}_{storeroom ID}, and its value is the return
            // quantity; entries with quantity 0 are skipped. For example, key
            // ReturnInfoInventory_15_3 with value 2 gives nSellBillInventoryID 15, nStoreroomID 3
            // and nReturnNumber 2.
            for (int i = 0; i < Request.Form.Keys.Count; i++)
            {
                // The prefix test runs first, so only matching fields need integer values; a
                // matching field whose quantity is not numeric still throws.
                if (Request.Form.Keys[i].IndexOf("ReturnInfoInventory_") == 0
                    && Convert.ToInt32(Request.Form[i]) != 0)
                {
                        VALVIDEX.Class._Sell.Struct_ReturnSellBillInventory _ReturnSellBillInventory = new VALVIDEX.Class._Sell.Struct_ReturnSellBillInventory();
                        _ReturnSellBillInventory.nSellBillInventoryID = Convert.ToInt32(Request.Form.Keys[i].Split('_')[1]);

                        _ReturnSellBillInventory.nStoreroomID = Convert.ToInt32(Request.Form.Keys[i].Split('_')[2]);

                        _ReturnSellBillInventory.nReturnNumber = Convert.ToInt32(Request.Form[i]);
                        _Struct_ReturnSellBillInventory.Add(_ReturnSellBillInventory);
                    }
            }

            // A request with no non-zero quantity is answered with an error message through
            // ResponseWriteEnd.
            if (_Struct_ReturnSellBillInventory.Count == 0)
            {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("必须有一条销售退货记录！");
            }
            VALVIDEX.Class._Sell SellClass = new VALVIDEX.Class._Sell();
            SellClass._Sell_Retuan_AddNew(nSellBillID, strReturnInfo, dCompensateMoney, strCompensateMemo, _Struct_ReturnSellBillInventory);

            // The script sets window.returnValue to 'true' for the window that opened this page,
            // then closes it.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
