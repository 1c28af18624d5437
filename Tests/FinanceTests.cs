/*
 * Exercises receipt and payment vouchers from start to finish. They are created either by moving a
 * sale or purchase through the storeroom, or by hand. The helpers find bills, stock documents and
 * vouchers by SQL on BillTypeID and SourceBillID. They scrape field names and option values from
 * the fetched page, then post it back. A sale must be shipped, or a purchase stocked in, before
 * its voucher can be found. Once a voucher is paid in full it leaves the pending lists and becomes
 * searchable in history, by counterparty too.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace VALVIDEX.Tests
{
	/// <summary>
	/// 财务管理：待收款、待付款凭证的收付（部分收付时凭证不结束，收付齐时结束并使单据的流程前进）、手工凭证、历史凭证的查询、明细和按往来单位查看；
	/// 还有采购、销售的测试共用的流程步骤：通过库房页面入库、出库，通过财务页面收付款
	/// </summary>
	[Collection("Site")]
	public class FinanceTests
	{
		const string F = "Aspx/Finance/";
		/// <summary>
		/// Script a dialog page returns when its action succeeds; assertions use it as the success
		/// marker.
		/// </summary>
		const string Closed = "window.returnValue='true';window.close();";
		readonly SiteFixture site;
		/// <summary>
		/// The fast-changing low digits of the tick count, used to keep this instance's names and
		/// remarks apart from earlier ones.
		/// </summary>
		readonly string u = DateTime.Now.Ticks.ToString().Substring(10);

		public FinanceTests(SiteFixture site) { this.site = site; }

		#region 流程步骤
		/// <summary>
		/// 单据的流程位置 FlowStep
		/// </summary>
		internal static string Step(SiteFixture site, string table, string id)
		{
			// The table name also forms its key column; for example, "SellBill" reads SellBillID.
			return site.Sql("SELECT FlowStep FROM " + table + " WHERE " + table + "ID=" + id).ToString();
		}

		/// <summary>
		/// 总公司的第一个存放位置；没有时在库房设置中建一个
		/// </summary>
		internal static string Position(SiteFixture site)
		{
			// MIN over no rows gives NULL, which comes back as DBNull and triggers creating a
			// storeroom.
			const string sql = "SELECT MIN(p.StoreroomPositionID) FROM StoreroomPosition p JOIN StoreroomHouse h ON h.StoreroomHouseID=p.StoreroomHouseID WHERE h.FilialeID=1";
			if (site.Sql(sql) is DBNull)
			{
				// Creates the storeroom 财务库, then a position 财务架 in it found by name, so the query
				// below returns a real ID.
				site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_ModifyAndAddNew.aspx", "SaveInfo", "StoreroomName", "财务库", "StoreroomAddress", "");
				site.Admin.Post("Aspx/SetHelp/BasicParameterSet__Storeroom_PositionAdd.aspx", "SaveInfo", "DDL_Storeroom", site.Sql("SELECT StoreroomHouseID FROM StoreroomHouse WHERE HouseRoomName='财务库'").ToString(),
					"PositionName", "财务架", "Remark", "");
			}
			return site.Sql(sql).ToString();
		}

		/// <summary>
		/// 来源单据 bill 的待入库单（类型 type：10 采购单，11 销售退货单）入库：新的库存放在第一个存放位置，退货放回出库时的库存
		/// </summary>
		internal static void StockIn(SiteFixture site, string type, string bill)
		{
			// Makes sure a position exists, so each position select on the page has an option to
			// take.
			Position(site);
			string look = "Aspx/Storeroom/Storeroom_BillIn_LookInStoreroom.aspx?InBillId=" + site.Sql("SELECT InBillID FROM InBill WHERE BillTypeID=" + type + " AND SourceBillID=" + bill) + "&BillTypeID=" + type;
			string html = site.Admin.Get(look);
			List<string> fields = new List<string> { "Remark", "" };
			// Every row remark field is sent empty; the -? allows a negative second number in the
			// field name.
			foreach (Match m in Regex.Matches(html, "name=\"(Remark_\\d+_-?\\d+)\"")) fields.AddRange(new string[] { m.Groups[1].Value, "" });
			// Each StoreroomPositionID select is answered with its first option's value.
			foreach (Match m in Regex.Matches(html, "<select name=\"(StoreroomPositionID_\\d+)\"><option value=\"(\\d+)\"")) fields.AddRange(new string[] { m.Groups[1].Value, m.Groups[2].Value });
			Assert.Contains(Closed, site.Admin.PostPage(look, html, "Submit", fields.ToArray()));
		}

		/// <summary>
		/// 来源单据 bill 的待出库单（备货状态 state：20 销售单，21 采购退货单）分配库存（每行取第一个够用的库存，没有时需要采购）并出库
		/// </summary>
		internal static void Ship(SiteFixture site, string state, string bill)
		{
			string outBill = site.Sql("SELECT OutBillID FROM OutBill WHERE StockUpState=" + state + " AND SourceBillID=" + bill).ToString();
			string look = "Aspx/Storeroom/Storeroom_BillOut_LookOutStoreroom.aspx?OutBillID=" + outBill, html = site.Admin.Get(look), xml = "";
			// Each 详细信息记录 carries a line ID, the quantity needed and its stock candidates. Only
			// the first 库存编号 is examined: it is chosen if its 库存数目 covers the need, otherwise
			// "Buy" is sent. For example, need 10 with stock 12 selects that stock for 10, while
			// stock 8 sends Buy.
			foreach (Match m in Regex.Matches(html, "<详细信息记录 编号=\"(\\d+)\"[^>]* 数目=\"(\\d+)\"[^>]*>(.*?)</详细信息记录>", RegexOptions.Singleline))
			{
				Match stock = Regex.Match(m.Groups[3].Value, "库存编号=\"(\\d+)\" 库存数目=\"(\\d+)\"");
				xml += "<详细信息记录 编号=\"" + m.Groups[1].Value + "\"><库存信息 库存编号=\"" + (stock.Success && int.Parse(stock.Groups[2].Value) >= int.Parse(m.Groups[2].Value) ? stock.Groups[1].Value : "Buy")
					+ "\" 选择数量=\"" + m.Groups[2].Value + "\"/></详细信息记录>";
			}
			Assert.Contains(Closed, site.Admin.PostPage(look, html, "Submits", "xmls", "<销售单详细信息>" + xml + "</销售单详细信息>"));
			// Sends the stock with blank freight details and zero freight; success ends on the out
			// list.
			site.Admin.Post("Aspx/Storeroom/Storeroom_BillOut_OutList_Look.aspx?OutBillID=" + outBill, "SendStock", "FreightCompanyName", "", "FreightLinkMan", "", "FreightCrmTel", "", "FreightAddress", "",
				"Freightage", "0", "Remark", "");
			Assert.EndsWith("Storeroom_BillOut_OutList.aspx", site.Admin.LastUrl);
		}

		/// <summary>
		/// 在财务页面为来源单据 bill 的凭证（类型 type：20、21 收款，10、11 付款）收（付）一笔 money，返回页面的回答
		/// </summary>
		internal static string Pay(SiteFixture site, string type, string bill, string money)
		{
			// Types starting with "2" (20, 21) go to the gathering page, and all others to the
			// payment page. The remark "第" plus the amount, e.g. 第30, marks each instalment in the
			// history rows.
			string look = type.StartsWith("2") ? "Finance_GatheringVoucher_Look.aspx?GatheringVoucherID=" : "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=";
			return site.Admin.Post(F + look + site.Sql("SELECT VoucherID FROM Voucher WHERE BillTypeID=" + type + " AND SourceBillID=" + bill) + "&BillTypeID=" + type, "SubmitMoney", "NowMoney", money, "Remark", "第" + money);
		}
		#endregion

		/// <summary>
		/// Convert.ToString turns a null or DBNull result into an empty string.
		/// </summary>
		string Sql(string sql) { return Convert.ToString(site.Sql(sql)); }

		string Money(string name)
		{
			// Adds the currency named with this instance's suffix, rate 1, and returns its ID.
			site.Admin.Post("Aspx/SetHelp/BasicParameterSet__MoneyType_ModifyAndAddNew.aspx?MoneyTypeID=-1", "AddInfo", "MoneyTypeName", name + u, "ForDollar", "1", "MoneyTypeRemark", "");
			return Sql("SELECT MoneyTypeID FROM MoneyType WHERE MoneyTypeName='" + name + u + "'");
		}

		/// <summary>
		/// 另一个分公司（没有时添加），返回它的编号
		/// </summary>
		string Filiale()
		{
			// Adds the filiale only when none of that fixed name exists, so every test and run
			// shares one.
			if (Sql("SELECT COUNT(*) FROM Filiale WHERE FilialeName='财务往来分公司'") == "0")
				site.Admin.Post("Aspx/Human/Human_FilialeManage_Add.aspx", "SaveFilialeInfo", "FilialeName", "财务往来分公司", "FilialeAlias", "FIN", "FilialeAddress", "", "DefaultStoreroomAddress", "",
					"StoreroomHouse", "往来库", "PositionName", "往来架");
			return Sql("SELECT FilialeID FROM Filiale WHERE FilialeName='财务往来分公司'");
		}

		/// <summary>
		/// 手工添加收款凭证（客户公司 company），返回添加后的页面
		/// </summary>
		string AddReceipt(string money, string amount, string company)
		{
			// ComapnyName "0" picks customer mode with a company and linkman. The remark "手收" plus
			// the company name is how tests find the voucher again.
			return site.Admin.Post(F + "Finance_ManualAdd_GatheringVoucher.aspx", "SubmitInfo", "AllMoney", amount, "MoneyType", money, "Remark", "手收" + company, "ComapnyName", "0",
				"CrmCompanyName", company, "CrmLinkmanName", "赵");
		}

		/// <summary>
		/// 手工添加付款凭证（分公司 filiale），返回添加后的页面
		/// </summary>
		string AddPayment(string money, string amount, string filiale)
		{
			// ComapnyName "1" picks a filiale counterparty. The remark is "手付" plus u, so each
			// test instance can add only one manual payment and still find it by remark.
			return site.Admin.Post(F + "Finance_ManualAdd_PaymentVoucher.aspx", "SubmitInfo", "AllMoney", amount, "MoneyType", money, "Remark", "手付" + u, "ComapnyName", "1", "FilialeCompany", filiale);
		}

		[Fact]
		public void AReceiptIsRecordedInPartsAndOnlyTheFullAmountClosesItAndMovesTheSale()
		{
			string html = site.Admin.Get("Aspx/Default_DesktopAmity.aspx");
			foreach (string link in new string[] { "Finance_GatheringVoucher_Default.aspx')\">待收款", "Finance_PaymentVoucher_Default.aspx')\">待付款", "Finance_ManualAdd_GatheringVoucher.aspx')\">添加收款",
				"Finance_ManualAdd_PaymentVoucher.aspx')\">添加付款", "Finance_HistoryVoucher_Default.aspx')\">历史凭证", "Finance_HistoryVoucher_ToCompany_Default.aspx')\">往来单位" })
				Assert.Contains("'Finance/" + link, html);
			// A sale in a fresh currency totalling 38; shipping it (state 20) creates its receipt
			// voucher.
			string id = new SellTests(site).NewBill(Money("收币"), "GA" + u);
			Ship(site, "20", id);
			string voucher = Sql("SELECT VoucherID FROM Voucher WHERE VoucherType=1 AND BillTypeID=20 AND SourceBillID=" + id), list = F + "Finance_GatheringVoucher_Default.aspx";
			// Row prefix: an SK code, 销售出库, the sale code, customer, linkman and total 38.0000;
			// the next cell is the amount received so far.
			string row = "GatheringVoucherID=" + voucher + "&BillTypeID=20', 800, 550\\)\">SK\\d+</a></td><td>销售出库</td><td>销售单 XS\\d+</td><td>客户GA" + u + "</td><td>李\\d+</td><td>38.0000</td>";
			Assert.Matches(row + "<td>0.0000</td><td>收币" + u + "</td>", site.Admin.Get(list));
			string look = F + "Finance_GatheringVoucher_Look.aspx?GatheringVoucherID=" + voucher + "&BillTypeID=20";
			html = site.Admin.Get(look);
			Assert.Contains("<td id=\"CompanyName\">客户GA" + u + "</td>", html);
			Assert.Contains("<td id=\"BackMoney\">2.0000</td>", html);
			// The amount input is bound by the outstanding 38.
			Assert.Contains("MoneyBound( this, 1, &#39;38&#39; )", html);
			// After 30 of 38, history shows 30 and the remaining 8.
			Assert.Contains(Closed, Pay(site, "20", id, "30"));
			html = site.Admin.Get(look);
			Assert.Contains("<td id=\"HistoryMoney\">30.0000</td>", html);
			Assert.Contains("<td id=\"ThisMoney\">8.0000</td>", html);
			Assert.Contains("<td>30.0000</td><td>第30</td><td>系统管理员</td>", html);
			Assert.Matches(row + "<td>30.0000</td>", site.Admin.Get(list));
			// The voucher's StopTime is still empty and the sale is still at step 2, giving "|2".
			Assert.Equal("|2", Sql("SELECT IFNULL(StopTime, '') || '|' || (SELECT FlowStep FROM SellBill WHERE SellBillID=" + id + ") FROM Voucher WHERE VoucherID=" + voucher));
			// The last 8 closes the voucher and moves the sale to step 3, dropping it from the
			// pending list.
			Assert.Contains(Closed, Pay(site, "20", id, "8"));
			Assert.Equal("3", Step(site, "SellBill", id));
			Assert.DoesNotContain("GatheringVoucherID=" + voucher + "&", site.Admin.Get(list));
			// Paying a closed voucher is refused.
			Assert.Contains("错误的请求！", Pay(site, "20", id, "1"));
			// Only 30 + 8 were recorded, totalling 38.0, and StopTime is set, so the refused 1
			// left no row.
			Assert.Equal("38.0|1", Sql("SELECT SUM(m.Money) || '|' || (v.StopTime IS NOT NULL) FROM VoucherMoney m JOIN Voucher v ON v.VoucherID=m.VoucherID WHERE m.VoucherID=" + voucher));
		}

		[Fact]
		public void APaymentIsListedShownAndPaidInFull()
		{
			BuyTests buy = new BuyTests(site);
			// A purchase totalling 40; stocking it in (type 10) creates its payment voucher.
			string id = buy.NewBill(buy.MoneyType(), "PA" + u);
			StockIn(site, "10", id);
			string voucher = Sql("SELECT VoucherID FROM Voucher WHERE VoucherType=2 AND BillTypeID=10 AND SourceBillID=" + id), list = F + "Finance_PaymentVoucher_Default.aspx";
			Assert.Matches("PaymentVoucherID=" + voucher + "&BillTypeID=10', 800, 550\\)\">FK\\d+</a></td><td>采购入库</td><td>采购单 CG\\d+</td><td>供应商PA" + u + "</td><td>王\\d+</td><td>40.0000</td><td>0.0000</td>", site.Admin.Get(list));
			string html = site.Admin.Get(F + "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + voucher + "&BillTypeID=10");
			Assert.Matches("<td id=\"AllMoney\">40.0000 采购币\\d+</td>", html);
			Assert.Contains("<td id=\"BillTypeName\">采购入库</td>", html);
			Assert.Matches("<td id=\"HaveSplitName\">采购单 CG\\d+</td>", html);
			Assert.Contains("MoneyBound( this, 1, 40 )", html);
			// Paying the full 40 at once closes the voucher and moves the purchase to step 3.
			Assert.Contains(Closed, Pay(site, "10", id, "40"));
			Assert.Equal("3", Step(site, "BuyBill", id));
			Assert.DoesNotContain("PaymentVoucherID=" + voucher + "&", site.Admin.Get(list));
		}

		[Fact]
		public void VouchersAreAddedByHandForACustomerOrAnotherFiliale()
		{
			string money = Money("手币"), filiale = Filiale();
			// A manual receipt gets BillTypeID 333 and shows 12.5 as 12.5000; the form redirects
			// to the pending receipts list.
			string html = AddReceipt(money, "12.5", "手客" + u);
			Assert.EndsWith("Finance_GatheringVoucher_Default.aspx", site.Admin.LastUrl);
			Assert.Matches("&BillTypeID=333', 800, 550\\)\">SK\\d+</a></td><td>手工凭证</td><td>手工添加</td><td>手客" + u + "</td><td>赵</td><td>12.5000</td><td>0.0000</td><td>手币" + u + "</td>", html);
			// The new customer name created a CrmCompany row of type 2.
			Assert.Equal("2", Sql("SELECT CompanyTypeID FROM CrmCompany WHERE CompanyName='手客" + u + "'"));
			Assert.Contains("<option value=\"" + filiale + "\">财务往来分公司</option>", site.Admin.Get(F + "Finance_ManualAdd_PaymentVoucher.aspx"));
			html = AddPayment(money, "7", filiale);
			Assert.EndsWith("Finance_PaymentVoucher_Default.aspx", site.Admin.LastUrl);
			// A filiale payment has no linkman, shown as &nbsp; and stored as CrmLinkmanID 0.
			Assert.Matches("&BillTypeID=333', 800, 550\\)\">FK\\d+</a></td><td>手工凭证</td><td>手工添加</td><td>财务往来分公司</td><td>&nbsp;</td><td>7.0000</td><td>0.0000</td><td>手币" + u + "</td>", html);
			Assert.Equal("0|" + filiale, Sql("SELECT CrmLinkmanID || '|' || ToFilialeID FROM Voucher WHERE Remark='手付" + u + "'"));
		}

		[Fact]
		public void HistoryIsSearchedByCodeDatesTypeAndCurrencyAndBrowsedByCounterparty()
		{
			string rmb = Money("史币"), usd = Money("外币"), filiale = Filiale();
			AddReceipt(rmb, "5", "史客" + u);
			AddPayment(usd, "6", filiale);
			string receipt = Sql("SELECT VoucherID FROM Voucher WHERE Remark='手收史客" + u + "'"), payment = Sql("SELECT VoucherID FROM Voucher WHERE Remark='手付" + u + "'");
			string a = Sql("SELECT VoucherCode FROM Voucher WHERE VoucherID=" + receipt), b = Sql("SELECT VoucherCode FROM Voucher WHERE VoucherID=" + payment);
			string search = F + "Finance_HistoryVoucher_Default.aspx", today = DateTime.Now.ToString("yyyy-MM-dd");
			// An unpaid voucher is not yet in history.
			Assert.DoesNotContain("<td>" + a + "<", site.Admin.Post(search, null, "VoucherCode", a, "BeginTime", today, "EndTime", today, "BillType", "0", "MoneyType", "0"));
			Assert.Contains(Closed, site.Admin.Post(F + "Finance_GatheringVoucher_Look.aspx?GatheringVoucherID=" + receipt + "&BillTypeID=333", "SubmitMoney", "NowMoney", "5", "Remark", "收清" + u));
			Assert.Contains(Closed, site.Admin.Post(F + "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + payment + "&BillTypeID=333", "SubmitMoney", "NowMoney", "6", "Remark", "付清"));
			// EndTime is always today; "0" for type or currency means no filter.
			Func<string, string, string, string, string> find = (code, begin, type, money) => site.Admin.Post(search, null, "VoucherCode", code, "BeginTime", begin, "EndTime", today, "BillType", type, "MoneyType", money);
			string html = find(a, today, "0", "0");
			Assert.Contains("<td>" + a + "</td><td>收款</td><td>手工凭证</td><td>史客" + u + "</td><td>5.0000</td><td>史币" + u + "</td>", html);
			Assert.DoesNotContain("<td>" + b + "<", html);
			html = find("", today, "0", usd);
			Assert.Contains("<td>" + b + "</td><td>付款</td><td>手工凭证</td><td>财务往来分公司</td><td>6.0000</td><td>外币" + u + "</td>", html);
			Assert.DoesNotContain("<td>" + a + "<", html);
			Assert.Contains("<td>" + a + "<", find("", today, "333", rmb));
			Assert.DoesNotContain("<td>" + a + "<", find("", today, "20", rmb));
			// A begin date of tomorrow excludes today's voucher.
			Assert.DoesNotContain("<td>" + a + "<", find(a, DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), "0", "0"));
			html = site.Admin.Get(F + "Finance_HistoryVoucher_Look.aspx?VoucherID=" + receipt + "&VoucherType=1");
			Assert.Contains("<td id=\"BillCode\">" + a + "</td>", html);
			Assert.Contains("<td id=\"VoucherType\">收款</td>", html);
			Assert.Contains("<td id=\"AllMoney\">5.0000 史币" + u + "</td>", html);
			Assert.Contains("<td id=\"HaveSplitName\">手工添加</td>", html);
			Assert.Contains("<td>5.0000</td><td>收清" + u + "</td><td>系统管理员</td>", html);
			// The counterparty tree keys customers as 2_ plus the company ID and filiales as 0_
			// plus the filiale ID, the latter under a closed folder.
			html = site.Admin.Get(F + "Finance_HistoryVoucher_ToCompany_Tree.aspx");
			string company = Sql("SELECT CrmCompanyID FROM CrmCompany WHERE CompanyName='史客" + u + "'");
			Assert.Contains("PublicTree_Click(this, '2_" + company + "', true)\">史客" + u + "</a>", html);
			Assert.Matches("Xml-Xslt/Folder2Close.gif\"[^>]*>\\s*<a[^>]*'0_" + filiale + "', true\\)\">财务往来分公司</a>", html);
			// VoucherTypeID selects the kind of counterparty (2 customer, 0 filiale), and
			// VoucherID carries that counterparty's ID.
			string list = F + "Finance_HistoryVoucher_ToCompany_List.aspx?VoucherTypeID=";
			html = site.Admin.Get(list + "2&VoucherID=" + company);
			Assert.Contains("VoucherID=" + receipt + "&VoucherType=1', 800, 550)\">查看</a>", html);
			Assert.DoesNotContain(b, html);
			Assert.Contains("<td>" + b + "</td>", site.Admin.Get(list + "0&VoucherID=" + filiale));
		}

		[Fact]
		public void ARequestWithoutItsIDOrForAnotherBillTypeIsRefused()
		{
			AddPayment(Money("拒币"), "9", Filiale());
			string voucher = Sql("SELECT VoucherID FROM Voucher WHERE Remark='手付" + u + "'");
			// Each URL lacks an ID, lacks or mismatches the BillTypeID, uses the wrong page kind
			// or the wrong VoucherType; all must start with 错误的请求.
			foreach (string url in new string[] { "Finance_GatheringVoucher_Look.aspx", "Finance_GatheringVoucher_Look.aspx?BillTypeID=333", "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + voucher,
				"Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + voucher + "&BillTypeID=10", "Finance_GatheringVoucher_Look.aspx?GatheringVoucherID=" + voucher + "&BillTypeID=333",
				"Finance_HistoryVoucher_Look.aspx?VoucherID=" + voucher, "Finance_HistoryVoucher_Look.aspx?VoucherID=" + voucher + "&VoucherType=2", "Finance_HistoryVoucher_ToCompany_List.aspx?VoucherTypeID=0" })
				Assert.StartsWith("错误的请求", site.Admin.Get(F + url));
			// Posting money with a mismatched type is refused, records nothing, and the voucher
			// still owes 9 under its own type 333.
			Assert.Contains("错误的请求", site.Admin.Post(F + "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + voucher + "&BillTypeID=10", "SubmitMoney", "NowMoney", "9", "Remark", ""));
			Assert.Equal("0", Sql("SELECT COUNT(*) FROM VoucherMoney WHERE VoucherID=" + voucher));
			Assert.Contains("<td id=\"ThisMoney\">9.0000 拒币" + u + "</td>", site.Admin.Get(F + "Finance_PaymentVoucher_Look.aspx?PaymentVoucherID=" + voucher + "&BillTypeID=333"));
		}
	}
}
