/*
 * Shows one price-ask record, picked by the AskPriceID query value, and lets the user post a
 * single quote row for it. Page_Load checks the con_Price24 right; without it, the page hides
 * EventButton and makes everything read-only. It then calls _BeginRun on every request, postbacks
 * included. _BeginRun loads the record through _Price._MyAsk_Look and fills the controls, setting
 * the money type through a client startup script and the input table through
 * _GetInputTableDefaultValueJS. SubmitEvent_ServerClick reads the posted row back, requires
 * exactly one, saves it with _MyAsk_Save and closes the window with a true return value.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VALVIDEX.PublicClass;
using VALVIDEX.Class;
namespace VALVIDEX.Aspx.Price
{
    public class Price_MyAskPrice_Look : _Public_Page, IRequiresSessionState
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        protected DropDownList MoneyType;
        protected HtmlInputRadioButton IsSpot_Yes;
        protected HtmlInputRadioButton IsSpot_No;
        protected HtmlTableCell TypeName;
        protected VALVIDEX.Ascx.Control_InputTable Control_InputTable;
        protected HtmlButton SubmitEvent;
        protected HtmlGenericControl EventButton;
        protected HtmlForm Form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.con_Price21;

            if (!_Function(FunctionIndex.con_Price24))
            {
                EventButton.Visible = false;
                base.AllReadonly();
            }

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "我得询价信息列表", "查询我得价格信息" };

            // Only absence is checked here. An AskPriceID that is present but not numeric makes
            // Convert.ToInt32 in _BeginRun throw FormatException.
            if (Request.QueryString["AskPriceID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求!");
            }

            _BeginRun();
        }

        private void _BeginRun()
        {
            int nAskPriceID = Convert.ToInt32(Request.QueryString["AskPriceID"]);

            _Price ObjPrice = new _Price();

            string strModelName, strBatchName, strCompanyName, strTypeName, strRemark;
            string strRealyModelName;
            int nQuantity, nMoneyType, nCrmLinkmanID;
            double nPrice;
            bool bIsSepot, bIsTax;
            DateTime dtCreateTime;
            ObjPrice._MyAsk_Look(nAskPriceID, out strModelName, out strBatchName, out strCompanyName, out strTypeName,
                out nQuantity, out nPrice, out nMoneyType, out bIsSepot, out bIsTax, out nCrmLinkmanID, 
                out dtCreateTime, out strRemark, out strRealyModelName);

            // Each assignment hands the input table one more column descriptor, so these three
            // lines set the editable columns in this order. SubmitEvent_ServerClick reads the
            // posted values back by fixed column index.
            Control_InputTable._AddTableNode = new string[] { "报价单价", "货币", "110" };
            Control_InputTable._AddTableNode = new string[] { "最少数量", "数字", "80" };
            Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" };

            // One row by default, matching the single-row check on submit.
            Control_InputTable._DefaultRowCount = 1;
            Control_InputTable._HaveDisabledRows = true;

            _Public_RequestPage ObjRequestPage = new _Public_RequestPage();

            MoneyType.DataSource = ObjRequestPage._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            // The dropdown's selection is set in the browser after load rather than on the server,
            // by assigning nMoneyType to the MoneyType element's value.
            ClientScript.RegisterStartupScript(this.GetType(), "MoneyTypeDefaultJs", ("<script language=\"javascript\">document.all.MoneyType.value=" + nMoneyType + ";</script>"));

            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;

            // The price is formatted with grouping and four decimals, so 1234.5 becomes 1,234.5000
            // and 0 becomes 0.0000. bIsTax becomes True or False, which Convert.ToBoolean accepts
            // when the form is posted back.
            ObjRequestPage._GetInputTableDefaultValueJS(
                    strModelName, strBatchName, strCompanyName,
                    strTypeName, nPrice.ToString("###,###,###,##0.0000"),
                    nQuantity.ToString(), bIsTax.ToString(), strRemark
                );

            if (bIsSepot)
            {
                IsSpot_Yes.Checked = true;
            }
            else
            {
                IsSpot_No.Checked = true;
            }

            // HtmlEncode keeps any markup in the stored model name from being rendered as HTML
            // inside the cell.
            TypeName.InnerHtml = "<nobr>" + HttpUtility.HtmlEncode(strRealyModelName) + "</nobr>";
        }

        protected void SubmitEvent_ServerClick(object sender, EventArgs e)
        {
            int nAskPriceID = Convert.ToInt32(Request.QueryString["AskPriceID"]);

            _Public_RequestPage ObjRequestPage = new _Public_RequestPage();

            int nCrmLinkmanID = ObjRequestPage._GetCRMLinkmanID(1);
            int nMoneyType = Convert.ToInt32(Request.Form["MoneyType"]);
            // Only a posted value of 1 counts as spot. A missing radio value converts to 0 and so
            // to false.
            bool bIsSepot = Convert.ToInt32(Request.Form["IsSpot"]) != 1 ? false : true;

            int nCurrentRow, nRows;

            string[,] strArrayValue = ObjRequestPage._GetInputTableValue(out nCurrentRow, out nRows);
            // The page edits exactly one row; any other count is answered with an error message
            // through ResponseWriteEnd.
            if (nCurrentRow != 1)
            {
                Public_Function.ResponseWriteEnd("接收的型号数据不正确。");
            }

            // Column 1 of the row is not read. Columns 0 and 2 to 7 map to price type, minimum and
            // maximum quantity, price, price currency, tax flag and remark.
            int nPriceType = Convert.ToInt32(strArrayValue[0, 0]);
            int nMinQuantity = Convert.ToInt32(strArrayValue[0, 2]);
            int nMaxQuantity = Convert.ToInt32(strArrayValue[0, 3]);
            double nPrice = Convert.ToDouble(strArrayValue[0, 4]);
            int nPriceMoneyType = Convert.ToInt32(strArrayValue[0, 5]);
            bool bIsTaxPrice = Convert.ToBoolean(strArrayValue[0, 6]);
            string strRemark = strArrayValue[0, 7].Trim();

            _Price ObjPrice = new _Price();
            ObjPrice._MyAsk_Save(nAskPriceID, nCrmLinkmanID, nMoneyType, bIsSepot, nPriceType, nMinQuantity,
                nMaxQuantity, nPrice, nPriceMoneyType, bIsTaxPrice, strRemark);

            // Reports success to the window's caller through window.returnValue, then closes the
            // window.
            ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }

        protected DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)base.Context.Profile);
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get
            {
                return base.Context.ApplicationInstance;
            }
        }
    }
}
