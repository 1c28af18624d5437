/*
 * Builds the address-book navigation tree as an XML string and renders it through an XSLT
 * stylesheet. _GetMailTree emits two fixed leaves, -1 for company staff and -2 for customers. It
 * then adds one leaf per personal group, carrying that group's AddressGroupID.
 */
using System;
using System.Web.SessionState;
using System.Text;

namespace VALVIDEX.Aspx.Address
{
    /// <summary>
    /// 生成通讯簿树
    /// </summary>
    public  partial class Address_Tree : VALVIDEX.PublicClass._Public_Page, IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {  
            //当前页的模块索引
            _FunctionID = FunctionIndex.UserAddress;
            //没有缓存
            this.Response.Expires = 0;
            //开始页面操作
            _BeginRun();
        }
        /// <summary>
        /// 开始输出树结构
        /// </summary>
        private void _BeginRun()
        {
             //树 Xml_List为页面上显示树用的Xml控件
            Xml_List.DocumentContent = _GetMailTree();
            // The stylesheet path is relative to this page's folder.
            Xml_List.TransformSource = "../../Xml-Xslt/PublicTree.xslt";
            Xml_List.DataBind();                         
        }

        /// <summary>
        /// 取得树XML结构
        /// </summary>
        /// <returns></returns>
        private string _GetMailTree()
        {
            StringBuilder TreeXml = new StringBuilder();
            //初始化树信息
            TreeXml.Append("<AhuiTree ImageSrc=\"../../images/Address/\" Display=\"\">");
            TreeXml.Append("<Title Click=\"No\">通讯簿树</Title>");

            // These Value attributes are the IDs that Address_List switches on.
            TreeXml.Append("<Leaf TextValue=\"[公司内部人员]\" Value=\"-1\" FolderICO=\"PClose.gif\" />");
            TreeXml.Append("<Leaf TextValue=\"[我的客户信息]\" Value=\"-2\" FolderICO=\"PClose.gif\" />");

            //取得文件夹信息
            VALVIDEX.Class._Address myAdress = new VALVIDEX.Class._Address ();
            System.Data.DataTable AdressTable = myAdress._Address_GetMyGroup();
            // With no groups, the tree still has the two fixed leaves.
            for (int iAdressTable = 0; iAdressTable < AdressTable.Rows.Count; iAdressTable++)
			{
                int AddressGroupID=Convert.ToInt32(AdressTable.Rows[iAdressTable]["AddressGroupID"]);
                string GroupName=AdressTable.Rows[iAdressTable]["GroupName"].ToString().Trim();
                // Only GroupName is escaped, because it comes from user input. For example, a name
                // like A&B becomes A&amp;B, which keeps the XML well formed. The integer ID needs
                // no escaping.
                TreeXml.Append("<Leaf TextValue=\"" + System.Security.SecurityElement.Escape(GroupName) + "\" Value=\"" + AddressGroupID + "\" FolderICO=\"IClose.gif\" />");
			}

            TreeXml.Append("</AhuiTree>");

            return TreeXml.ToString();
        }
    }
}
