/*
 * Shows a sales return bill, identified by the SellBackBillID query value, so it can be viewed and
 * approved, and then records the decision. Page_Load rejects requests that lack the ID, sets the
 * title and calls _BeginRun. _BeginRun fills header locals through the ref parameters of
 * _Sell_AllRetuanApplication_Look, writes them into table cells and binds the returned rows to the
 * grid. Submit_ServerClick sends the decision to _Sell_Return_Examine and runs _Sell_Return_Flow
 * only when that call returns true. It then sets the window's returnValue to 'true' and closes the
 * window.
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

    public class Sell_SellReturn_Examine_Look : _Public_Page, IRequiresSessionState
    {
        protected Control_PageTitle Control_PageTitle;
        protected HtmlTableCell CompanyName;
        protected HtmlTableCell ConsignDay;
        protected HtmlTableCell CreateTime;
        protected HtmlTableCell FlowStopTime;
        protected HtmlForm Form1;
        protected GridView GridView_List;
        protected HtmlTableCell Money_Back;
        protected HtmlTableCell Money_Freightage;
        protected HtmlTableCell Money_Other;
        protected HtmlTableCell Money_OtherRemark;
        protected HtmlTableCell OpEmployeeName;
        protected HtmlTableCell ReturnInfo;
        protected HtmlTableCell SellBackBillCode;
        protected HtmlTableCell SellTime;
        protected HtmlTableCell TradeTypeName;
        protected HtmlTableCell AllMoney;
        protected HtmlButton Submit;

        protected HttpApplication ApplicationInstance =>
            base.Context.ApplicationInstance;

        protected DefaultProfile Profile =>
            ((DefaultProfile) base.Context.Profile);

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.Go_回SellReturn_Examine_Look;
            base.Response.Expires = 0;
            // Without SellBackBillID the request gets an error message through
            // Public_Function.ResponseWriteEnd; a non-numeric value later makes Convert.ToInt32
            // throw.
            if (base.Request.QueryString["SellBackBillID"] == null)
            {
                Public_Function.ResponseWriteEnd("错误的请求!");
            }
            this.Control_PageTitle._SetPageTitle = new string[] {
                "销售管理",
                "销售退货查看审批"
            };
            this._BeginRun();
        }

        private void _BeginRun()
        {
            int SellBackBillID = Convert.ToInt32(base.Request.QueryString["SellBackBillID"]);
            string ReturnInfo = "";
            string SellBackBillCode = "";
            string moneystr = "";
            string Money_OtherRemark = "";
            string CompanyName = "";
            string OpEmployeeName = "";
            string TradeTypeName = "";
            DateTime CreateTime = new DateTime();
            DateTime SellTime = new DateTime();
            DateTime FlowStopTime = new DateTime();
            double AllMoney = 0.0;
            double Money_Back = 0.0;
            double Money_Other = 0.0;
            double Money_Freightage = 0.0;
            _Sell Sell = new _Sell();
            // Header values come back through ref parameters. If the call leaves a local
            // unchanged, the page shows its initial value here, e.g. an empty string or the
            // default DateTime.
            DataTable dt = Sell._Sell_AllRetuanApplication_Look(SellBackBillID, ref SellBackBillCode, ref ReturnInfo, ref CreateTime, ref OpEmployeeName, ref CompanyName, ref TradeTypeName, ref AllMoney, ref Money_Back, ref Money_Freightage, ref Money_Other, ref Money_OtherRemark, ref moneystr, ref SellTime, ref FlowStopTime);
            this.SellBackBillCode.InnerHtml = HttpUtility.HtmlEncode(SellBackBillCode);
            this.CompanyName.InnerHtml = HttpUtility.HtmlEncode(CompanyName);
            this.OpEmployeeName.InnerHtml = HttpUtility.HtmlEncode(OpEmployeeName);
            // The dates use DateTime.ToString() with the current culture's default pattern, so
            // they are written without HTML encoding.
            this.CreateTime.InnerHtml = CreateTime.ToString();
            // Each amount gets four decimals and comma grouping, e.g. 98765.4 becomes
            // "98,765.4000", followed by the encoded currency name from moneystr.
            this.Money_Freightage.InnerHtml = Money_Freightage.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(moneystr);
            this.Money_Back.InnerHtml = Money_Back.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(moneystr);
            this.Money_Other.InnerHtml = Money_Other.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(moneystr);
            this.AllMoney.InnerHtml = AllMoney.ToString("###,###,###,###,##0.0000") + " " + HttpUtility.HtmlEncode(moneystr);
            this.TradeTypeName.InnerHtml = HttpUtility.HtmlEncode(TradeTypeName);
            this.ReturnInfo.InnerHtml = HttpUtility.HtmlEncode(ReturnInfo);
            this.SellTime.InnerHtml = SellTime.ToString();
            this.FlowStopTime.InnerHtml = FlowStopTime.ToString();
            this.GridView_List.DataSource = dt;
            base._GridViewStyle(this.GridView_List);
            this.GridView_List.DataBind();
        }

        protected void Submit_ServerClick(object sender, EventArgs e)
        {
            int SellBackBillID = Convert.ToInt32(base.Request.QueryString["SellBackBillID"]);
            // A nonzero value means approve, and 0 or a missing field means reject. A non-numeric
            // value throws.
            bool Examine = ((Convert.ToInt32(base.Request.Form["Examine"]) == 0) ? 0 : 1) != 0;
            // The form must post ExamineRemark; if it is absent, the ToString call throws a
            // NullReferenceException.
            string ExamineRemark = base.Request.Form["ExamineRemark"].ToString().Trim();
            _Sell Sell = new _Sell();
            // The flow step runs only after the examine call returns true. The close script below
            // is written in either case.
            if (Sell._Sell_Return_Examine(SellBackBillID, Examine, ExamineRemark))
            {
                Sell._Sell_Return_Flow(SellBackBillID);
            }
            base.ResponseWriteJavascriptEnd("window.returnValue='true';window.close();");
        }
    }
}
