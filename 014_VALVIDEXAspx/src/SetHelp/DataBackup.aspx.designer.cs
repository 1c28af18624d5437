namespace VALVIDEX.Aspx.SetHelp
{
    public partial class DataBackup
    {
        protected System.Web.UI.HtmlControls.HtmlInputText FilePath;

        protected System.Web.UI.HtmlControls.HtmlButton BackUp;

        protected System.Web.UI.WebControls.GridView GridView_List;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
