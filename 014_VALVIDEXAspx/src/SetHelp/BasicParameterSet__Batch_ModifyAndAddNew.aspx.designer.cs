namespace VALVIDEX.Aspx.SetHelp
{
    public partial class BasicParameterSet__Batch_ModifyAndAddNew
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        protected System.Web.UI.HtmlControls.HtmlInputText BatchName;

        protected System.Web.UI.HtmlControls.HtmlTextArea BatchRemark;

        protected System.Web.UI.HtmlControls.HtmlButton AddInfo;

        protected System.Web.UI.HtmlControls.HtmlButton ModifyInfo;

        protected System.Web.UI.HtmlControls.HtmlButton DelInfo;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
