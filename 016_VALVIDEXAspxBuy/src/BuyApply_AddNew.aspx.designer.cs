namespace VALVIDEX.Aspx.Buy
{
    public partial class BuyApply_AddNew
    {
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::System.Web.UI.WebControls.DropDownList MoneyType;
        protected global::VALVIDEX.Ascx.Control_InputTable Control_InputTable;
        protected global::System.Web.UI.HtmlControls.HtmlButton SubmitForm;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
