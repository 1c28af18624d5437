/*
 * Shows one quote, chosen by the QuotedPriceID query value, together with its line items, and
 * allows edits only while the quote is less than seven days old. On first load, _BeginRun fetches
 * the header and lines through _Price._Quote_Examine. It then calls ModefyInfo, which feeds the
 * lines into the editable input table, or ReadOnlyInfo, which binds them to a plain grid and locks
 * the other controls. Submit_ServerClick saves the header and then every posted line inside one
 * _DataAccess transaction, and closes the window with a true return value.
 */
using System;
using System.Data;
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
    public class Price_QuotePrice_Examine : _Public_Page, IRequiresSessionState
    {
        protected HtmlInputText Text2;
        protected HtmlInputText Text3;
        protected HtmlTableCell EmployeeName;
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        protected HtmlTextArea Remark;
        protected HtmlTableCell ReadOnlyRemark;
        protected HtmlTableCell CreateTime;
        protected DropDownList MoneyType;
        protected VALVIDEX.Ascx.Control_InputTable Control_InputTable;
        protected GridView DataGrid_InputTable;
        protected HtmlButton Submit;
        protected HtmlGenericControl FunctionDiv;
        protected HtmlForm Form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.con_Price19;

            Response.Expires = 0;

            Control_PageTitle._SetPageTitle = new string[] { "询价报价", "报价信息列表", "查看报价单" };

            if (Request.QueryString["QuotedPriceID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求！");
            }

            // _BeginRun runs only on first load. On postback the controls keep their state, and
            // Submit_ServerClick reads the posted values.
            if (!IsPostBack)
            {
                _BeginRun();
            }
        }

        private void _BeginRun()
        {
            int nQuotedPriceID = Convert.ToInt32(Request.QueryString["QuotedPriceID"]);

            int nEmployeeID, nCrmLinkmanID, nMoneyTypeID;
            DateTime dtCreateTime;
            string strEmployeeName, strRemark;

            _Price ObjPrice = new _Price();
            DataTable dtDetail = ObjPrice._Quote_Examine(nQuotedPriceID, out nEmployeeID, out strEmployeeName, out strRemark, out nCrmLinkmanID, out nMoneyTypeID, out dtCreateTime);

            // One input row per stored line, so the editor opens with as many rows as the quote
            // has.
            Control_InputTable._DefaultRowCount = dtDetail.Rows.Count;
            CreateTime.InnerHtml = "<nobr>" + dtCreateTime.ToString("yyyy-MM-dd HH:mm:ss") + "</nobr>";

            _Public_RequestPage ObjRequestPage = new _Public_RequestPage();

            MoneyType.DataSource = ObjRequestPage._GetMoneyTypeList();
            MoneyType.DataTextField = "MoneyTypeName";
            MoneyType.DataValueField = "MoneyTypeID";
            MoneyType.DataBind();
            ClientScript.RegisterStartupScript(this.GetType(), "MoneyTypeDefaultJs", ("<script language=\"javascript\">document.all.MoneyType.value=" + nMoneyTypeID + ";</script>"));

            // The quote is editable only if created strictly after seven days ago. A quote from
            // six days ago goes to ModefyInfo; one from eight days ago, or exactly seven, goes to
            // ReadOnlyInfo.
            if (dtCreateTime > DateTime.Now.AddDays(-7))
            {
                ModefyInfo(dtDetail, nCrmLinkmanID, strRemark);
            }
            else
            {
                ReadOnlyInfo(dtDetail, nCrmLinkmanID, strRemark);
            }
        }

        private void ReadOnlyInfo(DataTable dtDATA, int nCrmLinkmanID, string strRemark)
        {
            // Read-only mode shows the lines in DataGrid_InputTable and hides the editable table;
            // ModefyInfo does the reverse.
            DataGrid_InputTable.DataSource = dtDATA;
            _GridViewStyle(DataGrid_InputTable);
            DataGrid_InputTable.DataBind();

            Control_InputTable.Visible = false;

            // The remark is shown as encoded text instead of in the Remark textarea, so it cannot
            // be edited and any markup in it is not rendered.
            ReadOnlyRemark.InnerHtml = HttpUtility.HtmlEncode(strRemark);

            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
            Control_CRMInput._SetInputReadonly = true;

            MoneyType.Enabled = false;

            // Replaces the contents of FunctionDiv with a notice that the quote is more than a
            // week old and can no longer be changed.
            FunctionDiv.InnerHtml = "该报价单已经过了一个星期，不能再修改。";
        }

        private void ModefyInfo(DataTable dtDATA, int nCrmLinkmanID, string strRemark)
        {
            _Public_RequestPage ObjRequestPage = new _Public_RequestPage();

            Control_InputTable._AddTableNode = new string[] { "报价单价", "货币", "110" };
            Control_InputTable._AddTableNode = new string[] { "数量", "数字" };
            Control_InputTable._AddTableNode = new string[] { "含税", "选择", "1" };

            // The line ID column is dropped before the table becomes the input table's default
            // values, so only the editable columns are passed on. This changes the DataTable that
            // was passed in.
            dtDATA.Columns.Remove("QuotePriceInventoryID");
            ObjRequestPage._GetInputTableDefaultValueJS(dtDATA);

            DataGrid_InputTable.Visible = false;

            Remark.Value = strRemark;

            Control_CRMInput._GetDefaultCrmLinkmanID = nCrmLinkmanID;
        }

        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int nQuotedPriceID = Convert.ToInt32(Request.QueryString["QuotedPriceID"]);
            // Trim is called directly on the posted value, so a post without a Remark field throws
            // NullReferenceException.
            string strQuoteRemark = Request.Form["Remark"].Trim();
            int nMoneyTypeID = Convert.ToInt32(Request.Form["MoneyType"]);

            int nRows, nCurrentRow;
            string[,] strArrayValue, strArrayField;

            _Public_RequestPage PageRequestObj = new _Public_RequestPage();

            int nCrmLinkmanID = PageRequestObj._GetCRMLinkmanID(2);

            _Price PriceObj = new _Price();
            //报价单的修改和它的型号在同一事务中保存，有一个型号出错时都不保存
            using (_DataAccess._Begin())
            {
                PriceObj._Quote_ModifyBasicInfo(nQuotedPriceID, nCrmLinkmanID, nMoneyTypeID, strQuoteRemark);

                // The input table's rows are read inside the transaction, after the header update.
                // nCurrentRow bounds the loop below.
                PageRequestObj._GetInputTableValue(out nCurrentRow, out nRows, out strArrayField, out strArrayValue);

                int nNewQuotedPriceID;

                for (int I = 0; I < nCurrentRow; I++)
                {
                    // Same column layout as the single-row ask-price page: column 1 is skipped,
                    // and columns 0 and 2 to 7 give price type, minimum and maximum quantity,
                    // price, currency, tax flag and remark. A non-numeric cell throws, and _Commit
                    // is then not reached.
                    int nPriceTypeID = Convert.ToInt32(strArrayValue[I, 0]);
                    int nMinNumber = Convert.ToInt32(strArrayValue[I, 2]);
                    int nMaxNumber = Convert.ToInt32(strArrayValue[I, 3]);
                    double nPrice = Convert.ToDouble(strArrayValue[I, 4]);
                    int nMoneyType = Convert.ToInt32(strArrayValue[I, 5]);
                    bool bHaveTax = Convert.ToBoolean(strArrayValue[I, 6]);
                    string strRemark = strArrayValue[I, 7].ToString();

                    // _Quote_AddInventory is called once for each posted row, with this quote's
                    // ID.
                    PriceObj._Quote_AddInventory(out nNewQuotedPriceID, nQuotedPriceID, nPriceTypeID, nMinNumber, nMaxNumber,
                        nPrice, nMoneyType, bHaveTax, strRemark);
                }
                // _Commit is the last step in the using block, so anything thrown above it leaves
                // the transaction uncommitted.
                _DataAccess._Commit();
            }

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
