/*
 * Builds a purchase bill from queued purchase requests. On every load it lists the queue from
 * _Buy_BuyQueueList in a grid, or shows a red notice when the queue is empty. It also binds the
 * currency drop-down and writes one radio button per trade type. On submit it treats each posted
 * BuyBillListID_ field as a selected queue line and reads that line's price, advice price, tax
 * flag and remark from fields suffixed with the same ID. It saves the bill with the header values,
 * starts its flow with the returned bill ID and redirects to the bill list.
 */
using System;
using System.Web.UI.WebControls;
using System.Text;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 生成采购单
    /// </summary>
    public partial class Buy_AddNew : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._采购处理;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "生成采购单" };
            // Tells the contract control which textarea holds the contract text; that same
            // textarea is read back as the Contract form field on submit.
            Control_Contract._SetContractTextareaID = "Contract";
            //-----------------------------------------------
            _BeginRun();
        }

        private void _BeginRun()
        {
            //取得采购计划
            Class._Buy _Class = new Class._Buy();
            System.Data.DataTable _DataTable = _Class._Buy_BuyQueueList();
            // With no queued rows the grid is left unbound, and the notice replaces the content of
            // the AddNewButton element.
            if (_DataTable.Rows.Count == 0)
            {
                AddNewButton.InnerHtml = "<font color=red>现在还没有任何需要采购的采购信息。</font>";
            }
            else
            {
                GridView_List.DataSource = _DataTable;
                _GridViewStyle(GridView_List);
                GridView_List.DataBind();
            }
            //选择币种
            Class._Public_RequestPage _ClassPage = new Class._Public_RequestPage();
            MoneyType.DataSource = _ClassPage._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            //选择贸易类型
            System.Data.DataTable _TradeType = _ClassPage._GetTradeTypeList();
            StringBuilder _html = new StringBuilder();
            // The first trade type is pre-checked, so TradeType is posted whenever the list has
            // any rows. For ID 3 the markup is an input with id TradeType3 and a label whose for
            // attribute is TradeType3, which makes the name clickable.
            for (int i = 0; i < _TradeType.Rows.Count; i++)
            {
                int _nTradeTypeID = Convert.ToInt32(_TradeType.Rows[i]["TradeTypeID"]);
                string _TradeTypeName = _TradeType.Rows[i]["TradeTypeName"].ToString();
                //
                _html.Append("<input type=\"radio\" value=\"" + _nTradeTypeID + "\" class=\"NoBorder\" " + ((i == 0) ? "checked" : "") + " name=\"TradeType\" id=\"TradeType" + _nTradeTypeID + "\">");
                _html.Append("<label style=\"position:relative;top:-2px;\" for=\"TradeType" + _nTradeTypeID + "\">" + _TradeTypeName + "</label>&nbsp;");
            }
            TradeTypeHtml.Text = _html.ToString();
        }

        protected void BuyButton_ServerClick(object sender, EventArgs e)
        {
            Class._Public_RequestPage _Class = new Class._Public_RequestPage();
            int _nCRMLinkmanIDShip = _Class._GetCRMLinkmanID(1);
            ////运费，其他金额
            double _dMoney_Freightage = (Request.Form["Money_Freightage"] == "") ? 0 : Convert.ToDouble(Request.Form["Money_Freightage"]);
            double _dMoney_Other = (Request.Form["Money_Other"] == "") ? 0 : Convert.ToDouble(Request.Form["Money_Other"]);
            ////其他金额说明
            string _Money_OtherRemark = Request.Form["Money_OtherRemark"].ToString().Trim();
            //发货周期
            string _ConsignDay = Request.Form["ConsignDay"].ToString();
            ////币种
            int _MoneyType = Convert.ToInt32(Request.Form["MoneyType"]);
            ////贸易类型
            int _TradeType = Convert.ToInt32(Request.Form["TradeType"]);
            //备注
            string _BillRemark = Request.Form["BillRemark"].Trim();
            //合同条款
            string _Contract = Request.Form["Contract"].ToString();
            //-----------页面提交的所有采购需求记录-----
            System.Collections.ArrayList _BuyBillListIDlist = new System.Collections.ArrayList();
            int i;
            // Scans every posted key. Each key starting with BuyBillListID_ contributes its posted
            // value, not its key suffix, as a queue line ID.
            for (i = 0; i < Request.Form.Keys.Count; i++)
            {
                string _Key = Request.Form.Keys[i].Trim();
                if (_Key.IndexOf("BuyBillListID_") == 0)
                {
                    int _BuyBillListID = Convert.ToInt32(Request.Form[i]);
                    _BuyBillListIDlist.Add(_BuyBillListID);
                }
            }
            //-----------结构-------------------------
            Class._Buy.Struct_BuyInventory[] _Struct = new Class._Buy.Struct_BuyInventory[_BuyBillListIDlist.Count];
            for (i = 0; i < _BuyBillListIDlist.Count; i++)
            {
                _Struct[i] = new Class._Buy.Struct_BuyInventory();
                int _BuyApplyBillInventoryID = Convert.ToInt32(_BuyBillListIDlist[i]);
                _Struct[i].nBuyApplyBillInventoryID = _BuyApplyBillInventoryID;
                // The posted ID picks out this line's fields; for example, ID 42 reads
                // BuyPrice_42, AdvicePrice_42, IsTax_42 and Remark_42.
                _Struct[i].dBuyPrice = Convert.ToDouble(Request.Form["BuyPrice_" + _BuyApplyBillInventoryID]);       // 采购价
                _Struct[i].dAdvicePrice = Convert.ToDouble(Request.Form["AdvicePrice_" + _BuyApplyBillInventoryID]); // 建议价
                // A checkbox is posted only when ticked, so the tax flag is true exactly when the
                // IsTax_ field is present.
                _Struct[i].bIsTax = ((Request.Form["IsTax_" + _BuyApplyBillInventoryID] != null) ? 1 : 0) == 1;          // 是否含增税
                _Struct[i].strRemark = Request.Form["Remark_" + _BuyApplyBillInventoryID].Trim();                       // 备注
            }
            // Zero selected lines leaves _Struct empty, because the loop above never ran; the
            // empty selection is reported through ResponseWriteEnd ahead of the save call.
            if (_BuyBillListIDlist.Count == 0)
            {
                PublicClass.Public_Function.ResponseWriteEnd("您请求采购的记录数为空，请确认！");
            }
            //提交数据库保存信息
            Class._Buy _ClassSave = new Class._Buy();
            // The save returns the new bill's ID, which _Buy_AddNew_Flow needs, so these two calls
            // must stay in this order.
            int _BuyBillID = _ClassSave._Buy_AddNew(_nCRMLinkmanIDShip, _dMoney_Freightage, _dMoney_Other, _Money_OtherRemark,
                             _MoneyType, _ConsignDay, _TradeType, _BillRemark, _Contract, _Struct);
            _ClassSave._Buy_AddNew_Flow(_BuyBillID);
            Response.Redirect("Buy_ListInfo.aspx");
        }
    }
}
