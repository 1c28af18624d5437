namespace VALVIDEX.Aspx.SetHelp
{
    public partial class BasicParameterSet__Storeroom
    {
        protected VALVIDEX.Ascx.Control_PageTitle Control_PageTitle;

        protected System.Web.UI.WebControls.GridView GridView_List;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
