/*
 * Builds the forum's board tree as XML and renders it through an XSLT. _BeginRun runs on every
 * request and reads the boards from _BBS._SortList. It writes a ValmeraTree root with a
 * non-clickable title and one Leaf per board, each carrying the board's name and BbsSortID. The
 * Xml control then applies PublicTree.xslt from the site path. The board-settings row is hidden
 * unless _Function(FunctionIndex.EmployeeForum_SortSet) is true.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using VALVIDEX;
using VALVIDEX.PublicClass;

namespace VALVIDEX.Aspx.BBS
{
    public class BBS_Tree : _Public_Page
    {
        protected System.Web.UI.WebControls.Xml Xml_Tree;
        protected HtmlTableRow BBSsetTr;
        protected HtmlForm Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this._FunctionID = FunctionIndex.EmployeeForum;
            this.Response.Expires = 0;
            _BeginRun();
        }

        /// <summary>
        /// 子容！
        /// </summary>
        private void _BeginRun()
        {
            Class._BBS bbs = new VALVIDEX.Class._BBS();
            DataTable sql = bbs._SortList();

            StringBuilder strBoday=new StringBuilder ();

            strBoday.Append("<ValmeraTree ImageSrc=\"" + _Public_Page.strWebPath + "images/BBS/\" Display=\"\">");
            strBoday.Append("<Title Click=\"No\">论坛模块树</Title>");

            for (int i = 0; i < sql.Rows.Count; i++)
            {
                int BbsSortID = Convert.ToInt32(sql.Rows[i]["BbsSortID"]);
                string SortName = sql.Rows[i]["SortName"].ToString();
                // SecurityElement.Escape turns &, <, >, quotes and apostrophes in the board name
                // into XML entities, so a name like A&B stays well-formed as A&amp;B.
                strBoday.Append("<Leaf TextValue=\"" + System.Security.SecurityElement.Escape(SortName) + "\" Value=\"" + BbsSortID + "\" FolderICO=\"BBSClose.gif\" />");
            }

            strBoday.Append("</ValmeraTree>");

            this.Xml_Tree.DocumentContent = strBoday.ToString();
            this.Xml_Tree.TransformSource = _Public_Page.strWebPath + "Xml-Xslt/PublicTree.xslt";
            this.Xml_Tree.DataBind();

            if (!this._Function(FunctionIndex.EmployeeForum_SortSet))
            {
                this.BBSsetTr.Visible = false;
            }
        }
    }
}
