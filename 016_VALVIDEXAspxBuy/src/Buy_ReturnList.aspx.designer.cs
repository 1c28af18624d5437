namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_ReturnList
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuyBillCodeKey;
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ReturnBuyBillCodeKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CompanyNameKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ExamineResultType;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
