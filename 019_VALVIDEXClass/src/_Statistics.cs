/*
 * Builds the branch's reports: ranked per-model totals or counts over quotes, approved sales,
 * inquiry plans, purchases or available stock; open receipt and payment vouchers; sales and
 * purchase bills whose flow is still open; and the gross-profit inputs of sales that have reached
 * step 2 or later. Each query method composes one SQL string and trims the caller's keywords. It
 * then hands everything to _DataAccess._Table, with the branch id as the first parameter.
 * _GetStatistics turns a ranked table, such as the one from _Statistics_Data, into an HTML bar
 * chart scaled to its largest value.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 统计分析：报价、销售、询价、采购、库存可用数的统计图，本公司未完成的收付款凭证和合同，销售单的毛利润。
	/// 未完成的凭证是还没有结束（StopTime 为空）也还没有收（付）齐的；未完成的合同是流程还没有结束（FlowStopTime 为空）的。
	/// </summary>
	public class _Statistics
	{
		#region 统计图
		/// <summary>
		/// 统计的来源，按 Type（1 报价单、2 销售单、3 询价计划、4 采购单、5 库存）：每行一个型号 ModelID、数量 Number、时间 CreateTime；
		/// 报价单、销售单（同意的）、采购单和库存（可用数量大于 0 的）是当前分公司（@p0）的，询价计划是全公司的
		/// </summary>
		static readonly string[] strDataSource = new string[]
		{
			"SELECT i.ModelID, i.Quantity AS Number, p.CreateTime FROM QuotePriceInventory i JOIN QuotedPrice p ON p.QuotedPriceID=i.QuotedPriceID WHERE p.FilialeID=@p0",
			"SELECT i.ModelID, i.Number, b.CreateTime FROM SellBillInventory i JOIN SellBill b ON b.SellBillID=i.SellBillID WHERE b.FilialeID=@p0 AND b.ExamineResult=1",
			"SELECT x.ModelID, x.MinNumber AS Number, x.CreateTime FROM AskPriceQuery x",
			"SELECT a.ModelID, a.Number, b.CreateTime FROM BuyBillInventory i JOIN BuyBill b ON b.BuyBillID=i.BuyBillID JOIN BuyApplyBillInventory a ON a.BuyApplyBillInventoryID=i.BuyApplyBillInventoryID WHERE b.FilialeID=@p0",
			"SELECT s.ModelID, s.NowNumber-s.LockNumber AS Number, s.CreateTime FROM Storeroom s WHERE s.FilialeID=@p0 AND s.NowNumber>s.LockNumber"
		};

		/// <summary>
		/// 统计图的数据：按型号（Title，有厂商时带上厂商）统计 Value，型号、厂商为关键字，时间在两天之间（含两端，yyyy-MM-dd）；
		/// StatisticsType 1 数量之和、2 次数（行数）；OrderType 1 从大到小、2 从小到大；SizeType 取前 5、10、20、50 名（1 至 4）
		/// </summary>
		public DataTable _Statistics_Data(int Type, string ModelName, string Manufacturer, string btime, string etime, int OrderType, int SizeType, int StatisticsType)
		{
			// Type picks the row source by position, 1 → strDataSource[0] through 5 →
			// strDataSource[4]. SizeType maps through this table to the LIMIT, e.g. SizeType 3 →
			// nSize[2] = 20; any value outside 1–4 falls back to 20.
			int[] nSize = { 5, 10, 20, 50 };
			// Parameters are positional: @p0 branch, @p1 and @p2 the keywords, btime and etime as
			// @p3/@p4 (hence index 3 for _DateWhere) and the limit as @p5. Grouping is by ModelID,
			// so two models with the same name stay separate; ties on Value are ordered by Title.
			return _DataAccess._Table("SELECT m.ModelName || CASE WHEN IFNULL(m.ManufacturerName, '')='' THEN '' ELSE ' (' || m.ManufacturerName || ')' END AS Title, "
				+ (StatisticsType == 2 ? "COUNT(*)" : "SUM(x.Number)") + " AS Value FROM (" + strDataSource[Type - 1] + ") x JOIN Model m ON m.ModelID=x.ModelID"
				+ " WHERE m.ModelName LIKE '%' || @p1 || '%' AND IFNULL(m.ManufacturerName, '') LIKE '%' || @p2 || '%'" + _DataAccess._DateWhere("x.CreateTime", 3)
				+ " GROUP BY m.ModelID ORDER BY Value " + (OrderType == 2 ? "ASC" : "DESC") + ", Title LIMIT @p5",
				_DataAccess._FilialeID, ModelName.Trim(), Manufacturer.Trim(), btime.Trim(), etime.Trim(), SizeType >= 1 && SizeType <= 4 ? nSize[SizeType - 1] : 20);
		}

		/// <summary>
		/// 横向的柱状图：每行一个标题（strTitle 列）、一个按最大值比例画出的柱和数值（strValue 列）
		/// </summary>
		public string _GetStatistics(DataTable dtData, string strValue, string strTitle)
		{
			// An empty table still yields displayable HTML, a message block instead of an empty
			// table.
			if (dtData.Rows.Count == 0) return "<div style=\"padding:10px;\">没有任何数据</div>";
			double dMax = 0;
			foreach (DataRow drData in dtData.Rows) dMax = Math.Max(dMax, Convert.ToDouble(drData[strValue]));
			StringBuilder strHtml = new StringBuilder("<table width=\"100%\" cellspacing=\"0\" cellpadding=\"3\" border=\"0\">");
			foreach (DataRow drData in dtData.Rows)
			{
				double dValue = Convert.ToDouble(drData[strValue]);
				// Titles are HTML-encoded because model and manufacturer names go straight into
				// markup.
				strHtml.Append("<tr><td nowrap=\"nowrap\" align=\"right\" width=\"20%\">" + HttpUtility.HtmlEncode(drData[strTitle].ToString()) + "</td>");
				// Width is the percentage of the maximum, rounded: values 5 and 20 draw 25% and
				// 100%. Negative values draw 0%, and a maximum of 0 or less makes every bar 0%,
				// avoiding a division by zero.
				strHtml.Append("<td width=\"70%\"><div style=\"background-color:#3366CC;height:14px;width:" + (dMax > 0 ? Math.Round(Math.Max(dValue, 0) * 100 / dMax) : 0) + "%;\"></div></td>");
				strHtml.Append("<td nowrap=\"nowrap\">" + dValue + "</td></tr>");
			}
			strHtml.Append("</table>");
			return strHtml.ToString();
		}
		#endregion

		#region 未完成的收付款
		/// <summary>
		/// 当前分公司还没有结束、还没有收（付）齐的凭证（nVoucherType 1 收款、2 付款）：凭证编号、单据类型、对方公司（或分公司）、应收（付）、已收（付）、未收（付）金额、货币、时间，先添加的在前
		/// </summary>
		static DataTable _Statistics_Atelic(int nVoucherType)
		{
			// The outer SELECT exists because the inner WHERE cannot use the HaveMoney alias. The
			// amount paid is the sum of the voucher's VoucherMoney rows, or 0 if it has none. Both
			// sides are rounded to 4 places, so AllMoney 100 against 99.99999 paid counts as
			// settled and is dropped. The counterparty is the linkman's company, else the target
			// branch, else ''.
			return _DataAccess._Table("SELECT * FROM (SELECT v.VoucherID, v.VoucherCode, bt.BillTypeName, IFNULL(c.CompanyName, IFNULL(f.FilialeName, '')) AS CompanyName, v.AllMoney,"
				+ " IFNULL((SELECT SUM(Money) FROM VoucherMoney WHERE VoucherID=v.VoucherID), 0) AS HaveMoney, mt.MoneyTypeName, v.CreateTime, e.EmployeeName AS OpEmployeeName FROM Voucher v"
				+ " LEFT JOIN BillType bt ON bt.BillTypeID=v.BillTypeID LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=v.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID"
				+ " LEFT JOIN Filiale f ON f.FilialeID=v.ToFilialeID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=v.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=v.OpEmployeeID"
				+ " WHERE v.FilialeID=@p0 AND v.VoucherType=@p1 AND v.StopTime IS NULL) x WHERE ROUND(HaveMoney, 4)<ROUND(AllMoney, 4) ORDER BY VoucherID", _DataAccess._FilialeID, nVoucherType);
		}

		/// <summary>
		/// 本公司未完成的收款凭证，见 _Statistics_Atelic
		/// </summary>
		public DataTable _Statistics_AtelicGathering()
		{
			// VoucherType 1 selects receipts.
			return _Statistics_Atelic(1);
		}

		/// <summary>
		/// 本公司未完成的付款凭证，见 _Statistics_Atelic
		/// </summary>
		public DataTable _Statistics_AtelicPayment()
		{
			// VoucherType 2 selects payments.
			return _Statistics_Atelic(2);
		}
		#endregion

		#region 未完成的合同
		/// <summary>
		/// 当前分公司同意的、流程还没有结束的销售单：按单号、客户、经手人关键字和日期查询，最近的在前
		/// </summary>
		public DataTable _Statistics_AtelicSell(string SellBillCode, string CompanyName, string PersonName, string btime, string etime)
		{
			// Only approved bills without FlowStopTime appear; the total reuses
			// _Sell.strSellBillAllMoney over alias b. Keywords are @p1–@p3 and dates @p4/@p5,
			// matching index 4 for _DateWhere. IFNULL keeps bills without a linkman or employee
			// when those keywords are empty.
			return _DataAccess._Table("SELECT b.SellBillID, b.SellBillCode, c.CompanyName, l.LinkmanName, e.EmployeeName AS OpEmployeeName, " + _Sell.strSellBillAllMoney + " AS AllMoney, mt.MoneyTypeName, b.CreateTime,"
				+ " CASE b.FlowStep WHEN 1 THEN '待出库' WHEN 2 THEN '待收款' ELSE '--' END AS FlowStepName FROM SellBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID"
				+ " LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID"
				+ " WHERE b.FilialeID=@p0 AND b.ExamineResult=1 AND b.FlowStopTime IS NULL AND b.SellBillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'"
				+ " AND IFNULL(e.EmployeeName, '') LIKE '%' || @p3 || '%'" + _DataAccess._DateWhere("b.CreateTime", 4) + " ORDER BY b.SellBillID DESC",
				_DataAccess._FilialeID, SellBillCode.Trim(), CompanyName.Trim(), PersonName.Trim(), btime.Trim(), etime.Trim());
		}

		/// <summary>
		/// 当前分公司流程还没有结束的采购单：按单号、供应商、经手人关键字和日期查询，最近的在前
		/// </summary>
		public DataTable _Statistics_AtelicBuy(string BuyBillCode, string CompanyName, string PersonName, string btime, string etime)
		{
			// Unlike the sales query there is no approval filter, and steps other than 1 or 2 are
			// labelled as new bills; the parameter layout is the same.
			return _DataAccess._Table("SELECT b.BuyBillID, b.BuyBillCode, c.CompanyName, l.LinkmanName, e.EmployeeName AS OpEmployeeName, " + _Buy.strBuyBillAllMoney + " AS AllMoney, mt.MoneyTypeName, b.CreateTime,"
				+ " CASE b.FlowStep WHEN 1 THEN '待入库' WHEN 2 THEN '待付款' ELSE '新单' END AS FlowStepName FROM BuyBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID"
				+ " LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN MoneyType mt ON mt.MoneyTypeID=b.MoneyTypeID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID"
				+ " WHERE b.FilialeID=@p0 AND b.FlowStopTime IS NULL AND b.BuyBillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'"
				+ " AND IFNULL(e.EmployeeName, '') LIKE '%' || @p3 || '%'" + _DataAccess._DateWhere("b.CreateTime", 4) + " ORDER BY b.BuyBillID DESC",
				_DataAccess._FilialeID, BuyBillCode.Trim(), CompanyName.Trim(), PersonName.Trim(), btime.Trim(), etime.Trim());
		}
		#endregion

		#region 毛利润
		/// <summary>
		/// 当前分公司已经出库的销售单（流程走到待收款或结束）的毛利润的各项：按单号、客户、经手人关键字和日期查询，先销售的在前。
		/// AllBuyBrice 成本（出库的各行分配到的库存的进价乘数量，需要采购的没有进价），OutStoreroomFreightagePrice 出库时的运费，
		/// AllSellMoney 销售价和，Money_Back、Money_Freightage、Money_Other 是销售单的退款、运费和其他费用
		/// </summary>
		public DataTable _Statistics_Sell(string SellBillCode, string CompanyName, string OpEmployeeName, string btime, string etime)
		{
			// Cost sums price × quantity over the allocations of outbound bills with StockUpState
			// 20 sourced from this bill. Allocations to StoreroomID -1 find no Storeroom row, so
			// they add 0. Freight counts only shipped outbound bills (HaveOut=1), while cost does
			// not filter on HaveOut. Money columns default to 0 so callers can compute without
			// null checks.
			return _DataAccess._Table("SELECT b.SellBillID, b.SellBillCode AS SellPriceBillCode, IFNULL(c.CompanyName, '') AS CompanyName, IFNULL(e.EmployeeName, '') AS OpEmployeeName, b.CreateTime,"
				+ " (SELECT IFNULL(SUM(IFNULL(s.BuyPrice, 0)*a.Number), 0) FROM OutBillStoreroom a JOIN OutBill o ON o.OutBillID=a.OutBillID LEFT JOIN Storeroom s ON s.StoreroomID=a.StoreroomID"
				+ " WHERE o.StockUpState=20 AND o.SourceBillID=b.SellBillID) AS AllBuyBrice,"
				+ " (SELECT IFNULL(SUM(Freightage), 0) FROM OutBill WHERE StockUpState=20 AND SourceBillID=b.SellBillID AND HaveOut=1) AS OutStoreroomFreightagePrice,"
				+ " IFNULL(b.Money_Back, 0) AS Money_Back, " + _Sell.strModelAllPrice + " AS AllSellMoney, IFNULL(b.Money_Freightage, 0) AS Money_Freightage, IFNULL(b.Money_Other, 0) AS Money_Other"
				+ " FROM SellBill b LEFT JOIN CrmLinkman l ON l.CrmLinkmanID=b.CrmLinkmanID LEFT JOIN CrmCompany c ON c.CrmCompanyID=l.CrmCompanyID LEFT JOIN Employee e ON e.EmployeeID=b.OpEmployeeID"
				+ " WHERE b.FilialeID=@p0 AND b.FlowStep>=2 AND b.SellBillCode LIKE '%' || @p1 || '%' AND IFNULL(c.CompanyName, '') LIKE '%' || @p2 || '%'"
				+ " AND IFNULL(e.EmployeeName, '') LIKE '%' || @p3 || '%'" + _DataAccess._DateWhere("b.CreateTime", 4) + " ORDER BY b.SellBillID",
				_DataAccess._FilialeID, SellBillCode.Trim(), CompanyName.Trim(), OpEmployeeName.Trim(), btime.Trim(), etime.Trim());
		}
		#endregion
	}
}
