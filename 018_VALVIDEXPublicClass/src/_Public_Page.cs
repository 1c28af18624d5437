/*
 * Base page for logged-in pages. OnInit sends anyone without an EmployeeID in the session to the
 * login page. A derived page then assigns _FunctionID, which first applies the unregistered trial
 * limits and then ends the response if the employee lacks that function. Permissions are
 * FunctionIndex numbers checked by _Function, which lets four entries through without a lookup.
 * The remaining members are helpers a page calls while rendering: startup scripts, read-only
 * forms, approval HTML, money as Chinese capital characters, and GridView styling with built-in or
 * form-posted custom paging.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VALVIDEX.PublicClass
{
	/// <summary>
	/// 所有页面的基类：登录检查、功能权限、试用限制、表格样式和输出脚本。
	/// </summary>
	public class _Public_Page : System.Web.UI.Page, IRequiresSessionState
	{
		#region 功能编号
		/// <summary>
		/// 功能编号，每个值就是权限表 FunctionInfo 中一行的 FunctionID，一经给定不再改变。
		/// NoSet、ALL、PublicPage、无权限 只要登录即可使用；管理全部模块包含所有权限。
		/// </summary>
		public enum FunctionIndex
		{
			/// <summary>
			/// Only NoSet, ALL, PublicPage and 无权限 are granted in _Function without a lookup. Every
			/// other value is cast to int and passed to _HaveFunction, so changing a number changes
			/// which stored right is checked.
			/// </summary>
			NoSet = 1, ALL = 2, PublicPage = 3, 无权限 = 4, _Default = 5, Desktop = 6, 管理全部模块 = 7,
			//人事权限
			人力资源管理 = 100, 分公司管理设置 = 101, 修改登陆密码 = 102, 价格授权管理人 = 103, 职能管理 = 104, 人事权限_保存人员 = 105, 人事权限_组织管理 = 106,
			人事权限_人员权限 = 107, 人事权限_保存人员权限 = 108, 人事权限_登录限制 = 109, 人事权限_角色管理 = 110, 人事权限_添加公共角色 = 111, 角色管理 = 112, 角色管理编辑 = 113,
			//设置帮助
			BasicParameterSet_ = 200, BasicParameterSet__Batch = 201, BasicParameterSet__BillCodeType = 202, BasicParameterSet__Contract = 203,
			BasicParameterSet__MoneyType = 204, BasicParameterSet__Storeroom = 205, DataBackup = 206,
			//客户管理
			Crm_CrmName1 = 300, Crm_DistributeClient = 301, Crm_CrmInformation_Define = 302,
			//询价报价
			AskPrice = 400, Price_ASK = 401, Price_ASK_MY = 402, Price_AskPrice = 403, Price_QUOTE = 404, Price_QUOTE_ADD = 405, con_Price19 = 406,
			con_Price21 = 407, con_Price24 = 408, con_Quotation46 = 409, AllPriceSearch = 410,
			//采购管理
			_本人采购申请 = 500, 采购管理_审批采购申请 = 501, 采购管理_查看采购申请 = 502, _采购处理 = 503, _查询所有采购单 = 504, 采购管理_查询采购单 = 505,
			采购管理_查看采购价格 = 506, _本人采购退货申请列表 = 507, _采购退货审批 = 508,
			//销售管理
			Sell = 600, Sell_New = 601, Sell_Assgin = 602, Go_回ConsignExamineLook = 603, J基本_com_cn客户联系人有效性1MJ = 604, Sell_SellList = 605, Sell_History = 606,
			Sell_Bill_View = 607, Sell_Reports = 608, Sell_NowBargain = 609, Sell_SellReturnLook = 610, Go_回SellReturn = 611, L销售_SalesReturn_认定员工查看员工 = 612,
			Sell_ReturnApplication_Report = 613, Go_回SellReturn_Examine_Look = 614,
			//库房管理
			Storeroom_StoreroomInformation_Define = 700, Storeroom_BillOut = 701, Storeroom_ListInfo = 702, Storeroom_BuyPrice = 703, StoreroomInfo_Edit = 704,
			Storeroom_LittleInInfo = 705, BatchIn = 706, StoreroomApplicationInfo_Examine = 707, Storeroom_ProfitAndLoss_Examine = 708, StoreroomDataSelectPage = 709,
			//分公司调货
			MoveWare_Filiale_List = 800, MoveWare_Filiale_Look = 801, MoveWare_Filiale_Examine = 802, MoveWare_Storeroom_Move = 803,
			//财务管理
			财务主题 = 900, 财务_待收款列表 = 901, 财务_查询历史收付款凭证 = 902, 财务_查询历史收付款凭证_财务往来单位 = 903, _对帐管理_基本操作_查询历史收付凭证 = 904,
			//统计
			订单管理 = 1000,
			//虚拟库存
			Price_LookInfo_Dummy = 1100, Price_EditTableSet_Dummy = 1101,
			//信息功能
			UserAddress = 1200, EmployeeForum = 1201, EmployeeForum_SortSet = 1202, FUN_BBS = 1203, FUN_BBSManage = 1204, ManagerForum = 1205,
			ManagerForum_AddEvent = 1206, AnnouncementManage = 1207
		}

		/// <summary>
		/// 按模块编码的功能编号，各自对应 FunctionIndex 中的一个值
		/// </summary>
		public static class _FunctionIndex
		{
			public const FunctionIndex _0000000_Main = FunctionIndex._Default;
			/// <summary>
			/// This constant and _560000_BasicParameterSet both map to BasicParameterSet_ (200), so
			/// pages using either one check the same right.
			/// </summary>
			public const FunctionIndex _560000_BasicParameterSet = FunctionIndex.BasicParameterSet_;
			public const FunctionIndex _600000_ProductModel = FunctionIndex.BasicParameterSet_;
		}

		/// <summary>
		/// 未注册版本的限制：超过其中之一，系统不再运行
		/// </summary>
		public enum MaxTestCount
		{
			/// <summary>
			/// _TestMaxRegister compares the counts with a strict greater-than. So 50 purchase
			/// bills still pass and the 51st trips the limit, while stock allows 100 rows.
			/// </summary>
			MaxBuyTest = 50, MaxSellTest = 50, MaxRateTest = 50, MaxStoreTest = 100
		}

		/// <summary>
		/// 审批状态（-1 未审批，0 拒绝，1 同意）的查询条件
		/// </summary>
		public enum ExamineResultType
		{
			/// <summary>
			/// 2 lies outside the stored values -1, 0 and 1, so list queries use it to mean no
			/// filter on approval state.
			/// </summary>
			状态全部 = 2
		}
		#endregion

		#region 路径
		/// <summary>
		/// 网站根目录的地址，以 "/" 结尾
		/// </summary>
		public static string strWebPath
		{
			// Trimming first keeps exactly one trailing slash for both root and sub-folder apps:
			// "/" stays "/" and "/erp" becomes "/erp/".
			get { return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/"; }
		}
		#endregion

		#region 登录与权限
		/// <summary>
		/// 没有登录的请求转到登录页
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Redirect with true ends the response, so base.OnInit and the rest of the page
			// lifecycle do not run for a visitor who is not logged in.
			if (Session["EmployeeID"] == null)
			{
				Response.Redirect(strWebPath + "Logon.aspx", true);
			}
			base.OnInit(e);
		}

		/// <summary>
		/// Defaults to true, so a page is subject to the trial limit unless it sets
		/// _HaveTestRegister to false before it assigns _FunctionID.
		/// </summary>
		bool bHaveTestRegister = true;
		/// <summary>
		/// 该页是否受未注册版本的限制（默认受限制）
		/// </summary>
		protected bool _HaveTestRegister
		{
			set { bHaveTestRegister = value; }
		}

		/// <summary>
		/// 设置页面的功能编号：检查试用限制和权限，没有权限时结束页面
		/// </summary>
		protected FunctionIndex _FunctionID
		{
			set
			{
				// _HaveRegister is tested before _TestMaxRegister, so registered installs never
				// run the count query. Because this setter reads bHaveTestRegister, a page must
				// set _HaveTestRegister first for the exemption to apply.
				if (bHaveTestRegister && !_HaveRegister && _TestMaxRegister)
				{
					// The redirect ends the response, so the permission check below is reached
					// only when the trial limit is not exceeded.
					Response.Redirect(strWebPath + "Aspx/SetHelp/Default_Register.aspx", true);
				}
				_FunctionEnd(value);
			}
		}

		/// <summary>
		/// 当前员工是否拥有该功能的权限
		/// </summary>
		public bool _Function(FunctionIndex nFunction)
		{
			switch (nFunction)
			{
				case FunctionIndex.NoSet:
				case FunctionIndex.ALL:
				case FunctionIndex.PublicPage:
				case FunctionIndex.无权限:
					return true;
			}
			// Any other value is decided by _HaveFunction using the enum's number; for example,
			// Sell (600) asks for right 600. 管理全部模块 gets no special case here.
			return VALVIDEX.Class._PublicDesktop._HaveFunction((int)nFunction);
		}

		/// <summary>
		/// 没有该功能的权限时结束页面
		/// </summary>
		protected void _FunctionEnd(FunctionIndex nFunction)
		{
			if (!_Function(nFunction))
			{
				// Writes a complete HTML page and ends the response, so the calling page stops
				// instead of rendering the function.
				Public_Function.ResponseWriteEnd("<html><head><meta charset=\"utf-8\"><title>没有权限</title></head><body><div style=\"color:#FF0000;padding:20px;\">对不起，您没有使用该功能的权限！</div></body></html>");
			}
		}

		/// <summary>
		/// 当前员工是否可以查看采购价格
		/// </summary>
		public bool _FunctionForBuyPrice()
		{
			return VALVIDEX.Class._PublicDesktop._HaveBuyPrice();
		}
		#endregion

		#region 注册
		/// <summary>
		/// 软件是否已经注册
		/// </summary>
		public bool _HaveRegister
		{
			get { return VALVIDEX.Class._Public_Register._HaveRegister; }
		}

		/// <summary>
		/// 未注册版本是否已经超过最大采购数、销售数、询价数或库存数
		/// </summary>
		public bool _TestMaxRegister
		{
			get
			{
				//采购单数、销售单数、询价数（询价计划）、库存数（库存的行数）
				DataRow drCount = VALVIDEX.Class._DataAccess._Table("SELECT (SELECT COUNT(*) FROM BuyBill) AS BuyCount, (SELECT COUNT(*) FROM SellBill) AS SellCount, (SELECT COUNT(*) FROM AskPriceQuery) AS RateCount, (SELECT COUNT(*) FROM Storeroom) AS StoreCount").Rows[0];
				// Returns at the first count that is over its limit; the order of the checks does
				// not change the result.
				if (Convert.ToInt32(drCount["BuyCount"]) > (int)MaxTestCount.MaxBuyTest) return true;
				if (Convert.ToInt32(drCount["SellCount"]) > (int)MaxTestCount.MaxSellTest) return true;
				if (Convert.ToInt32(drCount["RateCount"]) > (int)MaxTestCount.MaxRateTest) return true;
				if (Convert.ToInt32(drCount["StoreCount"]) > (int)MaxTestCount.MaxStoreTest) return true;
				return false;
			}
		}
		#endregion

		#region 输出
		/// <summary>
		/// 输出一段脚本，页面继续执行
		/// </summary>
		public void ResponseWriteJavascript(string strJavascript)
		{
			// The key gets a counter suffix because ClientScript ignores a second startup script
			// registered under the same type and key. With the suffix, each call on the same page
			// renders its own script block.
			ClientScript.RegisterStartupScript(GetType(), "ResponseWriteJavascript" + (++nScriptCount), "<script language=\"javascript\">" + strJavascript + "</script>");
		}
		/// <summary>
		/// Starts at zero for each page instance, so the keys run ResponseWriteJavascript1,
		/// ResponseWriteJavascript2, and so on.
		/// </summary>
		int nScriptCount = 0;

		/// <summary>
		/// 输出一段脚本，然后结束页面
		/// </summary>
		public void ResponseWriteJavascriptEnd(string strJavascript)
		{
			// Unlike ResponseWriteJavascript, the script is written straight to the response and
			// the response ends, so nothing else from the page reaches the browser.
			Public_Function.ResponseWriteEnd("<script language=\"javascript\">" + strJavascript + "</script>");
		}

		/// <summary>
		/// 把页面上所有的输入框设为只读
		/// </summary>
		public void AllReadonly()
		{
			// Hidden inputs are skipped. Text, password and textarea fields become readOnly, so
			// their values still post back; other controls such as checkboxes, selects and buttons
			// are disabled. The fixed key means repeated calls register the script only once.
			ClientScript.RegisterStartupScript(GetType(), "AllReadonly", "<script language=\"javascript\">var AllInput=document.querySelectorAll('input,textarea,select,button');for(var i=0;i<AllInput.length;i++){if(AllInput[i].type=='hidden')continue;if(AllInput[i].type=='text'||AllInput[i].type=='password'||AllInput[i].tagName=='TEXTAREA')AllInput[i].readOnly=true;else AllInput[i].disabled=true;}</script>");
		}

		/// <summary>
		/// 审批结果的显示
		/// </summary>
		public string _ExamineResult(int nExamineResult, string strRemark, string strEmployeeName, DateTime dtExamineTime)
		{
			StringBuilder strHtml = new StringBuilder();
			strHtml.Append("<table width=\"100%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" style=\"border-collapse:collapse\">");
			// Any value other than 1 or 0 shows as 未审批, matching the -1 that bills awaiting
			// approval carry.
			strHtml.Append("<tr><td width=\"15%\">审批结果</td><td>" + (nExamineResult == 1 ? "同意" : (nExamineResult == 0 ? "拒绝" : "未审批")) + "</td></tr>");
			// Approver, time and remark appear only for a decided bill, so dtExamineTime is
			// ignored while the bill is unapproved.
			if (nExamineResult == 0 || nExamineResult == 1)
			{
				strHtml.Append("<tr><td>审批人</td><td>" + HttpUtility.HtmlEncode(strEmployeeName) + "</td></tr>");
				strHtml.Append("<tr><td>审批时间</td><td>" + dtExamineTime.ToString("yyyy-MM-dd HH:mm:ss") + "</td></tr>");
				// Encoding happens before the newline replacement, so the inserted <br /> tags
				// stay markup while the user's text stays escaped.
				strHtml.Append("<tr><td>审批意见</td><td>" + HttpUtility.HtmlEncode(strRemark).Replace("\n", "<br />") + "</td></tr>");
			}
			strHtml.Append("</table>");
			return strHtml.ToString();
		}

		/// <summary>
		/// 金额转换为中文大写
		/// </summary>
		public string _ReplaceChinaMoney(double dMoney)
		{
			string strDigit = "零壹贰叁肆伍陆柒捌玖";
			string[] strSection = { "", "万", "亿" };
			string[] strPlace = { "", "拾", "佰", "仟" };
			// Works in whole cents from the absolute value, rounding half away from zero (0.125
			// becomes 13 cents). The sign is added separately as a leading 负.
			long nCent = (long)Math.Round(Math.Abs(dMoney) * 100, MidpointRounding.AwayFromZero);
			long nYuan = nCent / 100;
			// Splits the cents into parts: 1005.30 gives nCent 100530, nYuan 1005, nJiao 3 and
			// nFen 0.
			int nJiao = (int)(nCent / 10 % 10), nFen = (int)(nCent % 10);
			StringBuilder strValue = new StringBuilder(dMoney < 0 ? "负" : "");
			// nStart marks where digits begin, after an optional 负, so the zero flags only take
			// effect once a digit has been written.
			int nStart = strValue.Length;
			bool bGapZero = false;
			// Walks the yuan in four-digit sections from 亿 down to units. Because of the % 10000
			// on the top section, only amounts below 10^12 yuan are written in full.
			for (int nSection = 2; nSection >= 0; nSection--)
			{
				int nPart = (int)(nYuan / (long)Math.Pow(10000, nSection) % 10000);
				if (nPart == 0)
				{
					// An all-zero section after digits already written asks for one 零 before the
					// next section; for example, 100000005 becomes 壹亿零伍元整.
					bGapZero = bGapZero || strValue.Length > nStart;
					continue;
				}
				//段与段之间、段内数字之间的零只写一个
				bool bZero = bGapZero;
				bGapZero = false;
				for (int nPlace = 3; nPlace >= 0; nPlace--)
				{
					// Within a section, zeros between digits collapse to one 零 and trailing zeros
					// write nothing: 1005 gives 壹仟零伍 and 1000 gives 壹仟.
					int nNumber = nPart / (int)Math.Pow(10, nPlace) % 10;
					if (nNumber == 0)
					{
						bZero = bZero || strValue.Length > nStart;
						continue;
					}
					if (bZero) strValue.Append("零");
					bZero = false;
					strValue.Append(strDigit[nNumber]).Append(strPlace[nPlace]);
				}
				// The section unit follows its digits, so 10000005 reads 壹仟万零伍元整.
				strValue.Append(strSection[nSection]);
			}
			// 元 is left out when there are no whole yuan, so 0.5 gives 伍角整.
			if (nYuan > 0) strValue.Append("元");
			if (nJiao > 0) strValue.Append(strDigit[nJiao]).Append("角");
			else if (nYuan > 0 && nFen > 0) strValue.Append("零");
			if (nFen > 0) strValue.Append(strDigit[nFen]).Append("分");
			else strValue.Append(nCent == 0 ? "零元整" : "整");
			return strValue.ToString();
		}
		#endregion

		#region 表格
		/// <summary>
		/// 设置表格的样式，不分页
		/// </summary>
		public void _GridViewStyle(GridView thisGridView)
		{
			_GridViewStyle_StyleSet(thisGridView);
		}

		/// <summary>
		/// 设置表格的样式并按每页 nPageSize 行分页，翻页由这里处理
		/// </summary>
		public void _GridViewStyle(GridView thisGridView, int nPageSize)
		{
			_GridViewStyle_StyleSet(thisGridView);
			thisGridView.AllowPaging = true;
			thisGridView.PageSize = nPageSize;
			thisGridView.PagerSettings.Mode = PagerButtons.NumericFirstLast;
			// Removing the handler before adding it leaves a single subscription when this runs on
			// every request or more than once for one grid, so a page change binds only once.
			thisGridView.PageIndexChanging -= _GridView_PageIndexChanging;
			thisGridView.PageIndexChanging += _GridView_PageIndexChanging;
		}

		private void _GridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			GridView thisGridView = (GridView)sender;
			thisGridView.PageIndex = e.NewPageIndex;
			// The grid must be bound again for the new PageIndex to show; it rebinds from whatever
			// data source it currently holds.
			thisGridView.DataBind();
		}

		/// <summary>
		/// 自定义分页时，请求的页码（从 1 开始）
		/// </summary>
		public int _GridViewStyle_RequestPage
		{
			get
			{
				int nPage;
				// A missing, non-numeric or below-1 value falls back to page 1. No upper bound is
				// applied here.
				if (!int.TryParse(Request.Form["_RequestPage"], out nPage) || nPage < 1) nPage = 1;
				return nPage;
			}
		}

		/// <summary>
		/// 设置表格的样式
		/// </summary>
		public void _GridViewStyle_StyleSet(GridView thisGridView)
		{
			thisGridView.Width = Unit.Percentage(100);
			thisGridView.CellPadding = 3;
			thisGridView.GridLines = GridLines.Both;
			thisGridView.BorderColor = System.Drawing.Color.FromArgb(0x99, 0xBB, 0xE8);
			thisGridView.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(0xDD, 0xEE, 0xFF);
			thisGridView.HeaderStyle.Wrap = false;
			thisGridView.AlternatingRowStyle.BackColor = System.Drawing.Color.FromArgb(0xF7, 0xF7, 0xF7);
			thisGridView.PagerStyle.HorizontalAlign = HorizontalAlign.Right;
			// Fills the text only when the grid has none, so a message set in markup is kept.
			if (thisGridView.EmptyDataText == "") thisGridView.EmptyDataText = "没有任何数据";
		}

		/// <summary>
		/// 自定义分页：在表格下面写出页码，翻页时把 _RequestPage 随表单一起提交
		/// </summary>
		public void _GridViewStyle_PageSet(GridView thisGridView, int nTotalPageCount, int nPageSize, int nCurrentPage)
		{
			StringBuilder strPager = new StringBuilder();
			strPager.Append("<div style=\"text-align:right;padding:3px;\">共 " + nTotalPageCount + " 页，当前第 " + nCurrentPage + " 页&nbsp;&nbsp;");
			strPager.Append(_PageLink(1, "首页", nCurrentPage > 1));
			strPager.Append(_PageLink(nCurrentPage - 1, "上一页", nCurrentPage > 1));
			strPager.Append(_PageLink(nCurrentPage + 1, "下一页", nCurrentPage < nTotalPageCount));
			strPager.Append(_PageLink(nTotalPageCount, "末页", nCurrentPage < nTotalPageCount));
			strPager.Append("</div>");
			// The hidden field carries the current page on every post. The script overwrites it
			// with the clicked page and submits the first form, and _GridViewStyle_RequestPage
			// then reads that value.
			ClientScript.RegisterHiddenField("_RequestPage", nCurrentPage.ToString());
			ClientScript.RegisterClientScriptBlock(GetType(), "_GridViewStyle_GoPage", "<script language=\"javascript\">function _GridViewStyle_GoPage(n){var f=document.forms[0];f.elements['_RequestPage'].value=n;f.submit();}</script>");
			Control thisParent = thisGridView.Parent;
			// Inserts the pager right after the grid in its parent's control collection, so the
			// grid must already have a parent.
			thisParent.Controls.AddAt(thisParent.Controls.IndexOf(thisGridView) + 1, new LiteralControl(strPager.ToString()));
		}

		private static string _PageLink(int nPage, string strText, bool bEnabled)
		{
			// Disabled entries are plain bracketed text. On page 1 of 3, 首页 and 上一页 are text,
			// while 下一页 posts 2 and 末页 posts 3.
			return bEnabled ? "<a href=\"javascript:_GridViewStyle_GoPage(" + nPage + ")\">[" + strText + "]</a> " : "[" + strText + "] ";
		}
		#endregion
	}
}
