namespace VALVIDEX.Aspx.Statistics
{
    public partial class Statistics_AtelicGathering
    {
        protected global::System.Web.UI.WebControls.GridView GridView_List;
    }
}
