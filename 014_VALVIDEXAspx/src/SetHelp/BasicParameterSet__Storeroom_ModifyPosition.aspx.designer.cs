namespace VALVIDEX.Aspx.SetHelp
{
    public partial class BasicParameterSet__Storeroom_ModifyPosition
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        protected System.Web.UI.HtmlControls.HtmlInputText PositionName;

        protected System.Web.UI.HtmlControls.HtmlInputText Remark;

        protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;

        protected System.Web.UI.HtmlControls.HtmlButton DelInfo;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
