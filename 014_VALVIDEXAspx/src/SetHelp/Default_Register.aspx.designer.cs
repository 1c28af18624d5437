namespace VALVIDEX.Aspx.SetHelp
{
    public partial class Default_Register
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ErrorInfo;

        protected System.Web.UI.HtmlControls.HtmlTextArea UserCode;

        protected System.Web.UI.HtmlControls.HtmlGenericControl Condition;

        protected System.Web.UI.HtmlControls.HtmlGenericControl AllInfo;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
