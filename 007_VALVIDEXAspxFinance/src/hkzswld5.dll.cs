/*
 * Code-behind for a group of ASP.NET finance pages that list pending gathering and payment
 * vouchers, search historical vouchers, show a company tree with a per-company detail list, open
 * one voucher to record an amount against it, and create vouchers by hand. Page_Load sets the
 * inherited _FunctionID and Response.Expires to 0, usually fills the Control_PageTitle path, and
 * then calls a private _BeginRun that gets DataTables from VALVIDEX.Class._Finance or
 * _Public_RequestPage and binds them to grids, drop-down lists or table cells. Query-string ids
 * and posted fields are read straight from Request and converted with Convert, so missing or
 * non-numeric values decide what is queried or raise conversion exceptions. On the two Look pages
 * a posted amount goes to a _Finance save method, and the id it returns is passed to a _Buy or
 * _Sell flow chosen by BillTypeID before script closes the window; the ManualAdd pages either
 * redirect to a list page or clear the form and alert.
 */
namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Page listing gathering vouchers that are still waiting for money; it has no filters and no
    /// postback handling of its own.
    /// </summary>
    public class Finance_GatheringVoucher_Default : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Typed view of the request's profile; the cast throws InvalidCastException if
        /// Context.Profile is not a DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Shortcut to the HttpApplication serving this request.
        /// </summary>
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// The function index is assigned before _BeginRun, so _FunctionID is already set on the
        /// inherited _Public_Page by the time any data is loaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表;
            // Response.Expires is in minutes, so 0 marks the output as already expired and a
            // cached copy of the list should not be shown in place of a fresh query.
            this.Response.@Expires = 0;
            // The title path has two entries, the finance section and this page's own heading.
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "查看待收款凭证列表"};
            this._BeginRun();
        }
        
        /// <summary>
        /// There is no IsPostBack test, so the pending list is queried again and rebound on any
        /// request, including postbacks.
        /// </summary>
        private void _BeginRun() {
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            System.Data.DataTable GatheringVoucherData = FinanceClass._GatheringVoucher_List();
            this.GridView_List.DataSource = GatheringVoucherData;
            // _GridViewStyle receives the grid and the number 20 before DataBind; the Look pages
            // call it with the grid alone.
            this._GridViewStyle(GridView_List, 20);
            this.GridView_List.DataBind();
        }
        
        public Finance_GatheringVoucher_Default() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Search page for historical vouchers, filtered by voucher code, a date range, bill type and
    /// currency, with the results bound to GridView_List.
    /// </summary>
    public class Finance_HistoryVoucher_Default : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// Filter inputs; their values are read back from Request.Form by their names, not through
        /// these fields.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText VoucherCode;
        
        protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        
        protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
        
        /// <summary>
        /// Both lists get an extra value 0 that stands for no restriction on that filter.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList BillType;
        
        protected System.Web.UI.WebControls.DropDownList MoneyType;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            // Expires is set before the function index here, the reverse of the other pages; the
            // two lines do not depend on each other.
            this.Response.@Expires = 0;
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_查询历史收付款凭证;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "查询历史收付凭证"};
            this._BeginRun();
        }
        
        /// <summary>
        /// Fills the filter controls only on the first request, then on any request reads the
        /// posted filters and runs the search.
        /// </summary>
        private void _BeginRun() {
            // Only the first GET fills the lists and dates; on a postback ViewState keeps the list
            // items and the browser posts the user's values.
            if ((!(this.IsPostBack) == true)) {
                VALVIDEX.Class._Public_RequestPage _RequestClass = new VALVIDEX.Class._Public_RequestPage();
                System.Data.DataTable MoneyData = _RequestClass._GetMoneyTypeList();
                // Rows.Add with an array fills columns by position, so this extra row fits only if
                // the table's first column is the id and its second the name.
                MoneyData.Rows.Add(new object[] {
                            "0",
                            "全部的货币类型"});
                this.MoneyType.DataSource = MoneyData;
                this.MoneyType.DataTextField = "MoneyTypeName";
                this.MoneyType.DataValueField = "MoneyTypeID";
                // The extra row was added last, so Count - 1 selects it; with three currencies the
                // table has four rows and index 3 is chosen. The index is set before DataBind and
                // is applied once the items are bound.
                this.MoneyType.SelectedIndex = (MoneyData.Rows.Count - 1);
                this.MoneyType.DataBind();
                // Changing the currency submits Form1 at once through document.all, an Internet
                // Explorer style collection, then calls DisabledButton from the page's own script.
                this.MoneyType.Attributes["onchange"] = "document.all.Form1.submit();DisabledButton();";
                System.Data.DataTable BillData = _RequestClass._GetBillTypeList();
                // Same position rule as for the currency list: the id goes to the first column and
                // the name to the second.
                BillData.Rows.Add(new object[] {
                            "0",
                            "全部的流程类型"});
                this.BillType.DataSource = BillData;
                this.BillType.DataTextField = "BillTypeName";
                this.BillType.DataValueField = "BillTypeID";
                // As above, the last row, the extra 0 entry, is preselected.
                this.BillType.SelectedIndex = (BillData.Rows.Count - 1);
                this.BillType.DataBind();
                this.BillType.Attributes["onchange"] = "document.all.Form1.submit();DisabledButton();";
                // Default range is one calendar month back to today, as yyyy-MM-dd; AddMonths
                // clamps the day, so the 31st maps to the 30th when the previous month has 30
                // days.
                this.BeginTime.Value = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                this.EndTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
            string VoucherCodeData;
            // On the first GET no form was posted, so every Request.Form lookup below is null and
            // the fallbacks apply.
            if ((this.Request.Form["VoucherCode"] == null) == true) {
                // An empty code is passed on to _HistoryVoucher_List as-is.
                VoucherCodeData = "";
            }
            else {
                VoucherCodeData = this.Request.Form["VoucherCode"].ToString();
            }
            string BeginTimeData;
            if ((this.Request.Form["BeginTime"] == null) == true) {
                // This fallback repeats the default shown in BeginTime, so the first query covers
                // the same range the text boxes display.
                BeginTimeData = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
            }
            else {
                // The text is forwarded unparsed; any date format check is left to
                // _HistoryVoucher_List.
                BeginTimeData = this.Request.Form["BeginTime"].ToString();
            }
            string EndTimeData;
            if ((this.Request.Form["EndTime"] == null) == true) {
                EndTimeData = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
            else {
                EndTimeData = this.Request.Form["EndTime"].ToString();
            }
            int BillTypeData;
            if ((this.Request.Form["BillType"] == null) == true) {
                // 0 matches the value of the extra list row, so a missing field means all bill
                // types.
                BillTypeData = 0;
            }
            else {
                // Convert.ToInt32 throws FormatException for a non-numeric posted value.
                BillTypeData = System.Convert.ToInt32(this.Request.Form["BillType"]);
            }
            int MoneyTypeData;
            if ((this.Request.Form["MoneyType"] == null) == true) {
                // As with BillType, 0 selects all currencies.
                MoneyTypeData = 0;
            }
            else {
                MoneyTypeData = System.Convert.ToInt32(this.Request.Form["MoneyType"]);
            }
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // Dates travel as strings and both type ids as integers, in this argument order.
            System.Data.DataTable HistoryVoucherData = FinanceClass._HistoryVoucher_List(VoucherCodeData, BeginTimeData, EndTimeData, BillTypeData, MoneyTypeData);
            this.GridView_List.DataSource = HistoryVoucherData;
            // Same grid styling call as the pending lists, with 20 as the second argument.
            this._GridViewStyle(GridView_List, 20);
            this.GridView_List.DataBind();
        }
        
        public Finance_HistoryVoucher_Default() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Page listing payment vouchers that are still open; it mirrors the gathering list page but
    /// queries _PaymentVoucher_List.
    /// </summary>
    public class Finance_PaymentVoucher_Default : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// This page assigns the same function index as the gathering list page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表;
            this.Response.@Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "查看待付款凭证列表"};
            this._BeginRun();
        }
        
        /// <summary>
        /// Runs without an IsPostBack test, so the list is queried on any request.
        /// </summary>
        private void _BeginRun() {
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            System.Data.DataTable PaymentVoucherData = FinanceClass._PaymentVoucher_List();
            this.GridView_List.DataSource = PaymentVoucherData;
            this._GridViewStyle(GridView_List, 20);
            this.GridView_List.DataBind();
        }
        
        public Finance_PaymentVoucher_Default() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Builds an XML tree of finance counterpart companies and renders it through an XSLT file with
    /// the Xml control.
    /// </summary>
    public class Finance_HistoryVoucher_ToCompany_Tree : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        /// <summary>
        /// Xml control that receives the generated document and the transform path.
        /// </summary>
        protected System.Web.UI.WebControls.Xml Xml_Company;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_查询历史收付款凭证_财务往来单位;
            this.Response.@Expires = 0;
            this._BeginRun();
        }
        
        private void _BeginRun() {
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            System.Data.DataTable CompanyData = FinanceClass._HistoryVoucher_ToCompany_Tree();
            System.Text.StringBuilder XmlString = new System.Text.StringBuilder();
            // Root element; ImageSrc points at the tree image folder under strWebPath and Display
            // is empty.
            XmlString.Append(("<ValmeraTree ImageSrc=\"" 
                            + (VALVIDEX.PublicClass._Public_Page.strWebPath + "images/Xml-Xslt/\" Display=\"\">")));
            // Fixed, non-clickable title node for the tree.
            XmlString.Append("<Title Click=\"No\">财务往来公司</Title>");
            // One Leaf element is appended per row of CompanyData, in row order; with no rows the
            // tree has only its title.
            for (int i = 0; (i < CompanyData.Rows.Count); i = (i + 1)) {
                // Convert.ToInt32 throws InvalidCastException if CompanyType or CrmCompanyID is
                // DBNull.
                int CompanyType = System.Convert.ToInt32(CompanyData.Rows[i]["CompanyType"]);
                int CompanyID = System.Convert.ToInt32(CompanyData.Rows[i]["CrmCompanyID"]);
                // SecurityElement.Escape turns <, >, &, " and ' into entities so the name cannot
                // break the TextValue attribute; the two ids are integers and need no escaping.
                string CompanyName = System.Security.SecurityElement.Escape(CompanyData.Rows[i]["CompanyName"].ToString());
                // Value joins type and id with an underscore: type 0 and id 15 give "0_15" plus
                // the Folder2Close.gif icon, while type 1 and id 15 give "1_15" with no icon
                // attribute.
                XmlString.Append(string.Concat(new object[] {
                                "<Leaf TextValue=\"", 
                                CompanyName, 
                                "\" Value=\"", 
                                CompanyType, 
                                "_", 
                                CompanyID, 
                                "\" ", 
                                ((CompanyType == 0) ? "FolderICO=\"Folder2Close.gif\"" : ""), 
                                " />"}));
            }
            XmlString.Append("</ValmeraTree>");
            // The whole document is built in memory first, then handed over as a string together
            // with the transform path.
            this.Xml_Company.DocumentContent = XmlString.ToString();
            this.Xml_Company.TransformSource = (VALVIDEX.PublicClass._Public_Page.strWebPath + "Xml-Xslt/PublicTree.xslt");
            // DataBind is called after both the content and the transform are set.
            this.Xml_Company.DataBind();
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        public Finance_HistoryVoucher_ToCompany_Tree() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Page with no server controls of its own; its code only sets the function index and expiry.
    /// </summary>
    public class Finance_HistoryVoucher_ToCompany_Default : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// Uses the same function index as the tree and the per-company list pages.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_查询历史收付款凭证_财务往来单位;
            this.Response.@Expires = 0;
        }
        
        public Finance_HistoryVoucher_ToCompany_Default() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Shows one payment voucher with its totals and history grid, and lets the user post an amount
    /// against it, which then starts a buy or sell follow-up flow.
    /// </summary>
    public class Finance_PaymentVoucher_Look : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        /// <summary>
        /// Cells filled once per request from the values _PaymentVoucher_Look returns through ref
        /// parameters.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableCell PaymentVoucherCode;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell CompanyName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell HaveSplitName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell BillTypeName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell OpEmployeeName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell AllMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell HistoryMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell ThisMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea BillRemark;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        /// <summary>
        /// The amount is read from Request.Form["NowMoney"] on submit, not from this field.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText NowMoney;
        
        protected System.Web.UI.HtmlControls.HtmlButton SubmitMoney;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        /// <summary>
        /// Loads the voucher on any request; on a submit this load runs before
        /// SubmitMoney_ServerClick, which ASP.NET raises after Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表;
            this.Response.@Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "查看待付款凭证列表",
                    "查看付款凭证"};
            // The request is rejected here only when both keys are missing. If one is present, the
            // other reaches _BeginRun as null, and Convert.ToInt32 of a null string gives 0.
            if ((((this.Request.QueryString["PaymentVoucherID"] == null) 
                        && (this.Request.QueryString["BillTypeID"] == null)) 
                        == true)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求");
            }
            this._BeginRun();
        }
        
        private void _BeginRun() {
            // A non-numeric id throws FormatException in Convert.ToInt32.
            int PaymentVoucherID = System.Convert.ToInt32(this.Request.QueryString["PaymentVoucherID"]);
            int BillTypeID = System.Convert.ToInt32(this.Request.QueryString["BillTypeID"]);
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // Ref arguments must be assigned before the call, hence these null, zero and MinValue
            // starting values.
            string LinkName = null;
            string OpEmployeeName = null;
            string MoneyTypeName = null;
            string BillCodeRemark = null;
            System.DateTime CreateTime = System.DateTime.MinValue;
            double AllMoney = 0;
            double BackMoney = 0;
            double ThisMoney = 0;
            string BillSourceName = null;
            string BillTypeName = null;
            string PaymentVoucherCode = null;
            // The call returns the detail rows as a DataTable and writes the header values into
            // the ref variables, which are then copied into the cells below.
            System.Data.DataTable PaymentVoucherData = FinanceClass._PaymentVoucher_Look(PaymentVoucherID, BillTypeID, ref LinkName, ref OpEmployeeName, ref CreateTime, ref AllMoney, ref BackMoney, ref ThisMoney, ref MoneyTypeName, ref BillCodeRemark, ref PaymentVoucherCode, ref BillSourceName, ref BillTypeName);
            // InnerHtml writes raw markup, so database text is HTML-encoded first.
            this.PaymentVoucherCode.InnerHtml = HttpUtility.HtmlEncode(PaymentVoucherCode);
            this.HaveSplitName.InnerHtml = HttpUtility.HtmlEncode(BillSourceName);
            this.BillTypeName.InnerHtml = HttpUtility.HtmlEncode(BillTypeName);
            this.CompanyName.InnerHtml = HttpUtility.HtmlEncode(LinkName);
            this.OpEmployeeName.InnerHtml = HttpUtility.HtmlEncode(OpEmployeeName);
            // Chinese year, month and day markers with a 24-hour clock.
            this.CreateTime.InnerHtml = CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss");
            // The pattern adds group separators, keeps at least one integer digit and four
            // decimals: 1234.5 shows as "1,234.5000" and 0 as "0.0000"; the encoded currency name
            // follows after a space.
            this.AllMoney.InnerHtml = (AllMoney.ToString("###,###,###,###,##0.0000") + (" " + HttpUtility.HtmlEncode(MoneyTypeName)));
            this.HistoryMoney.InnerHtml = (BackMoney.ToString("###,###,###,###,##0.0000") + (" " + HttpUtility.HtmlEncode(MoneyTypeName)));
            this.ThisMoney.InnerHtml = (ThisMoney.ToString("###,###,###,###,##0.0000") + (" " + HttpUtility.HtmlEncode(MoneyTypeName)));
            this.BillRemark.Value = BillCodeRemark;
            // The open amount is written into the script call as a literal; ThisMoney 250.5 gives
            // "MoneyBound( this, 1, 250.5 )".
            this.NowMoney.Attributes["onchange"] = ("MoneyBound( this, 1, " + ThisMoney + " )");
            this.GridView_List.DataSource = PaymentVoucherData;
            // Called with the grid only, without the second number used on the list pages.
            this._GridViewStyle(GridView_List);
            this.GridView_List.DataBind();
        }
        
        /// <summary>
        /// Saves the posted amount, then runs the follow-up flow that matches the bill type.
        /// </summary>
        protected void SubmitMoney_ServerClick(object sender, System.EventArgs e) {
            int PaymentVoucherID = System.Convert.ToInt32(this.Request.QueryString["PaymentVoucherID"]);
            int BillTypeID = System.Convert.ToInt32(this.Request.QueryString["BillTypeID"]);
            double NowMonty = System.Convert.ToDouble(this.Request.Form["NowMoney"]);
            // Trim is called directly, so a request without a Remark field throws
            // NullReferenceException.
            string Remark = this.Request.Form["Remark"].Trim();
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // The save runs before the switch, so its returned id is what the follow-up flow
            // receives.
            int SubmitMoneyID = FinanceClass._PaymentVoucher_Save(PaymentVoucherID, BillTypeID, NowMonty, Remark);
            // 10 runs the buy add-new flow and 11 the sell return flow; 12 and 333 need nothing
            // further; any other value goes to ResponseWriteEnd, after the save has already run.
            switch (BillTypeID) {
                case 10:
                    VALVIDEX.Class._Buy BuyClass = new VALVIDEX.Class._Buy();
                    BuyClass._Buy_AddNew_Flow(SubmitMoneyID);
                    break;
                case 11:
                    VALVIDEX.Class._Sell SellClass = new VALVIDEX.Class._Sell();
                    SellClass._Sell_Return_Flow(SubmitMoneyID);
                    break;
                case 12:
                    break;
                case 333:
                    break;
                default:
                    VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误得流类型！");
                    break;
            }
            // window.returnValue is what a showModalDialog caller receives, so the opener sees
            // "true" once this window closes.
            this.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
        
        public Finance_PaymentVoucher_Look() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Lists the voucher details for one counterpart, picked by VoucherTypeID and VoucherID from
    /// the query string.
    /// </summary>
    public class Finance_HistoryVoucher_ToCompany_List : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_查询历史收付款凭证_财务往来单位;
            this.Response.@Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "按公司查看收付明细"};
            // Here a missing value in either key is enough to reject the request.
            if ((((this.Request.QueryString["VoucherTypeID"] == null) 
                        || (this.Request.QueryString["VoucherID"] == null)) 
                        == true)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            this._BeginRun();
        }
        
        private void _BeginRun() {
            int VoucherTypeID = System.Convert.ToInt32(this.Request.QueryString["VoucherTypeID"]);
            // Convert.ToInt32 throws FormatException for a non-numeric value.
            int VoucherID = System.Convert.ToInt32(this.Request.QueryString["VoucherID"]);
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            System.Data.DataTable HistoryVoucherData = FinanceClass._HistoryVoucher_ToCompany_List(VoucherTypeID, VoucherID);
            this.GridView_List.DataSource = HistoryVoucherData;
            this._GridViewStyle(GridView_List, 20);
            this.GridView_List.DataBind();
            // A second function check decides whether the ninth grid column, index 8, is shown;
            // the grid must define at least nine columns or Columns[8] throws
            // ArgumentOutOfRangeException.
            if ((this._Function(VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_查询历史收付款凭证) == false)) {
                this.GridView_List.Columns[8].Visible = false;
            }
        }
        
        public Finance_HistoryVoucher_ToCompany_List() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Form for entering a payment voucher by hand: amount, currency, remark, and either a CRM
    /// counterpart or another branch.
    /// </summary>
    public class Finance_ManualAdd_PaymentVoucher : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.HtmlControls.HtmlInputText AllMoney;
        
        protected System.Web.UI.WebControls.DropDownList MoneyType;
        
        /// <summary>
        /// CompanyTest1 and CompanyTest2 hold the branch choice and are hidden when there is no
        /// other branch.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow CompanyTest1;
        
        protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        
        protected System.Web.UI.WebControls.DropDownList FilialeCompany;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        protected System.Web.UI.HtmlControls.HtmlTable CompanyTest2;
        
        protected System.Web.UI.HtmlControls.HtmlButton SubmitInfo;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            // This page is tied to the general finance function index rather than a list-specific
            // one.
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务主题;
            this.Response.@Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "手工添加付款凭证"};
            this._BeginRun();
        }
        
        /// <summary>
        /// Runs without an IsPostBack test, so both lists are rebound on any request. The submit
        /// handler reads posted values from Request.Form, so it does not rely on the lists' state
        /// after this rebinding.
        /// </summary>
        private void _BeginRun() {
            VALVIDEX.Class._Public_RequestPage _RequestClass = new VALVIDEX.Class._Public_RequestPage();
            this.MoneyType.DataSource = _RequestClass._GetMoneyTypeList();
            this.MoneyType.DataTextField = "MoneyTypeName";
            this.MoneyType.DataValueField = "MoneyTypeID";
            this.MoneyType.DataBind();
            System.Data.DataTable FilialeData = _RequestClass._GetOtherFiliale();
            // With no other branch both containers are hidden; hidden controls are not rendered,
            // so FilialeCompany is then never posted.
            if ((FilialeData.Rows.Count == 0)) {
                this.CompanyTest1.Visible = false;
                this.CompanyTest2.Visible = false;
            }
            else {
                this.FilialeCompany.DataSource = FilialeData;
                this.FilialeCompany.DataTextField = "FilialeName";
                this.FilialeCompany.DataValueField = "FilialeID";
                this.FilialeCompany.DataBind();
            }
        }
        
        protected void SubmitInfo_ServerClick(object sender, System.EventArgs e) {
            double AllMoneyData = System.Convert.ToDouble(this.Request.Form["AllMoney"]);
            int MoneyTypedata = System.Convert.ToInt32(this.Request.Form["MoneyType"]);
            // ToString on a missing Remark field throws NullReferenceException.
            string Remarkdata = this.Request.Form["Remark"].ToString();
            int CompanyNameData = 0;
            int FilialeData = 0;
            // A missing ComapnyName, or the value 0, takes the counterpart id from
            // _GetCRMLinkmanID(2) and leaves the branch at 0.
            if (((this.Request.Form["ComapnyName"] == null) 
                        || (System.Convert.ToInt32(this.Request.Form["ComapnyName"]) == 0)) 
                        == true) {
                VALVIDEX.Class._Public_RequestPage _RequestClass = new VALVIDEX.Class._Public_RequestPage();
                CompanyNameData = _RequestClass._GetCRMLinkmanID(2);
            }
            // A value of 1 takes the branch from FilialeCompany instead, so "1" with branch "7"
            // gives CompanyNameData 0 and FilialeData 7; any other number, such as 2, leaves both
            // ids at 0.
            if (((this.Request.Form["ComapnyName"] != null) 
                        && (System.Convert.ToInt32(this.Request.Form["ComapnyName"]) == 1)) 
                        == true) {
                FilialeData = System.Convert.ToInt32(this.Request.Form["FilialeCompany"]);
            }
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // Both ids are passed, and at most one of the two branches above sets a non-zero
            // value.
            FinanceClass._PaymentVoucher_ManualAdd(AllMoneyData, MoneyTypedata, CompanyNameData, FilialeData, Remarkdata);
            // Users who pass the pending-list function check are sent to the payment list;
            // Response.Redirect with a single argument ends the current response.
            if (this._Function(VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表)) {
                this.Response.Redirect("Finance_PaymentVoucher_Default.aspx");
            }
            else {
                // Otherwise the amount and remark are cleared so the form can be filled in again,
                // and an alert confirms the entry.
                this.AllMoney.Value = "0.0000";
                this.Remark.Value = "";
                this.ResponseWriteJavascript("alert('凭证已经添加成功！');");
            }
        }
        
        public Finance_ManualAdd_PaymentVoucher() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Form for entering a gathering voucher by hand; it mirrors the payment form but saves through
    /// _GatheringVoucher_ManualAdd and returns to the gathering list.
    /// </summary>
    public class Finance_ManualAdd_GatheringVoucher : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.HtmlControls.HtmlInputText AllMoney;
        
        protected System.Web.UI.WebControls.DropDownList MoneyType;
        
        protected System.Web.UI.HtmlControls.HtmlTableRow CompanyTest1;
        
        protected VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        
        protected System.Web.UI.WebControls.DropDownList FilialeCompany;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        protected System.Web.UI.HtmlControls.HtmlTable CompanyTest2;
        
        protected System.Web.UI.HtmlControls.HtmlButton SubmitInfo;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务主题;
            this.Response.@Expires = 0;
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "手工添加收款凭证"};
            this._BeginRun();
        }
        
        /// <summary>
        /// As on the payment form, currency and branch lists are rebound on any request.
        /// </summary>
        private void _BeginRun() {
            VALVIDEX.Class._Public_RequestPage _RequestClass = new VALVIDEX.Class._Public_RequestPage();
            this.MoneyType.DataSource = _RequestClass._GetMoneyTypeList();
            this.MoneyType.DataTextField = "MoneyTypeName";
            this.MoneyType.DataValueField = "MoneyTypeID";
            this.MoneyType.DataBind();
            System.Data.DataTable FilialeData = _RequestClass._GetOtherFiliale();
            // No other branch hides both containers, so only the CRM counterpart path remains.
            if ((FilialeData.Rows.Count == 0)) {
                this.CompanyTest1.Visible = false;
                this.CompanyTest2.Visible = false;
            }
            else {
                this.FilialeCompany.DataSource = FilialeData;
                this.FilialeCompany.DataTextField = "FilialeName";
                this.FilialeCompany.DataValueField = "FilialeID";
                this.FilialeCompany.DataBind();
            }
        }
        
        /// <summary>
        /// Same parsing and exceptions as the payment form: Convert throws on empty or non-numeric
        /// amount or currency, and a missing Remark throws NullReferenceException.
        /// </summary>
        protected void SubmitInfo_ServerClick(object sender, System.EventArgs e) {
            double AllMoneyData = System.Convert.ToDouble(this.Request.Form["AllMoney"]);
            int MoneyTypedata = System.Convert.ToInt32(this.Request.Form["MoneyType"]);
            string Remarkdata = this.Request.Form["Remark"].ToString();
            int CompanyNameData = 0;
            int FilialeData = 0;
            // Missing or 0 takes the counterpart id from _GetCRMLinkmanID(2), with the branch left
            // at 0.
            if (((this.Request.Form["ComapnyName"] == null) 
                        || (System.Convert.ToInt32(this.Request.Form["ComapnyName"]) == 0)) 
                        == true) {
                VALVIDEX.Class._Public_RequestPage _RequestClass = new VALVIDEX.Class._Public_RequestPage();
                CompanyNameData = _RequestClass._GetCRMLinkmanID(2);
            }
            // Value 1 takes the branch id instead; any other number leaves both ids at 0.
            if (((this.Request.Form["ComapnyName"] != null) 
                        && (System.Convert.ToInt32(this.Request.Form["ComapnyName"]) == 1)) 
                        == true) {
                FilialeData = System.Convert.ToInt32(this.Request.Form["FilialeCompany"]);
            }
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // Same argument order as _PaymentVoucher_ManualAdd: amount, currency, counterpart,
            // branch, remark.
            FinanceClass._GatheringVoucher_ManualAdd(AllMoneyData, MoneyTypedata, CompanyNameData, FilialeData, Remarkdata);
            // The same function index decides between redirecting to the gathering list and
            // clearing the form with an alert.
            if (this._Function(VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表)) {
                this.Response.Redirect("Finance_GatheringVoucher_Default.aspx");
            }
            else {
                this.AllMoney.Value = "0.0000";
                this.Remark.Value = "";
                this.ResponseWriteJavascript("alert('凭证已经添加成功！');");
            }
        }
        
        public Finance_ManualAdd_GatheringVoucher() {
        }
    }
}

