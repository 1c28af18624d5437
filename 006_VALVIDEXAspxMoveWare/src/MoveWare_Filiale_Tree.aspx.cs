/*
 * Builds the branch-company stock tree as XML and renders it through the PublicTree.xslt
 * stylesheet. _BeginRun fetches the flat node table from _Filiale_OtherFilialeTree and wraps a
 * title in a ValmeraTree root. It then calls _GetTreeNode with parent 0, which nests each node's
 * children as Leaf elements by recursion.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VALVIDEX;

namespace VALVIDEX.Aspx.MoveWare
{
    public class MoveWare_Filiale_Tree : PublicClass._Public_Page
    {
        protected System.Web.UI.WebControls.Xml Xml_Tree;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            _FunctionID = FunctionIndex.MoveWare_Filiale_List;
            Response.Expires = 0;

            _BeginRun();
        }

        private void _BeginRun()
        {
            Class._MoveWare _MoveWare=new VALVIDEX.Class._MoveWare();
            DataTable dtTemp = _MoveWare._Filiale_OtherFilialeTree();

            System.Text.StringBuilder strTemp = new StringBuilder();
            strTemp.Append("<ValmeraTree ImageSrc=\"../../images/Xml-Xslt/\" Display=\"\">");
            strTemp.Append("<Title Click=\"Yes\">分公司库存结构树</Title>");
            strTemp.Append(_GetTreeNode(0, dtTemp).ToString());
            strTemp.Append("</ValmeraTree>");
            Xml_Tree.DocumentContent = strTemp.ToString();
            Xml_Tree.TransformSource = "../../Xml-Xslt/PublicTree.xslt";
        }

        private string _GetTreeNode(int nParentID, DataTable dtTree)
        {
            System.Text.StringBuilder strNode = new StringBuilder();

            // Selects the children of nParentID. Recursion stops only at nodes with no children,
            // so the ParentID links must form a tree with no cycles.
            DataView dvTree = new DataView(dtTree, ("ParentID=" + nParentID), "", DataViewRowState.CurrentRows);
            for (int i = 0; i < dvTree.Count; i++)
            {
                int nTreeID = Convert.ToInt32(dvTree[i]["TreeID"]);
                string strNodeName = dvTree[i]["NodeName"].ToString();
                string strNodeICO = "";
                // Ids below 1 mark storerooms, which get a label suffix and a folder icon.
                if (nTreeID < 1)
                {
                    strNodeName += " [库房]";
                    strNodeICO = "FolderICO=\"Folder2Close.gif\"";
                }
                // Top-level nodes get the storeroom icon, which replaces the folder icon even when
                // their id is also below 1.
                if (nParentID == 0)
                {
                    strNodeICO = "FolderICO=\"Storeroom.gif\"";
                }
                // Escape protects the node name against XML characters such as & and <; the
                // numeric id needs no escaping.
                strNode.Append("<Leaf TextValue=\"" + System.Security.SecurityElement.Escape(strNodeName) + "\" Value=\"" + nTreeID + "\" " + strNodeICO + ">");

                strNode.Append(_GetTreeNode(nTreeID, dtTree).ToString());
                strNode.Append("</Leaf>");
            }
            return strNode.ToString();
        }
    }
}
