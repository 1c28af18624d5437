/*
 * Builds a two-level company department tree as XML and renders it through an XSLT file with the
 * Xml control. Rows with `NodeParentID` 0 become top-level leaves. For each of them, a second
 * filtered view supplies its direct children. Deeper descendants are never emitted. Only the first
 * top-level leaf is displayed initially.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;

namespace VALVIDEX.Ascx
{
	/// <summary>
	///		Control_DepartmentTree 的摘要说明。
	/// </summary>
	public class Control_DepartmentTree : VALVIDEX.PublicClass._Public_Control
	{
		#region 任务定义区
		protected System.Web.UI.WebControls.Xml Xml_DepartmentTree;
		/// <summary>
		/// When true, top-level leaves also carry a `Value` of the form `id;0`, so clicking a
		/// department returns it; otherwise only child leaves carry values.
		/// </summary>
		bool bHaveClickDepartment = false;			//[非必须]是否启用点击部门备选项的时候返回部门结构
		#endregion

		#region 继承一些变量
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)Context.Profile; } 
		}
		protected new System.Web.HttpApplication ApplicationInstance
		{
			get{ return this.Context.ApplicationInstance; } 
		}
		#endregion

		#region 页面载入任务区
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			Response.Expires = 0;

			//调用方法
			_GetTreeHtml( );
		}
		#endregion


		#region 外部属性
		public bool _HaveClickDepartment
		{
			set{ bHaveClickDepartment = (bool)value; }
		}
		#endregion


		#region 私有方法
		private void _GetTreeHtml()
		{

			VALVIDEX.Class._Public_RequestPage VALVIDEX_Class = new VALVIDEX.Class._Public_RequestPage();
			System.Data.DataTable dtData = VALVIDEX_Class._Get_DepatmentTree();


			System.Text.StringBuilder strResult = new StringBuilder();
			// Image paths for the tree are resolved from the shared `strWebPath`.
			strResult.Append("<ValmeraTree ImageSrc=\"" + VALVIDEX.PublicClass._Public_Control.strWebPath + "images/Human/\" Display=\"\">");
			strResult.Append("<Title Click=\"No\">公司组织结构树</Title>");
	

			//本节点
			System.Data.DataView dvNodeData = new System.Data.DataView(dtData,"NodeParentID=0","",System.Data.DataViewRowState.CurrentRows);
			for ( int i=0; i<dvNodeData.Count; i++ )
			{

				int NodeID = Convert.ToInt32(dvNodeData[i]["NodeID"]);
				string NodeName = dvNodeData[i]["NodeName"].ToString();
				int NodeParentID = Convert.ToInt32(dvNodeData[i]["NodeParentID"]);

				string RecordValue = "";
				if ( bHaveClickDepartment )
					RecordValue = "Value=\"" + NodeID + ";0\"";

				// The first root gets an empty `Display` and every later root gets `None`, so only
				// the first branch starts visible.
				strResult.Append("<Leaf TextValue=\"" + HttpUtility.HtmlEncode(NodeName) + "\" " + RecordValue + " Display=\"" + (i==0?"":"None") + "\" FolderICO=\"Folder2Close.gif\">");


				//子节点
				System.Data.DataView dvChildNodeData = new System.Data.DataView(dtData,"NodeParentID=" + NodeID,"",System.Data.DataViewRowState.CurrentRows);
				for ( int j=0; j<dvChildNodeData.Count; j++ )
				{
					int nChildNodeID = Convert.ToInt32(dvChildNodeData[j]["NodeID"]);
					string strChildNodeName = dvChildNodeData[j]["NodeName"].ToString();

					// A child's value pairs parent and child IDs, for example parent 3 and child 7
					// give `3;7`.
					strResult.Append("<Leaf TextValue=\"" + HttpUtility.HtmlEncode(strChildNodeName) + "\" Value=\"" + NodeID + ";" + nChildNodeID + "\" FolderICO=\"FloderClose.gif\" />");
				}

				strResult.Append("</Leaf>");
			}

			strResult.Append("</ValmeraTree>");

			// The XML text and the XSLT path are set first, and `DataBind` then renders them.
			Xml_DepartmentTree.DocumentContent = strResult.ToString();
			Xml_DepartmentTree.TransformSource = VALVIDEX.PublicClass._Public_Control.strWebPath + "Xml-Xslt/PublicTree.xslt";
			Xml_DepartmentTree.DataBind();
		}

		#endregion
	}
}
