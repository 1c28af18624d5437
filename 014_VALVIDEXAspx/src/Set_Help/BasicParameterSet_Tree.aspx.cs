/*
 * Builds the navigation tree for the basic settings section as an XML string and hands it to the
 * Xml control. The control renders the tree through the PublicTree.xslt stylesheet, and the whole
 * tree is rebuilt on every request.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VALVIDEX.Aspx.Set_Help
{
    public partial class BasicParameterSet_Tree : VALVIDEX.PublicClass._Public_Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Response.Expires = 0;
            _FunctionID = VALVIDEX.PublicClass._Public_Page.FunctionIndex.BasicParameterSet_;

            _BeginRun();
        }

        private void _BeginRun()
        {
            StringBuilder sTree = new StringBuilder();

            // The string must stay well-formed XML for the transform to work: the root element
            // opened here is closed only after the last leaf.
            sTree.Append("<ValmeraTree ImageSrc=\"../../images/Set_Help/\" Display=\"\">");    //自定义
            sTree.Append("<Title Click=\"No\">基本信息设置</Title>");

            // Each Leaf pairs the displayed label with a Value key, and the document lists the
            // leaves in the order they are appended.
            sTree.Append("<Leaf TextValue=\"合同设置\" Value=\"Contract\"/>");
            sTree.Append("<Leaf TextValue=\"型号设置\" Value=\"Model\"/>");
            sTree.Append("<Leaf TextValue=\"批号设置\" Value=\"Batch\"/>");
            sTree.Append("<Leaf TextValue=\"封装设置\" Value=\"Envelop\"/>");
            sTree.Append("<Leaf TextValue=\"货币设置\" Value=\"MoneyType\"/>");
            sTree.Append("<Leaf TextValue=\"库房设置\" Value=\"Storeroom\"/>");
            sTree.Append("<Leaf TextValue=\"单据编号设置\" Value=\"BillCodeType\"/>");

            sTree.Append("</ValmeraTree>");

            // The content is set before the stylesheet path, and both are assigned fresh on every
            // request.
            this.XmlTree.DocumentContent = sTree.ToString();
            this.XmlTree.TransformSource = "../../Xml-Xslt/PublicTree.xslt";
        }

        
    }
}
