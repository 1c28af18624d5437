/*
 * Builds a gross-profit report for sales bills as a hand-built HTML table. _BeginRun reads the
 * posted filters, using one-month date defaults, and loads rows through
 * _Statistics._Statistics_Sell. For each bill it computes the profit from the cost, freight,
 * rebate and charge columns and appends one table row, while keeping running sums of every money
 * column. A totals row then closes the table, and the markup is written to the GainInfo label.
 * Page_Load runs this before it fills the date inputs on a first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;
using VALVIDEX;
using VALVIDEX.Class;

namespace VALVIDEX.Aspx.Statistics
{
	/// <summary>
	/// Statistics_Gain(毛利润统计) 的摘要说明.
	/// </summary>
	public partial class Statistics_Gain : VALVIDEX.PublicClass._Public_Page,IRequiresSessionState
	{
		protected System.Web.UI.WebControls.GridView GridView_List;
		protected System.Web.UI.HtmlControls.HtmlInputText SellBillCodeKey;
		protected System.Web.UI.HtmlControls.HtmlInputText CompanyNameKey;
		protected System.Web.UI.HtmlControls.HtmlInputText OpEmployeeNameKey;
		protected System.Web.UI.HtmlControls.HtmlInputText BeginTime;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		/// <summary>
		/// Receives the whole report, as raw HTML, through its Text property.
		/// </summary>
		protected System.Web.UI.WebControls.Label GainInfo;

		private void Page_Load(object sender, System.EventArgs e)
		{
            Response.Expires = 0;
            _FunctionID = FunctionIndex.订单管理;
			this._BeginRun();
			// This runs after _BeginRun, which already used the same one-month range when the
			// dates were not posted.
			if (!IsPostBack)
			{
				BeginTime.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
				EndTime.Value = DateTime.Now.ToString("yyyy-MM-dd");
			}
		}

		private void _BeginRun()
		{
			// An absent filter field becomes an empty string, which is passed on as that filter's
			// value.
			string SellBillCode = Request.Form["SellBillCodeKey"] == null ? "" : Request.Form["SellBillCodeKey"].ToString();
			string CompanyName = Request.Form["CompanyNameKey"] == null ? "" : Request.Form["CompanyNameKey"].ToString();
			string OpEmployeeName = Request.Form["OpEmployeeNameKey"] == null ? "" : Request.Form["OpEmployeeNameKey"].ToString();
			string btime = Request.Form["BeginTime"] == null ? DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") : Request.Form["BeginTime"].ToString();
			string etime = Request.Form["EndTime"] == null? DateTime.Now.ToString("yyyy-MM-dd") : Request.Form["EndTime"].ToString();
			_Statistics Statistics_Class = new _Statistics();
			DataTable Statistics_Datatable = Statistics_Class._Statistics_Sell(SellBillCode,CompanyName,OpEmployeeName,btime,etime);

			// Running totals for the final row. When no rows match, they stay 0 and the table has
			// only the header and a row of zero totals.
			double AllBuyBrice = 0;
			double AllAllSellFreightagePrice = 0;
			double AllMoney_Back = 0;
			double AllSellMoney = 0;
			double AllMoney_Freightage = 0;
			double AllMoney_Other = 0;
			double AllGain = 0;

			StringBuilder tmpSb = new StringBuilder();
			// The header has thirteen cells: a marker, four text columns, seven money columns and
			// a NoPrint view column. Each data row and the totals row must produce the same number
			// of cells, in the same order.
			tmpSb.Append("<table cellspacing=\"0\" cellpadding=\"2\" rules=\"all\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#FFFFFF\"\twidth=\"100%\" border=\"1\">");
			tmpSb.Append("<tr align=\"Center\" style=\"color:#000000;background-color:#E2E5D7;height:23px;\">");
			tmpSb.Append("<td>&nbsp;</td>");
			tmpSb.Append("<td>销售单号</td>");
			tmpSb.Append("<td>销售时间</td>");
			tmpSb.Append("<td>对方公司</td>");
			tmpSb.Append("<td>经手人</td>");
			tmpSb.Append("<td>成本总价</td>");
			tmpSb.Append("<td>出库运费</td>");
			tmpSb.Append("<td>返款金额</td>");
			tmpSb.Append("<td>销售价和</td>");
			tmpSb.Append("<td>收取运费</td>");
			tmpSb.Append("<td>其他费用</td>");
			tmpSb.Append("<td>利润</td>");
			tmpSb.Append("<td class=\"NoPrint\">&nbsp;</td>");
			tmpSb.Append("</tr>");

			// Added by name only, so the column holds strings; each row gets its profit as
			// formatted text.
			Statistics_Datatable.Columns.Add("Gain");
			for (int i = 0; i < Statistics_Datatable.Rows.Count; i ++)
			{
				// SellBillID, CreateTime and all six money columns must be non-null, because
				// Convert throws on DBNull and one null value aborts the whole report.
				int SellBillID = Convert.ToInt32(Statistics_Datatable.Rows[i]["SellBillID"]);
				string SellPriceBillCode = Statistics_Datatable.Rows[i]["SellPriceBillCode"].ToString();
				string CompanyName_Key = Statistics_Datatable.Rows[i]["CompanyName"].ToString();
				string OpEmployeeName_Key = Statistics_Datatable.Rows[i]["OpEmployeeName"].ToString();
                double All_BuyBrice = Convert.ToDouble(Statistics_Datatable.Rows[i]["AllBuyBrice"]);
                double OutStoreroomFreightagePrice = Convert.ToDouble(Statistics_Datatable.Rows[i]["OutStoreroomFreightagePrice"]);
                double Money_Back = Convert.ToDouble(Statistics_Datatable.Rows[i]["Money_Back"]);
				double All_SellMoney = Convert.ToDouble(Statistics_Datatable.Rows[i]["AllSellMoney"]);
				double Money_Freightage = Convert.ToDouble(Statistics_Datatable.Rows[i]["Money_Freightage"]);
				double Money_Other = Convert.ToDouble(Statistics_Datatable.Rows[i]["Money_Other"]);
                // For example, sales 1000, freight charged 50 and other charges 10, minus cost
                // 700, outbound freight 30 and rebate 20, give a profit of 1060 − 750 = 310. A
                // negative result is shown as a loss.
                double Gain = All_SellMoney + Money_Freightage + Money_Other - All_BuyBrice - OutStoreroomFreightagePrice - Money_Back;
				DateTime CreateTime = Convert.ToDateTime(Statistics_Datatable.Rows[i]["CreateTime"]);

				AllBuyBrice += All_BuyBrice;
                AllAllSellFreightagePrice += OutStoreroomFreightagePrice;
                AllMoney_Back += Money_Back;
				AllSellMoney += All_SellMoney;
				AllMoney_Freightage += Money_Freightage;
				AllMoney_Other += Money_Other;
				AllGain += Gain;

				// The format adds group separators and always four decimals, using the current
				// culture. For example, 1234.5 becomes 1,234.5000, 0.3 becomes 0.3000 thanks to
				// the 0 before the point, and -310 becomes -310.0000.
				Statistics_Datatable.Rows[i]["Gain"] = Gain.ToString("###,###,###,###,##0.0000");

				#region 显示销售利润数据

				#region 交替行背景色
				// Rows with an odd index get the shaded background, so the first data row (i = 0)
				// is white.
				tmpSb.Append("<tr style=\"color:#000000;background-color:#" + (i % 2 != 0 ? "f7f3ef" : "ffffff") + ";height:20px;\">");
				#endregion

				#region 标示符
				tmpSb.Append("<td align=\"Center\" style=\"width:11px;\">");
                // The marker image receives the bill's CreateTime, to the second, as its Time
                // parameter.
                tmpSb.Append("<img width=\"11\" height=\"11\" src=\"../PublicPage/PublicPage_ToDayImage.aspx?Time=" + CreateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\" />");
				tmpSb.Append("</td>");
				#endregion

				#region 销售单号
				// The three text fields from the database are HTML-encoded; the other cells come
				// from formatted numbers and dates.
				tmpSb.Append("<td align=\"Center\">" + HttpUtility.HtmlEncode(SellPriceBillCode) + "</td>");
				#endregion

				#region 销售时间
				tmpSb.Append("<td align=\"Center\" style=\"width:120px;\">" + CreateTime.ToString("yyyy-MM-dd HH:mm:ss") + "</td>");
				#endregion

				#region 对方公司
				tmpSb.Append("<td align=\"Center\">" + HttpUtility.HtmlEncode(CompanyName_Key) + "</td>");
				#endregion

				#region 经手人
				tmpSb.Append("<td align=\"Center\">" + HttpUtility.HtmlEncode(OpEmployeeName_Key) + "</td>");
				#endregion

				#region 成本总价
				tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + All_BuyBrice.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 出库运费
                tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + OutStoreroomFreightagePrice.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 返款金额
                tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + Money_Back.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 销售价和
				tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + All_SellMoney.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 收取运费
				tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + Money_Freightage.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 其它费用
				tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + Money_Other.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 毛利润
				tmpSb.Append("<td align=\"Right\" style=\"color:Red;\">" + Gain.ToString("###,###,###,###,##0.0000") + "</td>");
				#endregion

				#region 查看
				tmpSb.Append("<td align=\"Center\" style=\"width:40px;\" class=\"NoPrint\"><nobr>");
				// The link passes the integer SellBillID to LookInfo.
				tmpSb.Append("<a href=\"javascript:LookInfo(" + SellBillID + ");\">查看</a>");
				tmpSb.Append("</nobr></td>");
				#endregion

				tmpSb.Append("</tr>");

				#endregion

			}

			#region 合计

			// The totals row starts with one cell spanning the five leading columns, then the
			// seven money totals in header order, then a NoPrint cell, which makes thirteen
			// columns.
			tmpSb.Append("<tr style=\"color:#000000;background-color:#f7f3f3;height:25px;\">");
			tmpSb.Append("<td colspan=\"5\" align=\"right\">合计：</td>");
			tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllBuyBrice.ToString("###,###,###,###,##0.0000") + "</td>");
            tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllAllSellFreightagePrice.ToString("###,###,###,###,##0.0000") + "</td>");
            tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllMoney_Back.ToString("###,###,###,###,##0.0000") + "</td>");
			tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllSellMoney.ToString("###,###,###,###,##0.0000") + "</td>");
			tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllMoney_Freightage.ToString("###,###,###,###,##0.0000") + "</td>");
			tmpSb.Append("<td align=\"Right\" style=\"color:#225DDC;\">" + AllMoney_Other.ToString("###,###,###,###,##0.0000") + "</td>");
			tmpSb.Append("<td align=\"Right\" style=\"color:Red;\">" + AllGain.ToString("###,###,###,###,##0.0000") + "</td>");
			tmpSb.Append("<td class=\"NoPrint\">&nbsp;</td>");
			tmpSb.Append("</tr>");

			#endregion

			tmpSb.Append("</table>");

			// The label's text is replaced on every request, postbacks included, so the table
			// always reflects the filters just posted.
			GainInfo.Text = tmpSb.ToString();
		}
	}
}
