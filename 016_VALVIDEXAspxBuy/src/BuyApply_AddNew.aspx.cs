/*
 * Lets the current user raise a purchase request. On every load it binds the currency drop-down
 * and sets up the input table. On submit it reads the posted currency, remark and input-table
 * rows, and turns each row into a Struct_BuyApplyInventory. It then saves them through
 * _Buy._BuyApply_AddNew and redirects to the user's request list. Posted values come straight from
 * Request.Form, so rebinding the controls on postback does not change what is submitted.
 */
using System;

namespace VALVIDEX.Aspx.Buy
{
    /// <summary>
    /// 发起采购申请
    /// </summary>
    public partial class BuyApply_AddNew : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex._本人采购申请;
            Response.Expires = 0;                           // 清空客户的浏览器页面缓冲存储区
            Control_PageTitle._SetPageTitle = new String[] { "采购管理", "添加采购申请" };
            //-----------------------------------------------
            _BeginRun();
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the drop-down and table setup are rebuilt
        /// before the submit handler runs.
        /// </summary>
        private void _BeginRun()
        {
            //币种
            Class._Public_RequestPage _Class = new Class._Public_RequestPage();
            MoneyType.DataSource = _Class._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.Attributes["style"] = "width:100%";
            MoneyType.DataBind();

            //数量表格
            Control_InputTable._AddTableNode = new String[] { "数量", "数字" };
            Control_InputTable._AddTableNode = new String[] { "估计单价", "货币", "100" };
            Control_InputTable._AddTableNode = new String[] { "含税", "选择", "1" };
            Control_InputTable._DefaultRowCount = 3;
        }
    
        protected void SubmitForm_ServerClick(object sender, EventArgs e)
        {
            int _MoneyType = Convert.ToInt32(Request.Form["MoneyType"]);
            string _BuyApplyRemark = Request.Form["BuyApplyRemark"].ToString().Trim();
            //-----------处理页面提交的型号记录--------
            int _Count, _Col;
            Class._Public_RequestPage _Class = new Class._Public_RequestPage();
            // _Count is the number of posted rows, and each row's values are then read by fixed
            // column index.
            String[,] _InputTable = _Class._GetInputTableValue(out _Count, out _Col);
            //
            Class._Buy.Struct_BuyApplyInventory[] _Struct = new Class._Buy.Struct_BuyApplyInventory[_Count];
            // Column 1 is never read. Columns 0 and 2 to 7 fill the model, batch, envelope,
            // quantity, estimated price, tax flag and remark fields in that order, so reordering
            // the table's columns changes which field each value lands in.
            for (int _Index = 0; _Index < _Count; _Index++)
            {
                _Struct[_Index] = new Class._Buy.Struct_BuyApplyInventory();
                _Struct[_Index].nModelID = Convert.ToInt32(_InputTable[_Index, 0]);
                _Struct[_Index].nBatchID = Convert.ToInt32(_InputTable[_Index, 2]);
                _Struct[_Index].nEnvelopID = Convert.ToInt32(_InputTable[_Index, 3]);
                _Struct[_Index].nNumber = Convert.ToInt32(_InputTable[_Index, 4]);
                _Struct[_Index].dEstimatePrice = Convert.ToDouble(_InputTable[_Index, 5]);
                _Struct[_Index].bIsTax = Convert.ToBoolean(_InputTable[_Index, 6]);
                _Struct[_Index].strRemark = _InputTable[_Index, 7].Trim();
            }
            //
            Class._Buy _Class1 = new Class._Buy();
            // This call is reached only after every row has converted; a value that Convert cannot
            // parse throws before anything is saved.
            _Class1._BuyApply_AddNew(_MoneyType, _BuyApplyRemark, _Struct);
            //
            Response.Redirect("BuyApply_ListMyApply.aspx");
        }
    }
}
