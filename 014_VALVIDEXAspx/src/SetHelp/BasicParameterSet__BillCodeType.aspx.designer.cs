namespace VALVIDEX.Aspx.SetHelp
{
    public partial class BasicParameterSet__BillCodeType
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        protected System.Web.UI.WebControls.GridView GridView_List;

        protected System.Web.UI.HtmlControls.HtmlInputText BillCodeTypeNameObj;

        protected System.Web.UI.HtmlControls.HtmlInputText CodeValueObj;

        protected System.Web.UI.HtmlControls.HtmlButton SaveInfo;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
