namespace VALVIDEX.Aspx.Statistics
{
    public partial class Statistics_AtelicSell
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndTime;
        protected global::System.Web.UI.WebControls.GridView GridView_List;
    }
}
