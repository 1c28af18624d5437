namespace VALVIDEX.Aspx.Set_Help
{
    public partial class BasicParameterSet_Tree
    {
        protected System.Web.UI.WebControls.Xml XmlTree;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    }
}
