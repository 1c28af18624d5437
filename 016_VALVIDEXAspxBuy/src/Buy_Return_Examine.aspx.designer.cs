namespace VALVIDEX.Aspx.Buy
{
    public partial class Buy_Return_Examine
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox HaveOldExamine;
        protected global::VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CompanyName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LinkManName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ExamineType;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
