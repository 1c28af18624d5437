/*
 * Shows one purchase bill, chosen by the BuyBillId query string, with its header and inventory
 * lines, and records a return request against it. On every load, _BeginRun fills the read-only
 * contact control, header cells and grid from _Buy_BuyReturn_ListAInfo. SaveReturn reads a
 * quantity from each posted BuyBillInventory_ field and passes the non-zero ones to
 * _Buy_Retuan_AddNew. It then closes the window and hands a result to the opener through
 * window.returnValue.
 */
using System;
using System.Data;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 查看采购退货记录
    /// </summary>
    public partial class Buy_Return_Look : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购处理;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区 		
            // Without BuyBillId the request is answered with an error message before any lookup is
            // made.
            if (Request.QueryString["BuyBillId"] == null) PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "查看添加退货申请" };
            //-----------------------------------------------
            _BeginRun();
        }

        private void _BeginRun()
        {
            // Convert.ToInt32 throws if the query value is not an integer.
            int _BuyBillId = Convert.ToInt32(Request.QueryString["BuyBillId"]);
            string _BillCode, _Money_OtherRemark, _MoneyType, _ConsignDay, _TradeTypeName;
            int _nCRMLinkmanIDShip;
            double _Money_Freightage, _Money_Other;
            DateTime _CreateTime;
            bool _HaveHistoryReturn;
            //
            Class._Buy _Class = new Class._Buy();
            DataTable _DataTable = _Class._Buy_BuyReturn_ListAInfo(_BuyBillId, out _BillCode, out _nCRMLinkmanIDShip,
                                   out _Money_Freightage, out _Money_Other,
                                   out _Money_OtherRemark, out _MoneyType, out _ConsignDay,
                                   out _TradeTypeName, out _CreateTime, out _HaveHistoryReturn);
            //
            Control_CRMInput._GetDefaultCrmLinkmanID = _nCRMLinkmanIDShip;
            Control_CRMInput._SetInputReadonly = true;
            BillCode.InnerHtml = _BillCode;
            CreateTime.InnerHtml = _CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss");
            HaveHistoryReturn.InnerHtml = (_HaveHistoryReturn) ? "曾经申请过退货" : "--";
            // Free-text fields are HTML-encoded, and the trailing &nbsp; keeps an empty cell from
            // collapsing.
            Money_OtherRemark.InnerHtml = Server.HtmlEncode(_Money_OtherRemark) + "&nbsp;";
            // Format example: 1234.5 shows as 1,234.5000 and 0 as 0.0000.
            Money_Other.InnerHtml = _Money_Other.ToString("###,###,###,###,##0.0000");
            Money_Freightage.InnerHtml = _Money_Freightage.ToString("###,###,###,###,##0.0000");
            TradeType.InnerHtml = _TradeTypeName;
            MoneyType.InnerHtml = _MoneyType;
            ConsignDay.InnerHtml = Server.HtmlEncode(_ConsignDay) + "&nbsp;";
            //
            if (!_FunctionForBuyPrice()) GridView_List.Columns[4].Visible = false;
            //
            GridView_List.DataSource = _DataTable;
            // Column 4 is hidden just above for users without the buy-price function, and that is
            // done before the grid is bound.
            _GridViewStyle(GridView_List);
            GridView_List.DataBind();
        }
        protected void SaveReturn_ServerClick(object sender, EventArgs e)
        {
            // The bill ID is read from the query string again, which the form's postback URL
            // keeps.
            int _BuyBillID = Convert.ToInt32(Request.QueryString["BuyBillId"]);
            string _ReturnInfo = Request.Form["ReturnInfo"].ToString();
            //判断用户提交的记录
            System.Collections.ArrayList _List = new System.Collections.ArrayList();
            Class._Buy.Struct_ReturnBuyBillInventory _Struct;
            for (int _Index = 0; _Index < Request.Form.Keys.Count; _Index++)
            {
                if (Request.Form.Keys[_Index].IndexOf("BuyBillInventory_") == 0)
                {
                    // Empty and zero quantities are skipped.
                    if (Request.Form[_Index].Trim() != "" && Convert.ToInt32(Request.Form[_Index]) != 0)
                    {
                        _Struct = new Class._Buy.Struct_ReturnBuyBillInventory();
                        // The inventory ID is the key's suffix; for example, BuyBillInventory_17
                        // posted as 5 becomes ID 17 with a return quantity of 5.
                        _Struct.nBuyBillInventoryID = Convert.ToInt32(Request.Form.Keys[_Index].Replace("BuyBillInventory_", ""));
                        _Struct.nReturnNumber = Convert.ToInt32(Request.Form[_Index]);
                        _List.Add(_Struct);
                    }
                }
            }
            // If every quantity is empty or zero, the list stays empty and the user gets a message
            // instead of a saved return.
            if (_List.Count == 0) PublicClass.Public_Function.ResponseWriteEnd("必须有一条采购退货记录！");
            Class._Buy _Class = new Class._Buy();
            // After saving, the script sets the dialog's return value to 'true' and closes the
            // window, so the opening page can tell that a return was recorded.
            _Class._Buy_Retuan_AddNew(_BuyBillID, _ReturnInfo, _List);
            //
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
