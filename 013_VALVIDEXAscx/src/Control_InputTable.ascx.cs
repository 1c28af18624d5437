/*
 * Generates the header of an editable grid plus an XML island and hidden inputs that the external
 * `InputTable.js` script reads. The column list is built in a fixed order: four fixed columns,
 * then the columns added through `_AddTableNode`, then a trailing description column. That one
 * list drives the header cells, the XML `Node` elements and the `;`-joined name and type strings,
 * so their order always matches. The currency list is appended inside the XML. All setters must
 * run before this control's Load.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

namespace VALVIDEX.Ascx
{
	/// <summary>
	///		Control_InputTable 的摘要说明。
	/// </summary>
	public class Control_InputTable : VALVIDEX.PublicClass._Public_Control
	{
		#region 任务定义区
		protected System.Web.UI.HtmlControls.HtmlGenericControl InputTableObj;

		/// <summary>
		/// Entries are always three-element arrays; every assignment to `_AddTableNode` appends one
		/// rather than replacing.
		/// </summary>
		System.Collections.ArrayList alInfo = new System.Collections.ArrayList();	//[必须] 首部信息(String [1][2][3]): [描述信息，类型(空为不可编辑框，text为可修改框，select为下拉框)，表格宽度]
		int nInputTableRows = 3;													//[非必须] 默认条目
		bool bDisabled = false;														//[非必须] 整体的读写状态(默认可写)
		bool bDisabledRows = false;													//[非必须] 自适应表格的读写状态(默认可写)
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

			_BeginRun();
		}
		#endregion

		#region 外部属性
		//设置节点
		public string[] _AddTableNode
		{
			set 
			{
				// Arrays shorter than three are padded with empty strings, for example
				// `{"数量","text"}` becomes `{"数量","text",""}`. An empty array or one longer than
				// three adds nothing.
				string[] NodeArray = (string[])value;
				if ( NodeArray.Length == 1 ) alInfo.Add( new string[] {NodeArray[0],"","" } );
				if ( NodeArray.Length == 2 ) alInfo.Add( new string[] {NodeArray[0],NodeArray[1],"" } );
				if ( NodeArray.Length == 3 ) alInfo.Add( new string[] {NodeArray[0],NodeArray[1],NodeArray[2] } );
			}
		}

		//设置默认显示条目
		public int _DefaultRowCount
		{
			// Passed to the script only as the `DefaultRows` attribute.
			set{ nInputTableRows = (int)value; }
		}

		//假如对整个表格都为只读，那么选用此参数为true
		public bool _HaveDisabled
		{
			set{ bDisabled = (bool)value; }
		}

		//事先增加和删除的按钮对此自适应表格的影响(即假如不需要增加和删除操作)
		public bool _HaveDisabledRows
		{
			set{ bDisabledRows = (bool)value; }
		}
		#endregion

		#region 私有方法
		//取得货币列表，以XML的方式反馈
		private string _GetMoneyXML()
		{
			VALVIDEX.Class._Public_RequestPage VALVIDEX_Class = new VALVIDEX.Class._Public_RequestPage();
			System.Data.DataTable dt = VALVIDEX_Class._GetMoneyTypeList();

			System.Text.StringBuilder strResult = new StringBuilder();
			strResult.Append("<MoneyType>");
			for ( int i=0; i<dt.Rows.Count; i++ )
			{
				int MoneyTypeID = Convert.ToInt32(dt.Rows[i]["MoneyTypeID"]);
				string MoneyTypeName = dt.Rows[i]["MoneyTypeName"].ToString();
				// Currency names are HTML-encoded so they are safe inside the attribute.
				strResult.Append("<MoneyNode Value=\"" + MoneyTypeID + "\" Name=\"" + HttpUtility.HtmlEncode(MoneyTypeName) + "\" />");
			}
			strResult.Append("</MoneyType>");

			return strResult.ToString();
		}

		private void _BeginRun()
		{
			//引用的顶层样品列表节点
			System.Collections.ArrayList alNode = new System.Collections.ArrayList();
            // Fixed columns use the same string for name and type, followed by a pixel width.
            alNode.Add(new string[] { "型号", "型号", "130" });
            alNode.Add(new string[] { "厂商", "厂商", "150" });
            alNode.Add(new string[] { "批号", "批号", "60" });
            alNode.Add(new string[] { "封装", "封装", "80" });

			//顶层页面的定义节点
			for ( int i=0; i<alInfo.Count; i++ )
				alNode.Add( alInfo[i] );

			//描述栏               
			alNode.Add( new string[]{"描述信息","","" } );



			//表格的定义
			System.Text.StringBuilder strTableMessage = new StringBuilder();
			strTableMessage.Append("<table id=\"VALVIDEX_InputTable\" bordercolorlight=\"#aaaaaa\" bordercolordark=\"#ffffff\" bgcolor=\"#FFFFFF\" border=\"1\" width=\"100%\" cellPadding=\"2\" cellSpacing=\"0\">");
			strTableMessage.Append("<tr align=\"center\" style=\"color:#000000;height:23px;background-color:#e2e5d7\">");

			//表格首部
			for ( int i=0; i<alNode.Count; i++ )
			{
				string[] NodeArray = (string[])alNode[i];
				string Name = NodeArray[0].Trim();
				strTableMessage.Append("<td><nobr>" + Name + "</nobr></td>");
			}

			//首表头加入增加按钮[标准动作: 整体可写时，且自适应表格可增加时， 才出现图片按钮]
			if ( !bDisabled && !bDisabledRows)
				strTableMessage.Append("<td width=\"1\"><img ondblclick=\"window.event.cancelBubble=true;\" onclick=\"_Hand_AddNewNode()\" src=\"" + VALVIDEX.PublicClass._Public_Control.strWebPath + "Images/Desktop/Add.gif\" style=\"cursor:hand\" alt=\"增加新的一行记录\"></td>");

			strTableMessage.Append("</tr></table>");

			//表格的XML配置文件-II
			System.Text.StringBuilder strXMLFile = new StringBuilder();

			// `bool.ToString` yields `True` or `False`, which is the form written into the
			// attributes.
			strXMLFile.Append("<XML id=\"InputTableObjXML\"><InputTableXML DefaultRows=\"" + nInputTableRows + "\" DisabledRows=\"" + bDisabledRows.ToString() + "\" Disabled=\"" + bDisabled.ToString() + "\" >");
			for ( int i=0; i<alNode.Count; i++ )
			{
				string[] NodeArray = (string[])alNode[i];
				string Name = NodeArray[0].Trim();
				string Type = NodeArray[1].Trim();
				string Width = NodeArray[2].Trim();

				strXMLFile.Append("<Node Name=\"" + Name + "\" Type=\"" + Type + "\" Width=\"" + Width + "\" />");
			}
            // The `MoneyType` element is nested inside `InputTableXML`, after the `Node` elements.
            strXMLFile.Append(_GetMoneyXML());
			strXMLFile.Append("</InputTableXML></XML>");

			//使用的外部事件区
			string strOuterEvent = "<script language=\"javascript\" src=\"" + VALVIDEX.PublicClass._Public_Control.strWebPath + "Javascript/InputTable.js\"></script>";

			//获取保存的列名和类型的串
			String strRecordName="", strRecordType="";
			for ( int i=0; i<alNode.Count; i++ )
			{
				string[] NodeArray = (string[])alNode[i];
				strRecordName += NodeArray[0].Trim();
				strRecordType += NodeArray[1].Trim();
				// A separator is added only between entries, for example names A, B, C give
				// `A;B;C` with no trailing `;`.
				if ( i != alNode.Count-1 )
				{
					strRecordName += ";";
					strRecordType += ";";
				}
			}

			//记录数据的input框
			string strInputTable="<input name=\"VALVIDEX_InputTableSaveXMLName\" value=\"" + strRecordName + "\" style=\"display:none\"><input name=\"VALVIDEX_InputTableSaveXMLType\" value=\"" + strRecordType + "\" style=\"display:none\">";

			// Order: header table, XML island, script include, then the hidden inputs.
			InputTableObj.InnerHtml = strTableMessage.ToString() + strXMLFile.ToString() + strOuterEvent + strInputTable;
		}

		#endregion
	}
}