namespace VALVIDEX.Aspx.Finance {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Xml.Serialization;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Data.OleDb;
    using System.Web.Security;
    using System.Text;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Shows one gathering voucher with its amounts and detail grid, and posts a received amount
    /// that then starts a sell or buy follow-up flow.
    /// </summary>
    public class Finance_GatheringVoucher_Look : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState {
        
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell GatheringVoucherCode;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell CompanyName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell OpEmployeeName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell AllMoney;
        
        /// <summary>
        /// Unlike the payment view, the currency name has its own cell instead of following each
        /// amount.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableCell MoneyTypeName;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell HistoryMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell ThisMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTableCell BackMoney;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea BillCodeRemark;
        
        protected System.Web.UI.WebControls.GridView GridView_List;
        
        protected System.Web.UI.HtmlControls.HtmlTextArea Remark;
        
        protected System.Web.UI.HtmlControls.HtmlInputText NowMoney;
        
        protected System.Web.UI.HtmlControls.HtmlButton SubmitMoney;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, EventArgs e) {
            this._FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.财务_待收款列表;
            this.Response.@Expires = 0;
            // The check runs before the title is set; it rejects the request only when both keys
            // are missing.
            if ((((this.Request.QueryString["GatheringVoucherID"] == null) 
                        && (this.Request.QueryString["BillTypeID"] == null)) 
                        == true)) {
                VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误的请求！");
            }
            Control_PageTitle._SetPageTitle = new string[] {
                    "财务管理",
                    "查看待收款凭证列表",
                    "查看收款凭证"};
            this._BeginRun();
        }
        
