namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_AddNew
    {
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::VALVIDEX.Ascx.Control_CRMInput Control_CRMInput;
        protected global::System.Web.UI.WebControls.Label TradeTypeHtml;
        protected global::System.Web.UI.WebControls.DropDownList MoneyType;
        protected global::VALVIDEX.Ascx.Control_Contract Control_Contract;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Contract;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        protected global::System.Web.UI.HtmlControls.HtmlButton BuyButton;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AddNewButton;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
