/*
 * Shows a sales application bill, identified by the SellBillID query value, so it can be viewed
 * and approved, and then records the approver's decision. Page_Load rejects requests that lack
 * SellBillID and then calls _BeginRun. _BeginRun gets the bill header through the out parameters
 * of one _Sell call, HTML-encodes the text into table cells and binds the returned line items to
 * the grid. It hides the approve button once the bill has an examination result.
 * Submit_ServerClick saves the decision and starts the follow-on flow only when that save reports
 * success.
 */
namespace VALVIDEX.Aspx.Sell
{
    using VALVIDEX;
    using VALVIDEX.Ascx;
    using VALVIDEX.Class;
    using VALVIDEX.PublicClass;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Sell_Examine_Look : _Public_Page, IRequiresSessionState
    {
        protected Control_CRMInput Control_CRMInput;
        protected Control_PageTitle Control_PageTitle;
        protected HtmlForm Form1;
        protected GridView GridView_List;
        protected HtmlTableCell Money_Back;
        protected HtmlTableCell Money_Freightage;
        protected HtmlTableCell Money_Other;
        protected HtmlTableCell Money_OtherRemark;
        protected HtmlTableCell Remark;
        protected HtmlTableCell SellBillCode;
        protected HtmlTableCell ConsignDay;
        protected HtmlTableCell MoneyTypeName;
        protected HtmlGenericControl ExamineButton;
        protected HtmlGenericControl ExamineList;
        protected HtmlButton Submit;
        protected HtmlTableCell AllMoney;
        protected HtmlTableCell TradeTypeName;

        protected HttpApplication ApplicationInstance =>
            base.Context.ApplicationInstance;

        protected DefaultProfile Profile =>
            ((DefaultProfile) base.Context.Profile);

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.Go_回ConsignExamineLook;
            base.Response.Expires = 0;
            this.Control_PageTitle._SetPageTitle = new string[] {
                "销售管理",
                "审批销售申请单",
                "销售申请单查看审批"
            };
            // Without SellBillID there is no bill to load, so the request gets an error message
            // through Public_Function.ResponseWriteEnd.
            if (base.Request.QueryString["SellBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误得请求");
            }
            this._BeginRun();
        }

        private void _BeginRun()
        {
            // A non-numeric SellBillID makes Convert.ToInt32 throw a FormatException.
            int SellBillID = Convert.ToInt32(base.Request.QueryString["SellBillID"]);
            string SellBillCode = "";
            string CarryName = "";
            string TradeTypeName = "";
            string MoneyTypeName = "";
            string Remark = "";
            DateTime CreateTime = new DateTime();
            DateTime ExamineTime = new DateTime();
            double AllMoney = 0.0;
            double Money_Freightage = 0.0;
            double Money_Back = 0.0;
            double Money_Other = 0.0;
            string Money_OtherRemark = "";
            string ConsignDay = "";
            string BasisStr = "";
            string BasisSQLCommand = "";
            int CompanyLinkmanID = 0;
            int CannotShipmentsCount = 0;
            int ConsignExaminePage = 0;
            bool EqualExaminePersonality = false;
            // Result of the current user's permission check for this function index, passed as the
            // second argument of the data call below.
            bool OperateImage = base._Function(FunctionIndex.J基本_com_cn客户联系人有效性1MJ);
            _Sell Sell = new _Sell();
            // One call returns the line items as a DataTable and every header value through out
            // parameters, so the initial values above are always overwritten.
            DataTable dt = Sell._Sell_Get_BascInfoAndInventory(SellBillID, OperateImage, out SellBillCode, out CreateTime, out CompanyLinkmanID, out AllMoney, out Money_Freightage, out Money_Back, out Money_Other, out Money_OtherRemark, out ConsignDay, out TradeTypeName, out MoneyTypeName, out Remark, out CarryName, out EqualExaminePersonality, out CannotShipmentsCount, out ConsignExaminePage, out BasisStr, out BasisSQLCommand, out ExamineTime);
            this.Control_CRMInput._GetDefaultCrmLinkmanID = CompanyLinkmanID;
            // The CRM input control is preset to the bill's linkman and locked, because this page
            // only views the customer.
            this.Control_CRMInput._SetInputReadonly = true;
            this.SellBillCode.InnerHtml = HttpUtility.HtmlEncode(SellBillCode);
            // The format always gives four decimals, comma grouping and at least one integer
            // digit, e.g. 1234.5 becomes "1,234.5000" and 0 becomes "0.0000". Only the currency
            // name is HTML-encoded, because the number string holds just digits and separators.
            this.AllMoney.InnerHtml = AllMoney.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(MoneyTypeName);
            this.Money_Freightage.InnerHtml = Money_Freightage.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(MoneyTypeName);
            this.Money_Back.InnerHtml = Money_Back.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(MoneyTypeName);
            this.Money_Other.InnerHtml = Money_Other.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(MoneyTypeName);
            // The trailing &nbsp; keeps the table cell from being empty when the remark is blank.
            this.Money_OtherRemark.InnerHtml = HttpUtility.HtmlEncode(Money_OtherRemark) + "&nbsp;";
            this.ConsignDay.InnerHtml = HttpUtility.HtmlEncode(ConsignDay) + "&nbsp;";
            this.TradeTypeName.InnerHtml = HttpUtility.HtmlEncode(TradeTypeName);
            this.MoneyTypeName.InnerHtml = HttpUtility.HtmlEncode(MoneyTypeName);
            this.Remark.InnerHtml = HttpUtility.HtmlEncode(Remark) + "&nbsp;";
            this.GridView_List.DataSource = dt;
            base._GridViewStyle(this.GridView_List);
            this.GridView_List.DataBind();
            // With -1 the approve button stays visible. Any other value hides the button and fills
            // ExamineList with HTML from _ExamineResult, built from that value, the basis text and
            // command, and the examine time.
            if (ConsignExaminePage != -1)
            {
                this.ExamineButton.Visible = false;
                this.ExamineList.InnerHtml = base._ExamineResult(ConsignExaminePage, BasisStr, BasisSQLCommand, ExamineTime);
            }
        }

        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int SellBillID = Convert.ToInt32(base.Request.QueryString["SellBillID"]);
            // Any nonzero Examine value counts as approval, and 0 or a missing field counts as
            // rejection. A non-numeric value throws.
            bool Examine = ((Convert.ToInt32(base.Request.Form["Examine"]) == 0) ? 0 : 1) != 0;
            // The form must post ExamineRemark; if it is absent, the ToString call throws a
            // NullReferenceException.
            string ExamineRemark = base.Request.Form["ExamineRemark"].ToString().Trim();
            _Sell Sell = new _Sell();
            if (Sell._Sell_BeAboutToExamine_Save(SellBillID, Examine, ExamineRemark))
            {
                Sell._Sell_AddNew_Flow(SellBillID);
            }
            // This runs whether or not the save succeeded. It sets the window's returnValue to
            // 'true' and closes the window.
            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