        private void _BeginRun() {
            // Only the voucher id is used for loading; BillTypeID is read later, in the submit
            // handler.
            int GatheringVoucherID = System.Convert.ToInt32(this.Request.QueryString["GatheringVoucherID"]);
            string LinkName = null;
            string OpEmployeeName = null;
            string MoneyTypeName = null;
            string BillCodeRemark = null;
            System.DateTime CreateTime = System.DateTime.MinValue;
            double AllMoney = 0;
            double BackMoney = 0;
            double ThisMoney = 0;
            // BeforeMoney is an extra ref value the payment view does not have; it is shown in the
            // HistoryMoney cell.
            double BeforeMoney = 0;
            string GatheringVoucherCode = null;
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // The order of the ref arguments differs from _PaymentVoucher_Look and must match
            // _GatheringVoucher_Look's signature.
            System.Data.DataTable GatheringVoucherData = FinanceClass._GatheringVoucher_Look(GatheringVoucherID, ref GatheringVoucherCode, ref LinkName, ref OpEmployeeName, ref CreateTime, ref AllMoney, ref BackMoney, ref BeforeMoney, ref ThisMoney, ref MoneyTypeName, ref BillCodeRemark);
            this.GatheringVoucherCode.InnerHtml = HttpUtility.HtmlEncode(GatheringVoucherCode);
            this.CompanyName.InnerHtml = HttpUtility.HtmlEncode(LinkName);
            this.OpEmployeeName.InnerHtml = HttpUtility.HtmlEncode(OpEmployeeName);
            // nobr keeps the date and time on one line inside the cell.
            this.CreateTime.InnerHtml = ("<nobr>" 
                        + (CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss") + "</nobr>"));
            // Amounts use the same four-decimal grouped format as the payment view, without the
            // currency name.
            this.AllMoney.InnerHtml = AllMoney.ToString("###,###,###,###,##0.0000");
            this.HistoryMoney.InnerHtml = BeforeMoney.ToString("###,###,###,###,##0.0000");
            // BackMoney and BeforeMoney go to two separate cells.
            this.BackMoney.InnerHtml = BackMoney.ToString("###,###,###,###,##0.0000");
            this.ThisMoney.InnerHtml = ThisMoney.ToString("###,###,###,###,##0.0000");
            // Encoded because InnerHtml writes raw markup.
            this.BillCodeRemark.InnerHtml = HttpUtility.HtmlEncode(BillCodeRemark);
            this.MoneyTypeName.InnerHtml = HttpUtility.HtmlEncode(MoneyTypeName);
            // Here the amount is quoted as a string literal: 250.5 gives "MoneyBound( this, 1,
            // '250.5' )", unlike the unquoted number on the payment view.
            this.NowMoney.Attributes["onchange"] = ("MoneyBound( this, 1, \'" 
                        + (ThisMoney + "\' )"));
            this.GridView_List.DataSource = GatheringVoucherData;
            this._GridViewStyle(GridView_List);
            this.GridView_List.DataBind();
        }
        
        /// <summary>
        /// Runs after Page_Load has reloaded the voucher; the ids come from the query string and
        /// the amount and remark from the posted form.
        /// </summary>
        protected void SubmitMoney_ServerClick(object sender, System.EventArgs e) {
            int GatheringVoucherID = System.Convert.ToInt32(this.Request.QueryString["GatheringVoucherID"]);
            int BillTypeID = System.Convert.ToInt32(this.Request.QueryString["BillTypeID"]);
            double NowMoney = System.Convert.ToDouble(this.Request.Form["NowMoney"]);
            string Remark = this.Request.Form["Remark"].Trim();
            VALVIDEX.Class._Finance FinanceClass = new VALVIDEX.Class._Finance();
            // The argument order is id, amount, remark, bill type, unlike _PaymentVoucher_Save;
            // the returned id is what the follow-up flow receives.
            int SubmitMoneyID = FinanceClass._GatheringVoucher_Save(GatheringVoucherID, NowMoney, Remark, BillTypeID);
            // 20 runs the sell add-new flow and 21 the buy return flow; 22 and 333 need nothing
            // further; any other value goes to ResponseWriteEnd, after the save has already run.
            switch (BillTypeID) {
                case 20:
                    VALVIDEX.Class._Sell SellClass = new VALVIDEX.Class._Sell();
                    SellClass._Sell_AddNew_Flow(SubmitMoneyID);
                    break;
                case 21:
                    VALVIDEX.Class._Buy BuyClass = new VALVIDEX.Class._Buy();
                    BuyClass._Buy_BuyReturn_Flow(SubmitMoneyID);
                    break;
                case 22:
                    break;
                case 333:
                    break;
                default:
                    VALVIDEX.PublicClass.Public_Function.ResponseWriteEnd("错误得流类型！");
                    break;
            }
            // Returns "true" to the dialog's opener through window.returnValue and closes the
            // window.
            this.ResponseWriteJavascriptEnd("window.returnValue=\'true\';window.close();");
        }
        
        public Finance_GatheringVoucher_Look() {
        }
    }
}
