namespace VALVIDEX.Aspx.Statistics
{
    public partial class Statistics_AtelicPayment
    {
        protected global::System.Web.UI.WebControls.GridView GridView_List;
    }
}
