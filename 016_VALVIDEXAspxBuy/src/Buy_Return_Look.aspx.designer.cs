namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_Return_Look
    {
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TradeTypeName;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell MoneyTypeName;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell BillRemark;
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell BillCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell CreateTime;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell HaveHistoryReturn;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Money_OtherRemark;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Money_Other;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell Money_Freightage;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TradeType;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell MoneyType;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell ConsignDay;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        protected global::System.Web.UI.HtmlControls.HtmlButton SaveReturn;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
