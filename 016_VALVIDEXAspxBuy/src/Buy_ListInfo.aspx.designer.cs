namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_ListInfo
    {
        protected global::System.Web.UI.WebControls.DropDownList TradeType;
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuyBillCodeKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CompanyNameKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect HaveFlowStop;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
